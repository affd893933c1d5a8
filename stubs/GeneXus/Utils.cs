// Stands in for the GeneXus runtime, which is not served as a package: the helpers that the
// generated procedures call, written from those calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GeneXus.Utils
{
   public class msglist : List<string>
   {
      public void addItem( string text )
      {
         Add(text);
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }

   public static class NumberUtil
   {
      public static decimal Val( string text, string point )
      {
         decimal.TryParse(text.Trim().Replace(point, "."), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value);
         return value;
      }
   }

   public static class StringUtil
   {
      public static int StrCmp( string a, string b )
      {
         return string.CompareOrdinal(a.TrimEnd(' '), b.TrimEnd(' '));
      }

      public static string Str( decimal value, int length, int decimals )
      {
         return value.ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);
      }
   }
}
