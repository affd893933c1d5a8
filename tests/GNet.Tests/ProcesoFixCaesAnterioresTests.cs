/*
 * Integration tests that run procesofixcaesanteriores against the PostgreSQL database named in
 * appsettings.json, which DataStoreUtil loads. Each test calls Setup to clear its own company's
 * rows and the shared Parametros table, then add a Resumen row in state 'E' and the given rows. It
 * runs the procedure through Execute with a fresh context and closes that context's connections.
 * Finally it reads the results back through Sql on a separate connection and checks the used CAEs,
 * the Resumen state and the messages left in GX_msglist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Programs;
using GeneXus.Utils;
using Npgsql;
using Xunit;

// Runs on the gnet database that scripts/db.sh prepares; each test keeps to its own EmpresaId.
// The tests share table Parametros, so they stay in this one class and run one after another.
public class ProcesoFixCaesAnterioresTests
{
   /// <summary>
   /// This must stay equal to the '2026-12-01' literals in Setup, Factura and Cae, or the procedure
   /// will look at a day with no rows.
   /// </summary>
   static readonly DateTime Fecha = new DateTime(2026, 12, 1);

   static GxContext Context( )
   {
      var context = new GxContext();
      DataStoreUtil.LoadDataStores(context);
      return context;
   }

   /// <summary>
   /// Read once from a throwaway context, so that Sql uses the same database as the procedure under
   /// test.
   /// </summary>
   static readonly string ConnectionString = Context().GetDataStore("Default").ConnectionString;

   // Runs the statements and returns the rows of the last one, columns joined by '|' and rows by ';'.
   static string Sql( string sql )
   {
      using var connection = new NpgsqlConnection(ConnectionString);
      connection.Open();
      using var reader = new NpgsqlCommand(sql, connection).ExecuteReader();
      var rows = new List<string>();
      // A batch of several statements produces several result sets, so every one is read. For
      // example, two rows (5, U, false) and (6, U, false) give "5|U|False;6|U|False". Booleans
      // print as True and False, and NULL prints as "".
      do
      {
         while ( reader.Read() )
         {
            var values = new object[reader.FieldCount];
            reader.GetValues(values);
            rows.Add(string.Join("|", values));
         }
      } while ( reader.NextResult() );
      return string.Join(";", rows);
   }

   // Starts a company afresh with a pending-free summary for the day, the given parameters and rows.
   static void Setup( long empresa, string parametros, string rows )
   {
      Sql($@"DELETE FROM FEFactura WHERE EmpresaId = {empresa}; DELETE FROM CAESCAESUtilizados WHERE EmpresaId = {empresa};
         DELETE FROM CAESCAESHistorico WHERE EmpresaId = {empresa}; DELETE FROM Resumen WHERE EmpresaId = {empresa};
         DELETE FROM Parametros; {parametros}; INSERT INTO Resumen VALUES ({empresa}, '2026-12-01', 'E'); {rows}");
   }

   const string FixOn = "INSERT INTO Parametros VALUES ('FIX_CAES', '1')";

   static string Factura( long empresa, int id, int tipo, int nro, string estado, string fechaResumen = "'2026-12-01'" )
   {
      // Values are positional. The trailing 0 fills the last column, and fechaResumen is either a
      // date literal or the text NULL.
      return $"INSERT INTO FEFactura VALUES ({empresa}, '2026-12-01', {id}, {tipo}, 'A', {nro}, '{estado}', {fechaResumen}, 0);";
   }

   static string Cae( long empresa, int nro, string estado )
   {
      // Every used CAE starts with CAERucE 2150, CAEDNro 1 and Sincronizado true, so a False in
      // the results shows that the procedure rewrote the row.
      return $"INSERT INTO CAESCAESUtilizados VALUES ({empresa}, 2150, 101, 'A', 1, '2026-12-01', {nro}, '{estado}', true);";
   }

   static string Caes( long empresa )
   {
      return Sql($"SELECT CAEUtilizadoNro, CAEUtilizadoEstado, CAEUtilizadoSincronizado, CAERucE, CAEDNro, CAEUtilizadoFecha::text FROM CAESCAESUtilizados WHERE EmpresaId = {empresa} ORDER BY 1");
   }

   static string ResumenEstado( long empresa )
   {
      return Sql($"SELECT ResumenEstado FROM Resumen WHERE EmpresaId = {empresa}");
   }

   static msglist Execute( long empresa )
   {
      var context = Context();
      new procesofixcaesanteriores(context).execute(empresa, Fecha);
      context.CloseConnections();
      return context.GX_msglist;
   }

   [Fact]
   public void ExecuteFixesTheUsedCaesOfTheDay()
   {
      Setup(101, FixOn, Factura(101, 1, 101, 5, "AE") + Cae(101, 5, "A") + Factura(101, 2, 101, 6, "AE")
         + "INSERT INTO CAESCAESHistorico VALUES (101, 2150, 101, 'A', 6, 99);");

      var messages = Execute(101);

      // The messages arrive in processing order: the CAE state set, then the invoice state seen,
      // then the final pass over the invoices.
      Assert.Equal(new[] { "CAES Estado U", "Factura Estado AE", "Recorro comprobantes" }, messages);
      Assert.Equal("5|U|False|2150|1|2026-12-01;6|U|False|2150|6|2026-12-01", Caes(101));
      Assert.Equal("P", ResumenEstado(101));
   }

   [Fact]
   public void ExecuteSubmitCommitsTheFixInTheBackground()
   {
      Setup(102, FixOn, Cae(102, 5, "U"));
      var context = Context();

      new procesofixcaesanteriores(context).executeSubmit(102, Fecha);

      // executeSubmit returns before the work is done, so this polls for up to 100 × 100 ms, about
      // 10 seconds. If the work has not finished by then, the assertions run anyway and fail.
      for ( int i = 0; i < 100 && ResumenEstado(102) != "P"; i++ )
      {
         Thread.Sleep(100);
      }
      Assert.Equal("5|A|False|2150|1|2026-12-01", Caes(102));
      Assert.Equal("P", ResumenEstado(102));
   }

   [Fact]
   public void WithoutFixCaesNothingChanges()
   {
      Setup(103, "INSERT INTO Parametros VALUES ('FACTURA_ERROR_SI_SOBRE_RECHAZA', '1')",
         Cae(103, 5, "U") + Factura(103, 1, 101, 6, "AE", "NULL"));

      // Without the FIX_CAES parameter the procedure writes no messages, and the CAE, the
      // invoice's null summary date and the 'E' summary all stay as they were.
      Assert.Empty(Execute(103));
      Assert.Equal("5|U|True|2150|1|2026-12-01", Caes(103));
      Assert.Equal("True", Sql("SELECT FECabFechaResumen IS NULL FROM FEFactura WHERE EmpresaId = 103"));
      Assert.Equal("E", ResumenEstado(103));
   }

   [Theory]
   [InlineData("1", "1753-01-01")]
   [InlineData("0", "")]
   public void SobreRechazaGivesInvoicesWithoutSummaryTheEmptyDate( string sobreRechaza, string fechaResumen )
   {
      Setup(104, FixOn + $", ('FACTURA_ERROR_SI_SOBRE_RECHAZA', '{sobreRechaza}')", Factura(104, 1, 101, 0, "AE", "NULL"));

      Execute(104);

      // With '1' the invoice's missing summary date becomes 1753-01-01. With '0' it stays NULL,
      // which ::text turns into a null value that Sql prints as "".
      Assert.Equal(fechaResumen, Sql("SELECT FECabFechaResumen::text FROM FEFactura WHERE EmpresaId = 104"));
   }

   [Fact]
   public void UsedCaesFollowTheStateOfTheirInvoice()
   {
      Setup(105, FixOn, Cae(105, 1, "A") + Factura(105, 1, 101, 1, "AE") + Cae(105, 2, "U") + Factura(105, 2, 101, 2, "ER")
         + Cae(105, 3, "U") + Cae(105, 4, "A") + Factura(105, 4, 101, 4, "BE"));

      var messages = Execute(105);

      // Worked through: CAE 1 ('A', invoice 'AE') becomes 'U', CAE 2 ('U', invoice 'ER') becomes
      // 'A', and CAE 3 ('U', no invoice) becomes 'A'. CAE 4 ('A', invoice 'BE') is left alone, so
      // it is the only one still marked as synchronized.
      Assert.Equal("1|U|False|2150|1|2026-12-01;2|A|False|2150|1|2026-12-01;3|A|False|2150|1|2026-12-01;4|A|True|2150|1|2026-12-01", Caes(105));
      Assert.Equal(new[] { "CAES Estado U", "Factura Estado AE", "CAES Estado A", "Factura Estado ER", "CAES Estado A", "Factura Estado ER", "Recorro comprobantes" }, messages);
      Assert.Equal("P", ResumenEstado(105));
   }

   [Fact]
   public void MissingUsedCaesAreCreatedFromTheHistory()
   {
      // Invoice 10 falls in the first history range (1 to 99 on RUC 2150), so a CAE is created for
      // it with CAERucE 2150 and CAEDNro 1. The invoice with number 0 and the one of type 200
      // produce no CAE.
      Setup(106, FixOn, "INSERT INTO CAESCAESHistorico VALUES (106, 2150, 101, 'A', 1, 99), (106, 2151, 101, 'A', 100, 199);"
         + Factura(106, 1, 101, 10, "ER") + Factura(106, 2, 101, 0, "AE") + Factura(106, 3, 200, 11, "AE"));

      Execute(106);

      Assert.Equal("10|A|False|2150|1|2026-12-01", Caes(106));
      Assert.Equal("P", ResumenEstado(106));
      // The log is appended across runs, hence Contains. The {n,w} formats right-align each number
      // in w characters, as the procedure writes it.
      Assert.Contains($"EmpresaId: {106,18}CAERucE:{2150,12}CAETCFE:101CAESerie:A CAEDNro:{1,7}CAEUtilizadoFecha:01/12/2026CAEUtilizadoNro:{10,7}",
         File.ReadAllText("procesoFixCAESAnteriores.log"));
   }
}
