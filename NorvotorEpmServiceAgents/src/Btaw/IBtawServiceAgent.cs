using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.BusinessEntities;
using Nirvana.Core.Business;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using System;

namespace Norvotor.Epm.ServiceAgents.Btaw
{
    [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public interface IBtawServiceAgent
    {
        Norvotor.Epm.BusinessEntities.BtawFlags.Results DoObsBudgetCodeChecks(
            string                              instanceUrl, 
            string                              epmConfigPath, 
            Norvotor.Epm.BusinessEntities.BtawFlags.BudgetCodeChecks     bcChecks, 
            Norvotor.Epm.BusinessEntities.BtawFlags.ObsChecks            obsChecks, 
            string                              oldBc, 
            string                              oldObs, 
            string                              newBc, 
            string                              newObs, 
            System.Nullable<System.Guid>        projectId, 
            System.Nullable<System.Guid>        taskUid
        );

        string GetObsReorg(string instanceUrl, string epmConfigPath, string existingObs, string newObs);

        Norvotor.Epm.BusinessEntities.Btaw.ActualWorkOnTask GetTsActualWorkOnTaskOperation(string instanceUrl, string epmConfigPath, System.Nullable<System.Guid> projectUid, System.Nullable<System.Guid> taskUid);
    }
}
