// Namespaces that the project's files import without using a type of them (older names of namespaces, PSI proxy namespaces).
namespace Nirvana.Logging { }
namespace Nirvana.Core.Interception { }
namespace Norvotor.Epm.Business.AuthenticationAndAuthorization { }
namespace Norvotor.Epm.Business.Etl { }
namespace Norvotor.Epm.Business.OBS { }
namespace Norvotor.Epm.Business.Project.Logging { }
namespace Norvotor.Epm.Common.Exceptions { }
namespace Norvotor.Epm.Data.Factories { }
namespace Norvotor.Epm.Data.Helpers { }
namespace Norvotor.Epm.Data.ImportResources.NewData { }
namespace Norvotor.Epm.Data.MicrosoftProjectServer { }
namespace Norvotor.Epm.Data.Resources { }
namespace Norvotor.Epm.Services.WebServiceResource.ResourceAuthorizationDataSetTableAdapters { }
namespace Norvotor.Epm.Services.WebServiceResource.ResourceTableAdapters { }
namespace Norvotor.Epm.Services.WebServiceResource.Utility { }
