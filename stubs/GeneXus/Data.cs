// Stands in for the GeneXus runtime, which is not served as a package: data stores and cursors,
// written from the generated procedures' calls, running their SQL on PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.Json;
using GeneXus.Application;
using Npgsql;
using NpgsqlTypes;

namespace GeneXus.Data
{
   /// <summary>
   /// Only the types these procedures bind are listed; the GeneXus runtime's GXType has more
   /// members.
   /// </summary>
   public enum GXType { Int16, Int32, Int64, Char, VarChar, Date, DateTime, Boolean }

   public enum GxErrorMask { GX_NOMASK }

   public class SmartCacheProvider
   {
      public void SetUpdated( string table )
      {
         /* No query is cached, so there is nothing to invalidate. */
      }
   }

   public interface IGxDataStore
   {
      SmartCacheProvider SmartCacheProvider { get; }
      string ConnectionString { get; set; }
      NpgsqlCommand Command( string sql );
      void Commit( );
      void Close( );
   }

   // All statements run on one connection in one transaction, opened when first needed.
   public class GxDataStore : IGxDataStore
   {
      private NpgsqlConnection connection;
      private NpgsqlTransaction transaction;

      public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider();
      public string ConnectionString { get; set; }

      public NpgsqlCommand Command( string sql )
      {
         if ( connection == null )
         {
            connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
         }
         transaction ??= connection.BeginTransaction();
         return new NpgsqlCommand(sql, connection, transaction);
      }

      public void Commit( )
      {
         transaction?.Commit();
         transaction = null;
      }

      public void Close( )
      {
         connection?.Dispose();
         connection = null;
         transaction = null;
      }
   }

   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         string settings = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json"));
         JsonElement strings = JsonDocument.Parse(settings).RootElement.GetProperty("ConnectionStrings");
         context.GetDataStore("Default").ConnectionString = strings.GetProperty("Default").GetString();
      }
   }
}

namespace GeneXus.Data.NTier
{
   public class ParDef
   {
      public readonly string Name;
      public readonly GXType Type;

      /// <summary>
      /// Length and decimals are dropped here, so parameters are bound without a size or precision,
      /// whereas the runtime's ParDef keeps them.
      /// </summary>
      public ParDef( string name, GXType type, int length, int decimals )
      {
         Name = name;
         Type = type;
      }
   }

   public class CursorDef
   {
      public readonly string Sql;
      public readonly Object[] ParDefs;

      /// <summary>
      /// The cursor name and the error mask are dropped in this stub; the runtime's CursorDef keeps
      /// both, and the mask affects which database errors it tolerates.
      /// </summary>
      public CursorDef( string name, string sql, GxErrorMask mask, Object[] parDefs )
      {
         Sql = sql;
         ParDefs = parDefs;
      }
   }

   public interface ICursor { }

   public abstract class Cursor : ICursor
   {
      public readonly CursorDef Def;
      internal List<Object[]> Rows = new List<Object[]>();
      internal int Position;
      internal int Status;

      protected Cursor( CursorDef def )
      {
         Def = def;
      }
   }

   // Reads all its rows when executed: the procedures run other statements on the same
   // connection while they loop, and a connection holds one open reader at a time.
   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def) { }
   }

   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base(def) { }
   }

   public interface IFieldGetter
   {
      DateTime getGXDate( int column );
      DateTime getGXDateTime( int column );
      long getLong( int column );
      int getInt( int column );
      short getShort( int column );
      bool getBool( int column );
      string getString( int column, int length );
      bool wasNull( int column );
   }

   public interface IFieldSetter
   {
      void SetParameter( int position, long value );
      void SetParameter( int position, int value );
      void SetParameter( int position, short value );
      void SetParameter( int position, string value );
      void SetParameter( int position, DateTime value );
      void SetParameter( int position, bool value );
      void setNull( int position, SqlDbType type );
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
   }

   public abstract class DataStoreHelperBase { }

   public interface IDataStoreProvider
   {
      void execute( int cursor, Object[] parms );
      void readNext( int cursor );
      int getStatus( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private static readonly DateTime EmptyDate = new DateTime(1753, 1, 1);
      private readonly IGxDataStore dataStore;
      private readonly IDataStoreHelper helper;
      private readonly Object[][] buffers;
      private readonly ICursor[] cursors;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         dataStore = context.GetDataStore("Default");
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
      }

      public void execute( int cursor, Object[] parms )
      {
         Cursor c = (Cursor)cursors[cursor];
         using NpgsqlCommand command = dataStore.Command(c.Def.Sql);
         helper.setParameters(cursor, new FieldSetter(command, c.Def.ParDefs), parms);
         if ( c is ForEachCursor )
         {
            c.Rows.Clear();
            using ( NpgsqlDataReader reader = command.ExecuteReader() )
            {
               while ( reader.Read() )
               {
                  Object[] row = new Object[reader.FieldCount];
                  reader.GetValues(row);
                  c.Rows.Add(row);
               }
            }
            c.Position = -1;
            readNext(cursor);
            return;
         }
         NpgsqlTransaction transaction = command.Transaction;
         transaction.Save("gx_update");
         try
         {
            command.ExecuteNonQuery();
            transaction.Release("gx_update");
            c.Status = 0;
         }
         catch ( PostgresException e ) when ( e.SqlState == PostgresErrorCodes.UniqueViolation )
         {
            transaction.Rollback("gx_update");
            c.Status = 1;
         }
      }

      public void readNext( int cursor )
      {
         Cursor c = (Cursor)cursors[cursor];
         c.Position++;
         c.Status = c.Position < c.Rows.Count ? 0 : 101;
         if ( c.Status == 0 )
         {
            helper.getResults(cursor, new FieldGetter(c.Rows[c.Position]), buffers[cursor]);
         }
      }

      public int getStatus( int cursor )
      {
         return ((Cursor)cursors[cursor]).Status;
      }

      public void close( int cursor )
      {
         ((Cursor)cursors[cursor]).Rows.Clear();
      }

      private class FieldGetter : IFieldGetter
      {
         private readonly Object[] row;

         public FieldGetter( Object[] row )
         {
            this.row = row;
         }

         public DateTime getGXDate( int column )
         {
            return getGXDateTime(column).Date;
         }

         public DateTime getGXDateTime( int column )
         {
            DateTime value = row[column - 1] switch { DateOnly date => date.ToDateTime(TimeOnly.MinValue), DateTime time => time, _ => EmptyDate };
            return value.Date == EmptyDate ? DateTime.MinValue : value;
         }

         public long getLong( int column )
         {
            return wasNull(column) ? 0 : Convert.ToInt64(row[column - 1]);
         }

         public int getInt( int column )
         {
            return (int)getLong(column);
         }

         public short getShort( int column )
         {
            return (short)getLong(column);
         }

         public bool getBool( int column )
         {
            return row[column - 1] is bool value && value;
         }

         public string getString( int column, int length )
         {
            return row[column - 1] as string ?? "";
         }

         public bool wasNull( int column )
         {
            return row[column - 1] is DBNull;
         }
      }

      private class FieldSetter : IFieldSetter
      {
         private readonly NpgsqlCommand command;
         private readonly Object[] parDefs;

         public FieldSetter( NpgsqlCommand command, Object[] parDefs )
         {
            this.command = command;
            this.parDefs = parDefs;
         }

         private void Bind( int position, Object value )
         {
            ParDef def = (ParDef)parDefs[position - 1];
            NpgsqlDbType type = def.Type switch
            {
               GXType.Int16 => NpgsqlDbType.Smallint,
               GXType.Int32 => NpgsqlDbType.Integer,
               GXType.Int64 => NpgsqlDbType.Bigint,
               GXType.Char => NpgsqlDbType.Char,
               GXType.VarChar => NpgsqlDbType.Varchar,
               GXType.Date => NpgsqlDbType.Date,
               GXType.DateTime => NpgsqlDbType.Timestamp,
               _ => NpgsqlDbType.Boolean
            };
            command.Parameters.Add(new NpgsqlParameter(def.Name, type) { Value = value });
         }

         public void SetParameter( int position, long value ) => Bind(position, value);
         public void SetParameter( int position, int value ) => Bind(position, value);
         public void SetParameter( int position, short value ) => Bind(position, value);
         public void SetParameter( int position, string value ) => Bind(position, value);
         public void SetParameter( int position, DateTime value ) => Bind(position, value == DateTime.MinValue ? EmptyDate : value);
         public void SetParameter( int position, bool value ) => Bind(position, value);
         public void setNull( int position, SqlDbType type ) => Bind(position, DBNull.Value);
      }
   }
}
