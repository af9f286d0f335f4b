// Namespaces that the project's files import without using a type of them.
namespace Nirvana.Workflow.Configuration { }
namespace Nirvana.Web.Infrastructure.Extensions { }
