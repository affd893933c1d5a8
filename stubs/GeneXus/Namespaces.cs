// Stands in for the GeneXus runtime, which is not served as a package: these namespaces
// are named by the generated code's using directives and hold nothing it calls.
namespace GeneXus.Web { }
namespace GeneXus.Http { }
namespace GeneXus.XML { }
namespace GeneXus.Search { }
namespace GeneXus.Db { }
namespace GeneXus.Mail { }
