/*
 * Sets ResumenEstado to 'P' on the Resumen rows of one company and date. execute stores the two
 * arguments, initialize builds the data store provider over the helper class below, and
 * executePrivate runs the helper's update cursor 0 with those arguments, closes it, marks table
 * Resumen as updated in the smart cache and calls cleanup. The procedure issues no commit of its
 * own, so the change lands wherever the shared context's transaction is committed. An UPDATE that
 * matches no row is not an error, and the procedure then changes nothing.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
   public class marcarresumencomopendiente : GXProcedure
   {
      public marcarresumencomopendiente( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_fecha )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9fecha = aP1_fecha;
         // initialize must run first, because it creates pr_default, which executePrivate uses.
         initialize();
         executePrivate();
      }

      private void executePrivate( )
      {
         /* Using cursor P000C2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9fecha});
         pr_default.close(0);
         dsDefault.SmartCacheProvider.SetUpdated("Resumen") ;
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
         // Cursor 0 gets one empty buffer because the UPDATE returns no columns to copy back; this
         // array's index must match the cursor's index in getCursors.
         pr_default = new DataStoreProvider(context, new marcarresumencomopendiente__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private DateTime AV9fecha ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
   }

   public class marcarresumencomopendiente__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         // def is static, so the SQL and parameter definitions are built once and then shared by
         // every instance.
         if ( def == null )
         {
            Object[] prmP000C2;
            prmP000C2 = new Object[] {
            new ParDef("EmpresaId",GXType.Int64,18,0) ,
            new ParDef("ResumenFecha",GXType.Date,8,0)
            };
            def = new CursorDef[] {
                new CursorDef("P000C2", "UPDATE Resumen SET ResumenEstado='P'  WHERE EmpresaId = :EmpresaId and ResumenFecha = :ResumenFecha", GxErrorMask.GX_NOMASK,prmP000C2)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         switch ( cursor )
         {
               case 0 :
                  // Positions 1 and 2 follow the order of prmP000C2 (EmpresaId, then
                  // ResumenFecha), and parms comes in the order executePrivate builds it.
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (DateTime)parms[1]);
                  return;
         }
      }

   }

}
