/*
 * Appends one message and a newline to a file named after the given program name plus ".log", in
 * the current working directory. File.AppendAllText creates the file when it does not exist, so
 * repeated runs add to the same log.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class prcdebugfile5 : GXProcedure
   {
      public prcdebugfile5( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_pgmname ,
                           string aP1_mensaje )
      {
         this.AV8pgmname = aP0_pgmname;
         this.AV9mensaje = aP1_mensaje;
         initialize();
         executePrivate();
      }

      private void executePrivate( )
      {
         // The file is opened, appended to and closed on each call, so no handle stays open
         // between calls.
         System.IO.File.AppendAllText(AV8pgmname+".log", AV9mensaje+Environment.NewLine);
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
      }

      private string AV8pgmname ;
      private string AV9mensaje ;
   }

}
