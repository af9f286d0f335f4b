/*
 * Public static entry points to the ribbon and admin-message queries. Each call builds a fresh
 * operation from the instance URL and configuration path, runs it once and returns its table, so
 * no state is kept between calls. Tabs, groups and buttons form a hierarchy: groups are requested
 * by ribbon id, buttons by ribbon id and group id, all filtered by the same locale identifier.
 */
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.MSPro;

namespace Norvotor.Epm.Business.MSPro
{
    public static class MSProFacade
    {
        public static RibbonTabDataTable GetAllRibbonTabsByLcId(string instanceUrl, string epmConfigPath, decimal lcId)
        {
            RibbonTabDataTable items = new GetAllRibbonTabsByLcIdOperation(instanceUrl, epmConfigPath).Execute(lcId);
            return items;
        }

        public static RibbonGroupDataTable GetGroupsByRibbonIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, decimal lcId)
        {
            RibbonGroupDataTable items = new GetGroupsByRibbonIdAndLcIdOperation(instanceUrl, epmConfigPath).Execute(ribbonId, lcId);
            return items;
        }
        public static RibbonButtonDataTable GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string epmConfigPath, string ribbonId, string groupId, decimal lcId)
        {
            RibbonButtonDataTable items = new GetButtonsByRibbonIdGroupIdAndLcIdOperation(instanceUrl, epmConfigPath).Execute(ribbonId, groupId, lcId);
            return items;
        }

        public static AdminMessagesDataTable GetAdminMessagesByLcId(string instanceUrl, string epmConfigPath, decimal lcId)
        {
            AdminMessagesDataTable items = new GetAdminMessagesByLcIdOperation(instanceUrl, epmConfigPath).Execute(lcId);
            return items;
        }
    }
}
