// Stand-in for Norvotor.Epm.Services.WebServiceSecurity.WebServiceSecurityServiceAgent, the project's wrapper over Project Server's
// PSI Security service: reads the list of security groups.
using ProjectServerPsi;

namespace Norvotor.Epm.Services.WebServiceSecurity
{
    public class WebServiceSecurityServiceAgent
    {
        private readonly ProjectServerStore _store;

        public WebServiceSecurityServiceAgent(string pwaUrl, string epmConfigPath) { _store = ProjectServerStore.For(pwaUrl); }

        public SecurityGroupsDataSet ReadGroupList()
        {
            lock (_store) return (SecurityGroupsDataSet)_store.SecurityGroups.Copy();
        }
    }
}
