// Stands in for the GeneXus runtime, which is not served as a package: the context that the
// generated procedures run in, written from their calls.
using System;
using System.Collections.Generic;
using GeneXus.Data;
using GeneXus.Utils;

namespace GeneXus.Application
{
   public interface IGxContext
   {
      msglist GX_msglist { get; }
      short Gx_err { get; set; }
      LocalUtil localUtil { get; }
      Dictionary<string, IGxDataStore> DataStores { get; }
      IGxDataStore GetDataStore( string name );
      void CommitDataStores( string name );
      void CloseConnections( );
      void SetDefaultTheme( string name );
      void SetSubmitInitialConfig( IGxContext context );
      string GetMessage( string id, string lang );
   }

   public class GxContext : IGxContext
   {
      public msglist GX_msglist { get; } = new msglist();
      public short Gx_err { get; set; }
      public LocalUtil localUtil { get; } = new LocalUtil();
      public Dictionary<string, IGxDataStore> DataStores { get; } = new Dictionary<string, IGxDataStore>();

      public IGxDataStore GetDataStore( string name )
      {
         if ( ! DataStores.TryGetValue(name, out IGxDataStore ds) )
         {
            DataStores[name] = ds = new GxDataStore();
         }
         return ds;
      }

      public void CommitDataStores( string name )
      {
         foreach ( IGxDataStore ds in DataStores.Values )
         {
            ds.Commit();
         }
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore ds in DataStores.Values )
         {
            ds.Close();
         }
      }

      public void SetDefaultTheme( string name )
      {
         /* Nothing is drawn here, so there is no theme to keep. */
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         foreach ( KeyValuePair<string, IGxDataStore> ds in context.DataStores )
         {
            GetDataStore(ds.Key).ConnectionString = ds.Value.ConnectionString;
         }
      }

      public string GetMessage( string id, string lang )
      {
         return id == "GXM_noupdate" ? "The record could not be inserted: its key is already in use" : id;
      }
   }

   public class LocalUtil
   {
      /// <summary>
      /// This stub ignores the format argument, so the parts always come out as two-digit day,
      /// two-digit month and four-digit year joined by the separator (day 5, month 3, year 7 with
      /// "/" gives 05/03/0007), whereas GeneXus orders the parts by the given format.
      /// </summary>
      public string DToC( DateTime date, int format, string separator )
      {
         return date.Day.ToString("00") + separator + date.Month.ToString("00") + separator + date.Year.ToString("0000");
      }
   }
}

namespace GeneXus.Procedure
{
   using GeneXus.Application;

   public abstract class GXProcedure
   {
      protected IGxContext context;
      protected bool IsMain;

      public msglist GX_msglist => context.GX_msglist;

      public abstract void initialize( );

      protected void exitApplication( )
      {
      }
   }
}
