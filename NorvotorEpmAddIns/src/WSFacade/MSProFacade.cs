/*
 * Static wrappers over the add-ins web service for ribbon tabs, groups, buttons and admin
 * messages, selected by language ID. Each call uses the shared facade in EpmApplication.FacadeBase
 * and receives its table as a serialized string. WSHelper.DataDeserialize turns that string into
 * the typed table and returns an empty table if the text cannot be read, so an empty result may
 * also mean an unreadable reply.
 */
using Norvotor.Epm.Entities.MSPro;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class MSProFacade : WSFacadeBase
    {
        public static RibbonTabDataTable GetAllRibbonTabsByLcId(string instanceUrl, decimal lcId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            // Nothing here catches, so a null facade or client, or a service fault, reaches the
            // caller as an exception.
            var data = facadeBase.Client.MSPro_GetAllRibbonTabsByLcId(instanceUrl, lcId);
            return WSHelper.DataDeserialize<RibbonTabDataTable>(data);
        }

        public static RibbonGroupDataTable GetGroupsByRibbonIdAndLcId(string instanceUrl, string ribbonId, decimal lcId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.MSPro_GetGroupsByRibbonIdAndLcId(instanceUrl, ribbonId, lcId);
            return WSHelper.DataDeserialize<RibbonGroupDataTable>(data);
        }

        public static RibbonButtonDataTable GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string ribbonId, string groupId, decimal lcId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.MSPro_GetButtonsByRibbonIdGroupIdAndLcId(instanceUrl, ribbonId, groupId, lcId);
            return WSHelper.DataDeserialize<RibbonButtonDataTable>(data);
        }

        public static AdminMessagesDataTable GetAdminMessagesByLcId(string instanceUrl, decimal lcId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.MSPro_GetAdminMessagesByLcId(instanceUrl, lcId);
            return WSHelper.DataDeserialize<AdminMessagesDataTable>(data);
        }
    }
}
