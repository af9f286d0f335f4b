// Namespaces that the project's files import without using a type of them.
namespace Nirvana.Windows.Ui.Web { }
namespace Nirvana.Windows.Forms.View { }
namespace Nirvana.Windows.Forms.Design { }
namespace Nirvana.Core.Persistence { }
namespace Nirvana.Core.Events { }
