/*
 * Looks up one configuration value by id in table Parametros and returns it through the out
 * parameter. execute sets the output to "" before the lookup. initialize allocates one-element
 * buffer arrays and registers them with the provider. executePrivate then runs cursor 0, and the
 * provider's getResults fills those buffers with the first row. If no row matches, the loop never
 * runs and the caller gets "".
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
   public class prcgetparm : GXProcedure
   {
      public prcgetparm( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_ParametroId ,
                           out string aP1_ParametroValor )
      {
         this.AV8ParametroId = aP0_ParametroId;
         // This "" is the value returned when no row has the given ParametroId.
         this.AV9ParametroValor = "" ;
         initialize();
         executePrivate();
         aP1_ParametroValor=this.AV9ParametroValor;
      }

      private void executePrivate( )
      {
         /* Using cursor P000B2 */
         pr_default.execute(0, new Object[] {AV8ParametroId});
         // Status 101 means there are no more rows; the break means at most one row is read, and
         // the SELECT's LIMIT 1 yields no more than that anyway.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Only element [0] of each buffer is used, because getResults writes there for the
            // current row.
            A10ParametroId = P000B2_A10ParametroId[0];
            A11ParametroValor = P000B2_A11ParametroValor[0];
            AV9ParametroValor = A11ParametroValor;
            /* Exiting from a For First loop. */
            break;
         }
         pr_default.close(0);
         cleanup();
      }

      public void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         // These arrays are the buffers passed to the provider below; their order must match
         // buf[0] and buf[1] in getResults.
         P000B2_A10ParametroId = new string[] {""} ;
         P000B2_A11ParametroValor = new string[] {""} ;
         A10ParametroId = "";
         A11ParametroValor = "";
         pr_default = new DataStoreProvider(context, new prcgetparm__default(),
            new Object[][] {
                new Object[] {
               P000B2_A10ParametroId, P000B2_A11ParametroValor
               }
            }
         );
      }

      private string AV8ParametroId ;
      private string AV9ParametroValor ;
      private string A10ParametroId ;
      private string A11ParametroValor ;
      private IDataStoreProvider pr_default ;
      private string[] P000B2_A10ParametroId ;
      private string[] P000B2_A11ParametroValor ;
   }

   public class prcgetparm__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000B2;
            prmP000B2 = new Object[] {
            new ParDef("ParametroId",GXType.VarChar,40,0)
            };
            // ParametroId is bound as a varchar of length 40, matching the 40 that getResults
            // passes when it reads the column back.
            def = new CursorDef[] {
                new CursorDef("P000B2", "SELECT ParametroId, ParametroValor FROM Parametros WHERE ParametroId = :ParametroId ORDER BY ParametroId  LIMIT 1", GxErrorMask.GX_NOMASK,prmP000B2)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Columns are 1-based: column 1 is ParametroId (length 40) and column 2 is
               // ParametroValor (length 256).
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 40);
                  ((string[]) buf[1])[0] = rslt.getString(2, 256);
                  return;
         }
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         switch ( cursor )
         {
               case 0 :
                  // The single parameter is the id passed to execute, at position 1 of prmP000B2.
                  stmt.SetParameter(1, (string)parms[0]);
                  return;
         }
      }

   }

}
