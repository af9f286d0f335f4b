namespace Norvotor.Epm.ServiceAgents.UpdateMassHrIds
{
    using System;
    using Nirvana.Core.Business;
    using Nirvana.Core.Common;
    using Nirvana.Core.Security;
    
    
    [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public interface IUpdateMassHrIdsServiceAgent
    {
        decimal UpdateProjectPlans(Norvotor.Epm.Context.Context context, bool performDetailedLogging, bool waitUntilPsiComplete);

        void UpdateSingleResourceAccountInProject(string instanceUrl, string epmConfigPath, Norvotor.Epm.Business.Project.ProjectCustomFieldHelper projectCustomFieldHelper, System.Guid resourceUid, string newPersonnelNumber, string newResourceName);

        decimal UpdateResourceAccounts(Norvotor.Epm.Context.Context context, bool performDetailedLogging);
    }
}
