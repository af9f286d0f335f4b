// Namespaces that the project's files import without using a type of them.
namespace Nirvana.Core.Services.Logging { }
namespace Nirvana.Core.Utilities { }
