/*
 * Reads the configuration list rows that match a module ID and parameter ID. It goes through a
 * ConfigurationListTableAdapter and serves GeneralFacade.GetConfigurationListBySearchCriteria.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class GetConfigurationListBySearchCriteriaOperation : Operation
    {
        public GetConfigurationListBySearchCriteriaOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {

        }
        public ConfigurationListDataTable Execute(decimal moduleId, decimal parameterId)
        {
            using (var adapter = new ConfigurationListTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result = new ConfigurationListDataTable();
                // The adapter's query does all the filtering on both IDs. Nothing here checks
                // them, so a zero or unknown ID is passed through unchanged.
                result = adapter.GetConfigurationBySearchCriteria(moduleId, parameterId);
                return result;
            }
        }
    }
}
