/*
 * Writes a debug message to debug.log by passing it to prcdebugfile5 in the same context, with the
 * fixed name "debug".
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class prcdebug : GXProcedure
   {
      public prcdebug( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_mensaje )
      {
         this.AV8mensaje = aP0_mensaje;
         initialize();
         executePrivate();
      }

      private void executePrivate( )
      {
         // prcdebugfile5 adds ".log" to this name to form the file name.
         new prcdebugfile5(context ).execute(  "debug",  AV8mensaje) ;
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
      }

      private string AV8mensaje ;
   }

}
