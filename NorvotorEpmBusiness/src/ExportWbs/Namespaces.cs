// Namespaces that the exports' and timesheet areas import without using a type of them (older names of NorvotorEpmCommon's and NorvotorEpmBusiness's namespaces).
namespace Norvotor.Epm.Common.Logging { }
namespace Norvotor.Epm.Common.Factories { }
namespace Norvotor.Epm.Common.Security { }
namespace Norvotor.Epm.Common.Helpers { }
namespace Norvotor.Epm.Common.Resources { }
namespace Norvotor.Epm.Business.Projects.Globals { }
namespace Norvotor.Epm.Common.BusinessEntities { }
namespace Norvotor.Epm.Common.Language { }
namespace Norvotor.Epm.Common.AssemblyResource { }
namespace Norvotor.Epm.Business.Exceptions { }
