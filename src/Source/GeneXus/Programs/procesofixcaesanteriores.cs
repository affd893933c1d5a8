/*
 * Reconciles a company's used-CAE rows in CAESCAESUtilizados with the states of its FEFactura
 * invoices for one date, and only when the FIX_CAES parameter is 1. When
 * FACTURA_ERROR_SI_SOBRE_RECHAZA is also 1, it first replaces null FECabFechaResumen values on
 * that date's invoices with a fixed date literal. It then walks the CAE rows of the date, asks
 * BuscarEstadoFactura for the matching invoice state and switches each row between "A" and "U".
 * Finally it walks the invoices of the date and has CrearCAEUtilizado insert any CAE row that is
 * missing. The subroutines exchange data with the loops only through instance fields, and all SQL
 * sits in procesofixcaesanteriores__default, addressed by cursor index.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Web;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Search;
using GeneXus.Db;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Mail;
namespace GeneXus.Programs {
   /// <summary>
   /// Callers use execute for a synchronous run on their context, or executeSubmit for a background
   /// run. Both paths reach executePrivate only after initialize, because initialize creates
   /// pr_default and the row buffers the cursors fill.
   /// </summary>
   public class procesofixcaesanteriores : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: builds its own context and loads the data stores. It sets IsMain
      /// so that cleanup also closes the connections this instance opened.
      /// </summary>
      public procesofixcaesanteriores( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Constructor for calls from another program: shares the caller's context and its data
      /// stores. IsMain stays false, so cleanup commits but leaves the caller's connections open.
      /// </summary>
      public procesofixcaesanteriores( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry: stores the company and date, then runs initialize before
      /// executePrivate, since the cursors need the buffers and provider it creates.
      /// </summary>
      public void execute( long aP0_EmpresaID ,
                           DateTime aP1_Fecha )
      {
         this.AV8EmpresaID = aP0_EmpresaID;
         this.AV14Fecha = aP1_Fecha;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Asynchronous entry: the work runs on a fresh instance whose own context takes its initial
      /// configuration from this one through SetSubmitInitialConfig. The method returns as soon as
      /// the work item is queued, without waiting for the run or reporting its result.
      /// </summary>
      public void executeSubmit( long aP0_EmpresaID ,
                                 DateTime aP1_Fecha )
      {
         procesofixcaesanteriores objprocesofixcaesanteriores;
         objprocesofixcaesanteriores = new procesofixcaesanteriores();
         objprocesofixcaesanteriores.AV8EmpresaID = aP0_EmpresaID;
         objprocesofixcaesanteriores.AV14Fecha = aP1_Fecha;
         objprocesofixcaesanteriores.context.SetSubmitInitialConfig(context);
         objprocesofixcaesanteriores.initialize();
         // executePrivateCatch is called with the new instance as state, so executePrivate runs on
         // that instance's fields, not on this object's.
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ), objprocesofixcaesanteriores);
      }

      /// <summary>
      /// Thread-pool callback: logs any exception under the "Design" category, then rethrows it,
      /// because no caller is waiting on this thread to see it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((procesofixcaesanteriores)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      /// <summary>
      /// The loops below and the two subroutines share the A and AV fields. Each loop therefore
      /// copies the current row into the AV fields before calling a subroutine, and reads the
      /// AV12FECabEstadoFactura result back from a field.
      /// </summary>
      private void executePrivate( )
      {
         // Parameter values arrive as strings. NumberUtil.Val parses them with "." as the decimal
         // separator and the result is truncated to short, so "1" and "1.5" both give 1, and any
         // value other than 1 leaves the feature off.
         new prcgetparm(context ).execute( "FIX_CAES", out  AV15ParametroValor) ;
         AV16FixCaes = (short)(NumberUtil.Val( AV15ParametroValor, "."));
         // AV15ParametroValor is reused for the second parameter; the first value has already been
         // converted into AV16FixCaes.
         new prcgetparm(context ).execute( "FACTURA_ERROR_SI_SOBRE_RECHAZA", out  AV15ParametroValor) ;
         AV17sobreRechaza = (short)(NumberUtil.Val( AV15ParametroValor, "."));
         // When FIX_CAES is not 1, the procedure writes nothing and goes straight to cleanup.
         if ( AV16FixCaes == 1 )
         {
            // Cursor 0 (P006A2) sets FECabFechaResumen to the literal 1753-01-01 on this company's
            // invoices whose FEFechaAlta equals the date and whose summary date is null. Rows
            // already holding that literal also match, but the update leaves them unchanged.
            if ( AV17sobreRechaza == 1 )
            {
               /* Using cursor P006A2 */
               pr_default.execute(0, new Object[] {AV8EmpresaID, AV14Fecha});
               pr_default.close(0);
               // SetUpdated marks FEFactura as changed in the smart cache, so results cached for
               // that table are not reused. Every later write to CAESCAESUtilizados does the same
               // for that table.
               dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
            }
            /* Using cursor P006A3 */
            pr_default.execute(1, new Object[] {AV8EmpresaID, AV14Fecha});
            // Cursor 1 (P006A3) selects every CAE row of the company whose CAEUtilizadoFecha
            // equals the date, locking them FOR UPDATE NOWAIT, so the statement errors out instead
            // of waiting if another transaction holds one of them. The loop ends when the status
            // becomes 101. Each readNext refills the one-element P006A3_ buffers, which are copied
            // into A fields here.
            while ( (pr_default.getStatus(1) != 101) )
            {
               A151CAEUtilizadoFecha = P006A3_A151CAEUtilizadoFecha[0];
               A1EmpresaId = P006A3_A1EmpresaId[0];
               A152CAEUtilizadoNro = P006A3_A152CAEUtilizadoNro[0];
               A143CAESerie = P006A3_A143CAESerie[0];
               A142CAETCFE = P006A3_A142CAETCFE[0];
               A153CAEUtilizadoEstado = P006A3_A153CAEUtilizadoEstado[0];
               A413CAEUtilizadoSincronizado = P006A3_A413CAEUtilizadoSincronizado[0];
               n413CAEUtilizadoSincronizado = P006A3_n413CAEUtilizadoSincronizado[0];
               A141CAERucE = P006A3_A141CAERucE[0];
               A144CAEDNro = P006A3_A144CAEDNro[0];
               // BuscarEstadoFactura reads only the AV fields. It matches the CAE type, series and
               // number against FEIDDocTipoCFE, FEIDDocSerie and FEIDDocNro, and the CAE date
               // against FECabFechaResumen.
               AV11FEIDDocNro = A152CAEUtilizadoNro;
               AV10FEIDDocSerie = A143CAESerie;
               AV9FEIDDocTipoCFE = A142CAETCFE;
               AV13CAEUtilizadoFecha = A151CAEUtilizadoFecha;
               BuscarEstadoFactura ();
               if ( returnInSub )
               {
                  pr_default.close(1);
                  cleanup();
                  return;
               }
               // Invoice state AE or CE with CAE state A turns the row into U. Example: an invoice
               // found in AE with a row in state A yields U and a false sync flag.
               // BuscarEstadoFactura reports ER when no invoice matched, so a row in A without an
               // invoice is left alone here, while a row in U without one is set back to A below.
               if ( ( ( StringUtil.StrCmp(AV12FECabEstadoFactura, "AE") == 0 ) || ( StringUtil.StrCmp(AV12FECabEstadoFactura, "CE") == 0 ) ) && ( StringUtil.StrCmp(A153CAEUtilizadoEstado, "A") == 0 ) )
               {
                  A153CAEUtilizadoEstado = "U";
                  // A false null indicator makes the update write a real false rather than NULL.
                  A413CAEUtilizadoSincronizado = false;
                  n413CAEUtilizadoSincronizado = false;
                  // The messages are added after the assignment, so they report the new CAE state
                  // next to the invoice state.
                  GX_msglist.addItem("CAES Estado "+A153CAEUtilizadoEstado);
                  GX_msglist.addItem("Factura Estado "+AV12FECabEstadoFactura);
                  // Each change passes the company and the CAE date to marcarresumencomopendiente.
                  // A date with several changed rows gets one call per row.
                  new marcarresumencomopendiente(context ).execute(  A1EmpresaId,  AV13CAEUtilizadoFecha) ;
               }
               // At most one of the two rules fires per row, because they need different invoice
               // states and AV12FECabEstadoFactura does not change between them.
               if ( ( ( StringUtil.StrCmp(AV12FECabEstadoFactura, "ER") == 0 ) || ( StringUtil.StrCmp(AV12FECabEstadoFactura, "BE") == 0 ) ) && ( StringUtil.StrCmp(A153CAEUtilizadoEstado, "U") == 0 ) )
               {
                  A153CAEUtilizadoEstado = "A";
                  A413CAEUtilizadoSincronizado = false;
                  n413CAEUtilizadoSincronizado = false;
                  GX_msglist.addItem("CAES Estado "+A153CAEUtilizadoEstado);
                  GX_msglist.addItem("Factura Estado "+AV12FECabEstadoFactura);
                  new marcarresumencomopendiente(context ).execute(  A1EmpresaId,  AV13CAEUtilizadoFecha) ;
               }
               /* Using cursor P006A4 */
               pr_default.execute(2, new Object[] {A153CAEUtilizadoEstado, n413CAEUtilizadoSincronizado, A413CAEUtilizadoSincronizado, A1EmpresaId, A141CAERucE, A142CAETCFE, A143CAESerie, A144CAEDNro, A151CAEUtilizadoFecha, A152CAEUtilizadoNro});
               // The update just executed (cursor 2, P006A4) runs for every CAE row, even when
               // neither rule changed it. It writes back state and sync flag, located by all seven
               // key columns copied from the row. Closing is all an update cursor needs after
               // execute.
               pr_default.close(2);
               dsDefault.SmartCacheProvider.SetUpdated("CAESCAESUtilizados") ;
               // Advancing cursor 1 overwrites the A fields with the next locked row, so nothing
               // from the current row may be read after this line.
               pr_default.readNext(1);
            }
            pr_default.close(1);
            GX_msglist.addItem("Recorro comprobantes");
            /* Using cursor P006A5 */
            pr_default.execute(3, new Object[] {AV8EmpresaID, AV14Fecha});
            // From here the invoices drive the work. Cursor 3 (P006A5) reads every FEFactura row
            // of the company whose FEFechaAlta equals the date, ordered by type, series, number
            // and summary date.
            while ( (pr_default.getStatus(3) != 101) )
            {
               A104FECabFechaResumen = P006A5_A104FECabFechaResumen[0];
               n104FECabFechaResumen = P006A5_n104FECabFechaResumen[0];
               A1EmpresaId = P006A5_A1EmpresaId[0];
               A4FEIDDocTipoCFE = P006A5_A4FEIDDocTipoCFE[0];
               n4FEIDDocTipoCFE = P006A5_n4FEIDDocTipoCFE[0];
               A5FEIDDocSerie = P006A5_A5FEIDDocSerie[0];
               n5FEIDDocSerie = P006A5_n5FEIDDocSerie[0];
               A6FEIDDocNro = P006A5_A6FEIDDocNro[0];
               n6FEIDDocNro = P006A5_n6FEIDDocNro[0];
               A103FECabEstadoFactura = P006A5_A103FECabEstadoFactura[0];
               n103FECabEstadoFactura = P006A5_n103FECabEstadoFactura[0];
               A2FEFechaAlta = P006A5_A2FEFechaAlta[0];
               A3FECabId = P006A5_A3FECabId[0];
               // Unlike the first loop, the invoice state is taken straight from the row. The CAE
               // date for any inserted row is the invoice's FECabFechaResumen, not the date
               // parameter.
               AV9FEIDDocTipoCFE = A4FEIDDocTipoCFE;
               AV10FEIDDocSerie = A5FEIDDocSerie;
               AV11FEIDDocNro = A6FEIDDocNro;
               AV13CAEUtilizadoFecha = A104FECabFechaResumen;
               AV12FECabEstadoFactura = A103FECabEstadoFactura;
               CrearCAEUtilizado ();
               if ( returnInSub )
               {
                  pr_default.close(3);
                  cleanup();
                  return;
               }
               pr_default.readNext(3);
            }
            pr_default.close(3);
         }
         cleanup();
      }

      /// <summary>
      /// Looks up the invoice for the CAE key held in AV8, AV9, AV10, AV11 and AV13 and leaves its
      /// state in AV12FECabEstadoFactura, which is reset first so the previous row's result cannot
      /// leak in. Once an AE or CE state is seen, later matches cannot replace it; otherwise the
      /// last match wins. Example: states ER then CE give CE, and CE then ER also give CE. No match
      /// gives ER.
      /// </summary>
      protected void BuscarEstadoFactura( )
      {
         AV12FECabEstadoFactura = "";
         AV26EncontroFactura = 0;
         /* Using cursor P006A6 */
         pr_default.execute(4, new Object[] {AV8EmpresaID, AV9FEIDDocTipoCFE, AV10FEIDDocSerie, AV11FEIDDocNro, AV13CAEUtilizadoFecha});
         // Cursor 4 (P006A6) filters on all five values, including FECabFechaResumen equal to the
         // CAE date. An invoice whose summary date differs therefore counts as not found.
         while ( (pr_default.getStatus(4) != 101) )
         {
            A1EmpresaId = P006A6_A1EmpresaId[0];
            A4FEIDDocTipoCFE = P006A6_A4FEIDDocTipoCFE[0];
            n4FEIDDocTipoCFE = P006A6_n4FEIDDocTipoCFE[0];
            A5FEIDDocSerie = P006A6_A5FEIDDocSerie[0];
            n5FEIDDocSerie = P006A6_n5FEIDDocSerie[0];
            A6FEIDDocNro = P006A6_A6FEIDDocNro[0];
            n6FEIDDocNro = P006A6_n6FEIDDocNro[0];
            A104FECabFechaResumen = P006A6_A104FECabFechaResumen[0];
            n104FECabFechaResumen = P006A6_n104FECabFechaResumen[0];
            A310FEFacturaEsExterna = P006A6_A310FEFacturaEsExterna[0];
            n310FEFacturaEsExterna = P006A6_n310FEFacturaEsExterna[0];
            A103FECabEstadoFactura = P006A6_A103FECabEstadoFactura[0];
            n103FECabEstadoFactura = P006A6_n103FECabEstadoFactura[0];
            A2FEFechaAlta = P006A6_A2FEFechaAlta[0];
            A3FECabId = P006A6_A3FECabId[0];
            // The flag only records that at least one invoice matched; the number of matches is
            // not kept.
            AV26EncontroFactura = 1;
            if ( ( StringUtil.StrCmp(AV12FECabEstadoFactura, "AE") == 0 ) || ( StringUtil.StrCmp(AV12FECabEstadoFactura, "CE") == 0 ) )
            {
            }
            else
            {
               AV12FECabEstadoFactura = A103FECabEstadoFactura;
            }
            pr_default.readNext(4);
         }
         pr_default.close(4);
         // ER is the fallback, and the caller's rules treat it exactly like BE.
         if ( AV26EncontroFactura == 0 )
         {
            AV12FECabEstadoFactura = "ER";
         }
      }

      /// <summary>
      /// Inserts a CAESCAESUtilizados row for the invoice in AV9, AV10 and AV11 when none exists
      /// with that company, type, series and number. The existence check ignores the date, so a row
      /// under any date counts as present. The new row takes its RUC and range start from the
      /// CAESCAESHistorico range containing the number, and its state from AV12FECabEstadoFactura.
      /// </summary>
      protected void CrearCAEUtilizado( )
      {
         // Invoices with number 0, or with a type of 200 or more, are skipped. For example, type
         // 101 with number 45 is checked, while type 201 is not.
         if ( ( AV11FEIDDocNro != 0 ) && ( AV9FEIDDocTipoCFE < 200 ) )
         {
            // Cursor 5 (P006A7) returns at most one row (LIMIT 1); the loop only uses it to set
            // the found flag.
            AV27EncontroCAEUtilizado = 0;
            /* Using cursor P006A7 */
            pr_default.execute(5, new Object[] {AV8EmpresaID, AV9FEIDDocTipoCFE, AV10FEIDDocSerie, AV11FEIDDocNro});
            while ( (pr_default.getStatus(5) != 101) )
            {
               A152CAEUtilizadoNro = P006A7_A152CAEUtilizadoNro[0];
               A143CAESerie = P006A7_A143CAESerie[0];
               A142CAETCFE = P006A7_A142CAETCFE[0];
               A1EmpresaId = P006A7_A1EmpresaId[0];
               A141CAERucE = P006A7_A141CAERucE[0];
               A144CAEDNro = P006A7_A144CAEDNro[0];
               A151CAEUtilizadoFecha = P006A7_A151CAEUtilizadoFecha[0];
               AV27EncontroCAEUtilizado = 1;
               pr_default.readNext(5);
            }
            pr_default.close(5);
            if ( AV27EncontroCAEUtilizado == 0 )
            {
               /* Using cursor P006A8 */
               pr_default.execute(6, new Object[] {AV8EmpresaID, AV9FEIDDocTipoCFE, AV10FEIDDocSerie, AV11FEIDDocNro});
               // Cursor 6 (P006A8) finds history ranges with CAEDNro <= number <= CAEHNro; for
               // example, number 150 falls in 101-200 but not in 1-100. Among matching ranges,
               // ORDER BY with LIMIT 1 keeps the lowest CAERucE and, within it, the highest
               // CAEDNro. That row's RUC and range start go to AV20CAERucE and AV19CAEDNro for the
               // insert.
               while ( (pr_default.getStatus(6) != 101) )
               {
                  A145CAEHNro = P006A8_A145CAEHNro[0];
                  A144CAEDNro = P006A8_A144CAEDNro[0];
                  A143CAESerie = P006A8_A143CAESerie[0];
                  A142CAETCFE = P006A8_A142CAETCFE[0];
                  A1EmpresaId = P006A8_A1EmpresaId[0];
                  A141CAERucE = P006A8_A141CAERucE[0];
                  AV20CAERucE = A141CAERucE;
                  AV19CAEDNro = A144CAEDNro;
                  new prcdebug(context ).execute(  "Encontro CAE") ;
                  pr_default.readNext(6);
               }
               pr_default.close(6);
               // Str formats the type to width 3 and the number to width 7, with no decimals, for
               // the debug message.
               AV18mensaje = "Creo CAE para Tipo: "+StringUtil.Str( AV9FEIDDocTipoCFE, 3, 0)+" Serie:"+AV10FEIDDocSerie+" Nro:"+StringUtil.Str( AV11FEIDDocNro, 7, 0);
               new prcdebug(context ).execute(  AV18mensaje) ;
               // The A fields are reused as the insert values, so they no longer describe the
               // cursor 3 row. The caller only calls readNext afterwards, which refills them.
               A1EmpresaId = AV8EmpresaID;
               A142CAETCFE = AV9FEIDDocTipoCFE;
               A143CAESerie = AV10FEIDDocSerie;
               A141CAERucE = AV20CAERucE;
               A144CAEDNro = AV19CAEDNro;
               A152CAEUtilizadoNro = AV11FEIDDocNro;
               A151CAEUtilizadoFecha = AV13CAEUtilizadoFecha;
               A413CAEUtilizadoSincronizado = false;
               n413CAEUtilizadoSincronizado = false;
               // Same state rule as the first loop: ER or BE gives A, and any other state gives U.
               // For example, an invoice in AE is inserted as U.
               if ( ( StringUtil.StrCmp(AV12FECabEstadoFactura, "ER") == 0 ) || ( StringUtil.StrCmp(AV12FECabEstadoFactura, "BE") == 0 ) )
               {
                  A153CAEUtilizadoEstado = "A";
               }
               else
               {
                  A153CAEUtilizadoEstado = "U";
               }
               /* Using cursor P006A9 */
               pr_default.execute(7, new Object[] {A1EmpresaId, A141CAERucE, A142CAETCFE, A143CAESerie, A144CAEDNro, A151CAEUtilizadoFecha, A152CAEUtilizadoNro, A153CAEUtilizadoEstado, n413CAEUtilizadoSincronizado, A413CAEUtilizadoSincronizado});
               // Cursor 7 (P006A9) inserts the row with the sync flag false and not null; closing
               // it finishes the statement.
               pr_default.close(7);
               dsDefault.SmartCacheProvider.SetUpdated("CAESCAESUtilizados") ;
               // A status of 1 on cursor 7 sets Gx_err and the GXM_noupdate message; any other
               // status clears both.
               if ( (pr_default.getStatus(7) == 1) )
               {
                  context.Gx_err = 1;
                  Gx_emsg = context.GetMessage( "GXM_noupdate", "");
               }
               else
               {
                  context.Gx_err = 0;
                  Gx_emsg = "";
               }
               // One trace line with the full inserted key goes to prcdebugfile5 under the program
               // name set in initialize. DToC formats the date with "/" as the separator.
               AV18mensaje = "EmpresaId: "+StringUtil.Str( AV8EmpresaID, 18, 0)+"CAERucE:"+StringUtil.Str( AV20CAERucE, 12, 0)+"CAETCFE:"+StringUtil.Str( AV9FEIDDocTipoCFE, 3, 0)+"CAESerie:"+AV10FEIDDocSerie+"CAEDNro:"+StringUtil.Str( AV19CAEDNro, 7, 0)+"CAEUtilizadoFecha:"+context.localUtil.DToC( AV13CAEUtilizadoFecha, 2, "/")+"CAEUtilizadoNro:"+StringUtil.Str( AV11FEIDDocNro, 7, 0);
               new prcdebugfile5(context ).execute(  AV29Pgmname,  AV18mensaje) ;
               // As in the first loop, each insert passes the company and the CAE date to
               // marcarresumencomopendiente.
               new marcarresumencomopendiente(context ).execute(  AV8EmpresaID,  AV13CAEUtilizadoFecha) ;
            }
         }
      }

      /// <summary>
      /// Commits every data store under the procedure's name, closes connections only for a
      /// standalone run, and exits. It is the last step on every return path of executePrivate, so
      /// an exception thrown earlier skips this commit.
      /// </summary>
      public void cleanup( )
      {
         context.CommitDataStores("procesoFixCAESAnteriores");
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

      /// <summary>
      /// Allocates one-element arrays that serve as row buffers: getResults writes each fetched
      /// column into element 0, and executePrivate copies it out. The DataStoreProvider receives
      /// one buffer list per cursor index, in getCursors order, with empty lists for cursors 0, 2
      /// and 7. Inside each list the order must match the buf indexes in getResults, or values land
      /// in the wrong fields.
      /// </summary>
      public override void initialize( )
      {
         AV15ParametroValor = "";
         P006A3_A151CAEUtilizadoFecha = new DateTime[] {DateTime.MinValue} ;
         P006A3_A1EmpresaId = new long[1] ;
         P006A3_A152CAEUtilizadoNro = new int[1] ;
         P006A3_A143CAESerie = new string[] {""} ;
         P006A3_A142CAETCFE = new short[1] ;
         P006A3_A153CAEUtilizadoEstado = new string[] {""} ;
         P006A3_A413CAEUtilizadoSincronizado = new bool[] {false} ;
         P006A3_n413CAEUtilizadoSincronizado = new bool[] {false} ;
         P006A3_A141CAERucE = new long[1] ;
         P006A3_A144CAEDNro = new int[1] ;
         A151CAEUtilizadoFecha = DateTime.MinValue;
         A143CAESerie = "";
         A153CAEUtilizadoEstado = "";
         AV10FEIDDocSerie = "";
         AV13CAEUtilizadoFecha = DateTime.MinValue;
         AV12FECabEstadoFactura = "";
         P006A5_A104FECabFechaResumen = new DateTime[] {DateTime.MinValue} ;
         P006A5_n104FECabFechaResumen = new bool[] {false} ;
         P006A5_A1EmpresaId = new long[1] ;
         P006A5_A4FEIDDocTipoCFE = new short[1] ;
         P006A5_n4FEIDDocTipoCFE = new bool[] {false} ;
         P006A5_A5FEIDDocSerie = new string[] {""} ;
         P006A5_n5FEIDDocSerie = new bool[] {false} ;
         P006A5_A6FEIDDocNro = new int[1] ;
         P006A5_n6FEIDDocNro = new bool[] {false} ;
         P006A5_A103FECabEstadoFactura = new string[] {""} ;
         P006A5_n103FECabEstadoFactura = new bool[] {false} ;
         P006A5_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P006A5_A3FECabId = new long[1] ;
         A104FECabFechaResumen = DateTime.MinValue;
         A5FEIDDocSerie = "";
         A103FECabEstadoFactura = "";
         A2FEFechaAlta = DateTime.MinValue;
         P006A6_A1EmpresaId = new long[1] ;
         P006A6_A4FEIDDocTipoCFE = new short[1] ;
         P006A6_n4FEIDDocTipoCFE = new bool[] {false} ;
         P006A6_A5FEIDDocSerie = new string[] {""} ;
         P006A6_n5FEIDDocSerie = new bool[] {false} ;
         P006A6_A6FEIDDocNro = new int[1] ;
         P006A6_n6FEIDDocNro = new bool[] {false} ;
         P006A6_A104FECabFechaResumen = new DateTime[] {DateTime.MinValue} ;
         P006A6_n104FECabFechaResumen = new bool[] {false} ;
         P006A6_A310FEFacturaEsExterna = new short[1] ;
         P006A6_n310FEFacturaEsExterna = new bool[] {false} ;
         P006A6_A103FECabEstadoFactura = new string[] {""} ;
         P006A6_n103FECabEstadoFactura = new bool[] {false} ;
         P006A6_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P006A6_A3FECabId = new long[1] ;
         P006A7_A152CAEUtilizadoNro = new int[1] ;
         P006A7_A143CAESerie = new string[] {""} ;
         P006A7_A142CAETCFE = new short[1] ;
         P006A7_A1EmpresaId = new long[1] ;
         P006A7_A141CAERucE = new long[1] ;
         P006A7_A144CAEDNro = new int[1] ;
         P006A7_A151CAEUtilizadoFecha = new DateTime[] {DateTime.MinValue} ;
         P006A8_A145CAEHNro = new int[1] ;
         P006A8_A144CAEDNro = new int[1] ;
         P006A8_A143CAESerie = new string[] {""} ;
         P006A8_A142CAETCFE = new short[1] ;
         P006A8_A1EmpresaId = new long[1] ;
         P006A8_A141CAERucE = new long[1] ;
         AV18mensaje = "";
         Gx_emsg = "";
         pr_default = new DataStoreProvider(context, new procesofixcaesanteriores__default(),
            new Object[][] {
                new Object[] {
               }
               , new Object[] {
               P006A3_A151CAEUtilizadoFecha, P006A3_A1EmpresaId, P006A3_A152CAEUtilizadoNro, P006A3_A143CAESerie, P006A3_A142CAETCFE, P006A3_A153CAEUtilizadoEstado, P006A3_A413CAEUtilizadoSincronizado, P006A3_n413CAEUtilizadoSincronizado, P006A3_A141CAERucE, P006A3_A144CAEDNro
               }
               , new Object[] {
               }
               , new Object[] {
               P006A5_A104FECabFechaResumen, P006A5_n104FECabFechaResumen, P006A5_A1EmpresaId, P006A5_A4FEIDDocTipoCFE, P006A5_n4FEIDDocTipoCFE, P006A5_A5FEIDDocSerie, P006A5_n5FEIDDocSerie, P006A5_A6FEIDDocNro, P006A5_n6FEIDDocNro, P006A5_A103FECabEstadoFactura,
               P006A5_n103FECabEstadoFactura, P006A5_A2FEFechaAlta, P006A5_A3FECabId
               }
               , new Object[] {
               P006A6_A1EmpresaId, P006A6_A4FEIDDocTipoCFE, P006A6_n4FEIDDocTipoCFE, P006A6_A5FEIDDocSerie, P006A6_n5FEIDDocSerie, P006A6_A6FEIDDocNro, P006A6_n6FEIDDocNro, P006A6_A104FECabFechaResumen, P006A6_n104FECabFechaResumen, P006A6_A310FEFacturaEsExterna,
               P006A6_n310FEFacturaEsExterna, P006A6_A103FECabEstadoFactura, P006A6_n103FECabEstadoFactura, P006A6_A2FEFechaAlta, P006A6_A3FECabId
               }
               , new Object[] {
               P006A7_A152CAEUtilizadoNro, P006A7_A143CAESerie, P006A7_A142CAETCFE, P006A7_A1EmpresaId, P006A7_A141CAERucE, P006A7_A144CAEDNro, P006A7_A151CAEUtilizadoFecha
               }
               , new Object[] {
               P006A8_A145CAEHNro, P006A8_A144CAEDNro, P006A8_A143CAESerie, P006A8_A142CAETCFE, P006A8_A1EmpresaId, P006A8_A141CAERucE
               }
               , new Object[] {
               }
            }
         );
         /* GeneXus formulas. */
         AV29Pgmname = "procesoFixCAESAnteriores";
         context.Gx_err = 0;
      }

      /// <summary>
      /// AV16FixCaes and AV17sobreRechaza hold the two converted parameter values; only 1 enables
      /// each feature.
      /// </summary>
      private short AV16FixCaes ;
      private short AV17sobreRechaza ;
      private short A142CAETCFE ;
      private short AV9FEIDDocTipoCFE ;
      private short A4FEIDDocTipoCFE ;
      /// <summary>
      /// AV26EncontroFactura and AV27EncontroCAEUtilizado are 0/1 found flags, set by the lookup
      /// loops in BuscarEstadoFactura and CrearCAEUtilizado.
      /// </summary>
      private short AV26EncontroFactura ;
      private short A310FEFacturaEsExterna ;
      private short AV27EncontroCAEUtilizado ;
      private int A152CAEUtilizadoNro ;
      private int A144CAEDNro ;
      private int AV11FEIDDocNro ;
      private int A6FEIDDocNro ;
      private int A145CAEHNro ;
      private int AV19CAEDNro ;
      private long AV8EmpresaID ;
      private long A1EmpresaId ;
      private long A141CAERucE ;
      private long A3FECabId ;
      private long AV20CAERucE ;
      /// <summary>
      /// AV12FECabEstadoFactura carries the invoice state into the state rules, from
      /// BuscarEstadoFactura in the first loop and from the cursor 3 row in the second.
      /// </summary>
      private string AV12FECabEstadoFactura ;
      private string A103FECabEstadoFactura ;
      private string Gx_emsg ;
      private string AV29Pgmname ;
      private DateTime AV14Fecha ;
      private DateTime A151CAEUtilizadoFecha ;
      private DateTime AV13CAEUtilizadoFecha ;
      private DateTime A104FECabFechaResumen ;
      private DateTime A2FEFechaAlta ;
      /// <summary>
      /// Fields prefixed with n are null indicators for the matching A fields: true means the
      /// column was NULL when read, or is to be written as NULL.
      /// </summary>
      private bool A413CAEUtilizadoSincronizado ;
      private bool n413CAEUtilizadoSincronizado ;
      private bool returnInSub ;
      private bool n104FECabFechaResumen ;
      private bool n4FEIDDocTipoCFE ;
      private bool n5FEIDDocSerie ;
      private bool n6FEIDDocNro ;
      private bool n103FECabEstadoFactura ;
      private bool n310FEFacturaEsExterna ;
      private string AV15ParametroValor ;
      private string A143CAESerie ;
      private string A153CAEUtilizadoEstado ;
      private string AV10FEIDDocSerie ;
      private string A5FEIDDocSerie ;
      private string AV18mensaje ;
      private IGxDataStore dsDefault ;
      /// <summary>
      /// pr_default runs the cursors of procesofixcaesanteriores__default by index and fills the
      /// P006A buffers below.
      /// </summary>
      private IDataStoreProvider pr_default ;
      private DateTime[] P006A3_A151CAEUtilizadoFecha ;
      private long[] P006A3_A1EmpresaId ;
      private int[] P006A3_A152CAEUtilizadoNro ;
      private string[] P006A3_A143CAESerie ;
      private short[] P006A3_A142CAETCFE ;
      private string[] P006A3_A153CAEUtilizadoEstado ;
      private bool[] P006A3_A413CAEUtilizadoSincronizado ;
      private bool[] P006A3_n413CAEUtilizadoSincronizado ;
      private long[] P006A3_A141CAERucE ;
      private int[] P006A3_A144CAEDNro ;
      private DateTime[] P006A5_A104FECabFechaResumen ;
      private bool[] P006A5_n104FECabFechaResumen ;
      private long[] P006A5_A1EmpresaId ;
      private short[] P006A5_A4FEIDDocTipoCFE ;
      private bool[] P006A5_n4FEIDDocTipoCFE ;
      private string[] P006A5_A5FEIDDocSerie ;
      private bool[] P006A5_n5FEIDDocSerie ;
      private int[] P006A5_A6FEIDDocNro ;
      private bool[] P006A5_n6FEIDDocNro ;
      private string[] P006A5_A103FECabEstadoFactura ;
      private bool[] P006A5_n103FECabEstadoFactura ;
      private DateTime[] P006A5_A2FEFechaAlta ;
      private long[] P006A5_A3FECabId ;
      private long[] P006A6_A1EmpresaId ;
      private short[] P006A6_A4FEIDDocTipoCFE ;
      private bool[] P006A6_n4FEIDDocTipoCFE ;
      private string[] P006A6_A5FEIDDocSerie ;
      private bool[] P006A6_n5FEIDDocSerie ;
      private int[] P006A6_A6FEIDDocNro ;
      private bool[] P006A6_n6FEIDDocNro ;
      private DateTime[] P006A6_A104FECabFechaResumen ;
      private bool[] P006A6_n104FECabFechaResumen ;
      private short[] P006A6_A310FEFacturaEsExterna ;
      private bool[] P006A6_n310FEFacturaEsExterna ;
      private string[] P006A6_A103FECabEstadoFactura ;
      private bool[] P006A6_n103FECabEstadoFactura ;
      private DateTime[] P006A6_A2FEFechaAlta ;
      private long[] P006A6_A3FECabId ;
      private int[] P006A7_A152CAEUtilizadoNro ;
      private string[] P006A7_A143CAESerie ;
      private short[] P006A7_A142CAETCFE ;
      private long[] P006A7_A1EmpresaId ;
      private long[] P006A7_A141CAERucE ;
      private int[] P006A7_A144CAEDNro ;
      private DateTime[] P006A7_A151CAEUtilizadoFecha ;
      private int[] P006A8_A145CAEHNro ;
      private int[] P006A8_A144CAEDNro ;
      private string[] P006A8_A143CAESerie ;
      private short[] P006A8_A142CAETCFE ;
      private long[] P006A8_A1EmpresaId ;
      private long[] P006A8_A141CAERucE ;
   }

   /// <summary>
   /// Holds the SQL and parameter bindings for the procedure. Cursor indexes 0 to 7 correspond to
   /// P006A2 through P006A9 and are the numbers passed to pr_default.execute, getResults and
   /// setParameters.
   /// </summary>
   public class procesofixcaesanteriores__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// UpdateCursor entries (0, 2 and 7) only run their statements, while ForEachCursor entries
      /// return rows through getResults. The array position is the cursor index.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new UpdateCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
         ,new ForEachCursor(def[3])
         ,new ForEachCursor(def[4])
         ,new ForEachCursor(def[5])
         ,new ForEachCursor(def[6])
         ,new UpdateCursor(def[7])
         };
      }

      /// <summary>
      /// def is static, so the definitions are built on first use and then shared by every instance
      /// in the process.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP006A2;
            // Each ParDef gives a parameter's name, type and length. P006A2 and P006A5 declare the
            // date as DateTime, while P006A3 declares it as Date.
            prmP006A2 = new Object[] {
            new ParDef("EmpresaID",GXType.Int64,18,0) ,
            new ParDef("FEFechaAlta",GXType.DateTime,8,0)
            };
            Object[] prmP006A3;
            prmP006A3 = new Object[] {
            new ParDef("EmpresaID",GXType.Int64,18,0) ,
            new ParDef("CAEUtilizadoFecha",GXType.Date,8,0)
            };
            Object[] prmP006A4;
            prmP006A4 = new Object[] {
            new ParDef("CAEUtilizadoEstado",GXType.Char,1,0) ,
            new ParDef("CAEUtilizadoSincronizado",GXType.Boolean,4,0) ,
            new ParDef("EmpresaId",GXType.Int64,18,0) ,
            new ParDef("CAERucE",GXType.Int64,12,0) ,
            new ParDef("CAETCFE",GXType.Int16,3,0) ,
            new ParDef("CAESerie",GXType.Char,2,0) ,
            new ParDef("CAEDNro",GXType.Int32,7,0) ,
            new ParDef("CAEUtilizadoFecha",GXType.Date,8,0) ,
            new ParDef("CAEUtilizadoNro",GXType.Int32,7,0)
            };
            Object[] prmP006A5;
            prmP006A5 = new Object[] {
            new ParDef("EmpresaID",GXType.Int64,18,0) ,
            new ParDef("FEFechaAlta",GXType.DateTime,8,0)
            };
            Object[] prmP006A6;
            prmP006A6 = new Object[] {
            new ParDef("EmpresaID",GXType.Int64,18,0) ,
            new ParDef("FEIDDocTipoCFE",GXType.Int16,3,0) ,
            new ParDef("FEIDDocSerie",GXType.Char,2,0) ,
            new ParDef("FEIDDocNro",GXType.Int32,7,0) ,
            new ParDef("FECabFechaResumen",GXType.Date,8,0)
            };
            Object[] prmP006A7;
            prmP006A7 = new Object[] {
            new ParDef("EmpresaID",GXType.Int64,18,0) ,
            new ParDef("CAETCFE",GXType.Int16,3,0) ,
            new ParDef("CAESerie",GXType.Char,2,0) ,
            new ParDef("CAEUtilizadoNro",GXType.Int32,7,0)
            };
            Object[] prmP006A8;
            prmP006A8 = new Object[] {
            new ParDef("EmpresaID",GXType.Int64,18,0) ,
            new ParDef("FEIDDocTipoCFE",GXType.Int16,3,0) ,
            new ParDef("FEIDDocSerie",GXType.Char,2,0) ,
            new ParDef("FEIDDocNro",GXType.Int32,7,0)
            };
            Object[] prmP006A9;
            prmP006A9 = new Object[] {
            new ParDef("EmpresaId",GXType.Int64,18,0) ,
            new ParDef("CAERucE",GXType.Int64,12,0) ,
            new ParDef("CAETCFE",GXType.Int16,3,0) ,
            new ParDef("CAESerie",GXType.Char,2,0) ,
            new ParDef("CAEDNro",GXType.Int32,7,0) ,
            new ParDef("CAEUtilizadoFecha",GXType.Date,8,0) ,
            new ParDef("CAEUtilizadoNro",GXType.Int32,7,0) ,
            new ParDef("CAEUtilizadoEstado",GXType.Char,1,0) ,
            new ParDef("CAEUtilizadoSincronizado",GXType.Boolean,4,0)
            };
            // P006A8 uses :FEIDDocNro in both range bounds but declares it only once in prmP006A8.
            def = new CursorDef[] {
                new CursorDef("P006A2", "UPDATE FEFactura SET FECabFechaResumen='1753-01-01'  WHERE EmpresaId = :EmpresaID and COALESCE(FECabFechaResumen, '1753-01-01') = '1753-01-01' and FEFechaAlta = :FEFechaAlta", GxErrorMask.GX_NOMASK,prmP006A2)
               ,new CursorDef("P006A3", "SELECT CAEUtilizadoFecha, EmpresaId, CAEUtilizadoNro, CAESerie, CAETCFE, CAEUtilizadoEstado, CAEUtilizadoSincronizado, CAERucE, CAEDNro FROM CAESCAESUtilizados WHERE EmpresaId = :EmpresaID and CAEUtilizadoFecha = :CAEUtilizadoFecha ORDER BY CAEUtilizadoFecha DESC  FOR UPDATE OF CAESCAESUtilizados NOWAIT", GxErrorMask.GX_NOMASK,prmP006A3)
               ,new CursorDef("P006A4", "UPDATE CAESCAESUtilizados SET CAEUtilizadoEstado=:CAEUtilizadoEstado, CAEUtilizadoSincronizado=:CAEUtilizadoSincronizado  WHERE EmpresaId = :EmpresaId and CAERucE = :CAERucE and CAETCFE = :CAETCFE and CAESerie = :CAESerie and CAEDNro = :CAEDNro and CAEUtilizadoFecha = :CAEUtilizadoFecha and CAEUtilizadoNro = :CAEUtilizadoNro", GxErrorMask.GX_NOMASK,prmP006A4)
               ,new CursorDef("P006A5", "SELECT FECabFechaResumen, EmpresaId, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FECabEstadoFactura, FEFechaAlta, FECabId FROM FEFactura WHERE EmpresaId = :EmpresaID and FEFechaAlta = :FEFechaAlta ORDER BY FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FECabFechaResumen", GxErrorMask.GX_NOMASK,prmP006A5)
               ,new CursorDef("P006A6", "SELECT EmpresaId, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FECabFechaResumen, FEFacturaEsExterna, FECabEstadoFactura, FEFechaAlta, FECabId FROM FEFactura WHERE (EmpresaId = :EmpresaID) AND (FEIDDocTipoCFE = :FEIDDocTipoCFE) AND (FEIDDocSerie = :FEIDDocSerie) AND (FEIDDocNro = :FEIDDocNro) AND (FECabFechaResumen = :FECabFechaResumen) ORDER BY EmpresaId, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro ", GxErrorMask.GX_NOMASK,prmP006A6)
               ,new CursorDef("P006A7", "SELECT CAEUtilizadoNro, CAESerie, CAETCFE, EmpresaId, CAERucE, CAEDNro, CAEUtilizadoFecha FROM CAESCAESUtilizados WHERE EmpresaId = :EmpresaID and CAETCFE = :CAETCFE and CAESerie = :CAESerie and CAEUtilizadoNro = :CAEUtilizadoNro  LIMIT 1", GxErrorMask.GX_NOMASK,prmP006A7)
               ,new CursorDef("P006A8", "SELECT CAEHNro, CAEDNro, CAESerie, CAETCFE, EmpresaId, CAERucE FROM CAESCAESHistorico WHERE EmpresaId = :EmpresaID and CAETCFE = :FEIDDocTipoCFE and CAESerie = :FEIDDocSerie and CAEDNro <= :FEIDDocNro and CAEHNro >= :FEIDDocNro  ORDER BY EmpresaId, CAETCFE DESC, CAESerie, CAERucE, CAEDNro DESC  LIMIT 1", GxErrorMask.GX_NOMASK,prmP006A8)
               ,new CursorDef("P006A9", "INSERT INTO CAESCAESUtilizados(EmpresaId, CAERucE, CAETCFE, CAESerie, CAEDNro, CAEUtilizadoFecha, CAEUtilizadoNro, CAEUtilizadoEstado, CAEUtilizadoSincronizado) VALUES(:EmpresaId, :CAERucE, :CAETCFE, :CAESerie, :CAEDNro, :CAEUtilizadoFecha, :CAEUtilizadoNro, :CAEUtilizadoEstado, :CAEUtilizadoSincronizado)", GxErrorMask.GX_NOMASK,prmP006A9)
            };
         }
      }

      /// <summary>
      /// Copies the current row of a ForEach cursor into the buffers registered in initialize.
      /// Column numbers are 1-based in SELECT order, and each wasNull call tests the column just
      /// read. Cursors 0, 2 and 7 return no rows and have no case.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Cursor 1 (P006A3): getString(4, 2) reads the two-character series, and the sync
               // flag gets both its value and its null indicator.
               case 1 :
                  ((DateTime[]) buf[0])[0] = rslt.getGXDate(1);
                  ((long[]) buf[1])[0] = rslt.getLong(2);
                  ((int[]) buf[2])[0] = rslt.getInt(3);
                  ((string[]) buf[3])[0] = rslt.getString(4, 2);
                  ((short[]) buf[4])[0] = rslt.getShort(5);
                  ((string[]) buf[5])[0] = rslt.getString(6, 1);
                  ((bool[]) buf[6])[0] = rslt.getBool(7);
                  ((bool[]) buf[7])[0] = rslt.wasNull(7);
                  ((long[]) buf[8])[0] = rslt.getLong(8);
                  ((int[]) buf[9])[0] = rslt.getInt(9);
                  break;
               // Cursor 3 (P006A5): FEFechaAlta is read with getGXDateTime, keeping its time part,
               // while the summary date uses getGXDate.
               case 3 :
                  ((DateTime[]) buf[0])[0] = rslt.getGXDate(1);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((long[]) buf[2])[0] = rslt.getLong(2);
                  ((short[]) buf[3])[0] = rslt.getShort(3);
                  ((bool[]) buf[4])[0] = rslt.wasNull(3);
                  ((string[]) buf[5])[0] = rslt.getString(4, 2);
                  ((bool[]) buf[6])[0] = rslt.wasNull(4);
                  ((int[]) buf[7])[0] = rslt.getInt(5);
                  ((bool[]) buf[8])[0] = rslt.wasNull(5);
                  ((string[]) buf[9])[0] = rslt.getString(6, 1);
                  ((bool[]) buf[10])[0] = rslt.wasNull(6);
                  ((DateTime[]) buf[11])[0] = rslt.getGXDateTime(7);
                  ((long[]) buf[12])[0] = rslt.getLong(8);
                  break;
               // Cursor 4 (P006A6): a null indicator is filled for every nullable column, although
               // the caller only uses the state and the found flag.
               case 4 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((bool[]) buf[2])[0] = rslt.wasNull(2);
                  ((string[]) buf[3])[0] = rslt.getString(3, 2);
                  ((bool[]) buf[4])[0] = rslt.wasNull(3);
                  ((int[]) buf[5])[0] = rslt.getInt(4);
                  ((bool[]) buf[6])[0] = rslt.wasNull(4);
                  ((DateTime[]) buf[7])[0] = rslt.getGXDate(5);
                  ((bool[]) buf[8])[0] = rslt.wasNull(5);
                  ((short[]) buf[9])[0] = rslt.getShort(6);
                  ((bool[]) buf[10])[0] = rslt.wasNull(6);
                  ((string[]) buf[11])[0] = rslt.getString(7, 1);
                  ((bool[]) buf[12])[0] = rslt.wasNull(7);
                  ((DateTime[]) buf[13])[0] = rslt.getGXDateTime(8);
                  ((long[]) buf[14])[0] = rslt.getLong(9);
                  break;
               // Cursor 5 (P006A7): no null indicators are read, since its columns are all key
               // values.
               case 5 :
                  ((int[]) buf[0])[0] = rslt.getInt(1);
                  ((string[]) buf[1])[0] = rslt.getString(2, 2);
                  ((short[]) buf[2])[0] = rslt.getShort(3);
                  ((long[]) buf[3])[0] = rslt.getLong(4);
                  ((long[]) buf[4])[0] = rslt.getLong(5);
                  ((int[]) buf[5])[0] = rslt.getInt(6);
                  ((DateTime[]) buf[6])[0] = rslt.getGXDate(7);
                  break;
               // Cursor 6 (P006A8): CAEHNro is fetched along with the range start, though the
               // range test already happened in SQL.
               case 6 :
                  ((int[]) buf[0])[0] = rslt.getInt(1);
                  ((int[]) buf[1])[0] = rslt.getInt(2);
                  ((string[]) buf[2])[0] = rslt.getString(3, 2);
                  ((short[]) buf[3])[0] = rslt.getShort(4);
                  ((long[]) buf[4])[0] = rslt.getLong(5);
                  ((long[]) buf[5])[0] = rslt.getLong(6);
                  break;
         }
      }

      /// <summary>
      /// Binds the values passed to pr_default.execute, in the same order, to 1-based statement
      /// parameters. The casts need the exact types used at the call sites: for example, the series
      /// must be a string and the number an int.
      /// </summary>
      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         switch ( cursor )
         {
               case 0 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (DateTime)parms[1]);
                  return;
               case 1 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (DateTime)parms[1]);
                  return;
               // Cursor 2 (P006A4): parms[1] is the null indicator and parms[2] the value, so a
               // true indicator sends NULL. The indicator comes from the fetched row, or is false
               // after a state change.
               case 2 :
                  stmt.SetParameter(1, (string)parms[0]);
                  if ( (bool)parms[1] )
                  {
                     stmt.setNull( 2 , SqlDbType.Bit );
                  }
                  else
                  {
                     stmt.SetParameter(2, (bool)parms[2]);
                  }
                  stmt.SetParameter(3, (long)parms[3]);
                  stmt.SetParameter(4, (long)parms[4]);
                  stmt.SetParameter(5, (short)parms[5]);
                  stmt.SetParameter(6, (string)parms[6]);
                  stmt.SetParameter(7, (int)parms[7]);
                  stmt.SetParameter(8, (DateTime)parms[8]);
                  stmt.SetParameter(9, (int)parms[9]);
                  return;
               case 3 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (DateTime)parms[1]);
                  return;
               case 4 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (short)parms[1]);
                  stmt.SetParameter(3, (string)parms[2]);
                  stmt.SetParameter(4, (int)parms[3]);
                  stmt.SetParameter(5, (DateTime)parms[4]);
                  return;
               case 5 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (short)parms[1]);
                  stmt.SetParameter(3, (string)parms[2]);
                  stmt.SetParameter(4, (int)parms[3]);
                  return;
               case 6 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (short)parms[1]);
                  stmt.SetParameter(3, (string)parms[2]);
                  stmt.SetParameter(4, (int)parms[3]);
                  return;
               // Cursor 7 (P006A9): the last column uses the same null pattern. CrearCAEUtilizado
               // always sets the indicator false, so a real false is stored.
               case 7 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (long)parms[1]);
                  stmt.SetParameter(3, (short)parms[2]);
                  stmt.SetParameter(4, (string)parms[3]);
                  stmt.SetParameter(5, (int)parms[4]);
                  stmt.SetParameter(6, (DateTime)parms[5]);
                  stmt.SetParameter(7, (int)parms[6]);
                  stmt.SetParameter(8, (string)parms[7]);
                  if ( (bool)parms[8] )
                  {
                     stmt.setNull( 9 , SqlDbType.Bit );
                  }
                  else
                  {
                     stmt.SetParameter(9, (bool)parms[9]);
                  }
                  return;
         }
      }

   }

}
