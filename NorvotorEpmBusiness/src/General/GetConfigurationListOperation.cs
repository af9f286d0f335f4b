/*
 * Loads the whole configuration list, with no filter, by calling GetData on a
 * ConfigurationListTableAdapter. GetConfigurationListBySearchCriteriaOperation is the filtered
 * counterpart over the same adapter type.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class GetConfigurationListOperation : Operation
    {
        public GetConfigurationListOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
 
        }
        public ConfigurationListDataTable Execute()
        {
            using (var adapter = new ConfigurationListTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result = new ConfigurationListDataTable();
                // GetData supplies the returned table, and the adapter is disposed only when the
                // using block exits.
                result = adapter.GetData();
                return result;
            }
        }
    }
}
