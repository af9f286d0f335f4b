// Namespaces of the PSI proxies that the add-in's files import without using a type of them.
namespace Norvotor.Epm.Services.PwaDataSetTableAdapters { }
namespace Norvotor.Epm.Services.WebServiceQueue { }
