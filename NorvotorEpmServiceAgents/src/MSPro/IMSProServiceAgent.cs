namespace Norvotor.Epm.ServiceAgents.MSPro
{
    using Nirvana.Core.Business;
    using Nirvana.Core.Common;
    using Nirvana.Core.Security;
    
    
    [System.CodeDom.Compiler.GeneratedCode("Nirvana.Guidance.ServiceAgentGenerator", "3.2.0.0")]
    public interface IMSProServiceAgent
    {
        Norvotor.Epm.Entities.MSPro.RibbonTabDataTable GetAllRibbonTabsByLcId(string instanceUrl, string epmConfigPath, decimal lcId);

        Norvotor.Epm.Entities.MSPro.RibbonGroupDataTable GetGroupsByRibbonIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, decimal lcId);

        Norvotor.Epm.Entities.MSPro.RibbonButtonDataTable GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, string groupId, decimal lcId);

        Norvotor.Epm.Entities.MSPro.AdminMessagesDataTable GetAdminMessagesByLcId(string instanceUrl, string epmConfigPath, decimal lcId);
    }
}
