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
         System.IO.File.AppendAllText("debug.log", AV8mensaje+Environment.NewLine);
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
