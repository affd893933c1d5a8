using System;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Programs;

// Runs procesofixcaesanteriores for one company and one date, as the rest of the program calls it.
if ( args.Length != 2 || ! long.TryParse(args[0], out long empresaId)
   || ! DateTime.TryParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime fecha) )
{
   Console.Error.WriteLine("usage: dotnet run --project example -- <EmpresaId> <yyyy-MM-dd>");
   return 1;
}
var context = new GxContext();
DataStoreUtil.LoadDataStores(context);
new procesofixcaesanteriores(context).execute(empresaId, fecha);
context.CloseConnections();
foreach ( string message in context.GX_msglist )
{
   Console.WriteLine(message);
}
return 0;
