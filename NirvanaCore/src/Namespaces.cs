// Namespaces that the project's files import without using a type of them.
namespace Nirvana.Core.Utilities { }
namespace Nirvana.Core.Common.Configuration { }
