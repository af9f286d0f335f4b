/*
 * Fetches a module's configuration rows from the web service by module name and turns the reply
 * into a ConfigurationDataTable.
 */
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class GeneralFacade : WSFacadeBase
    {
        public static ConfigurationDataTable GetConfigurationByModule(string instanceUrl, string moduleName)
        {
            var wschool = EpmApplication.FacadeBase;
            var result = wschool.Client.General_GetConfigurationByModule(instanceUrl, moduleName);

            return WSHelper.DataDeserialize<ConfigurationDataTable>(result);
        }
    }
}
