/*
 * Fetches the configuration rows for one module ID and parameter ID pair through a
 * ConfigurationTableAdapter. The adapter is built from the instance URL and config path held by
 * the base Operation. SaveConfigurationOperation runs the same adapter query to reject duplicate
 * pairs.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class GetConfigurationByModuleIDAndParameterIDOperation : Operation
    {
        public GetConfigurationByModuleIDAndParameterIDOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }
        public ConfigurationDataTable Execute(decimal moduleID, decimal parameterID)
        {
            using (var adapter = new ConfigurationTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result = new ConfigurationDataTable();
                // The adapter's query supplies the returned table, which replaces the empty one
                // created above.
                result = adapter.GetConfigurationByModuleIDAndParameterID(moduleID, parameterID);
                return result;
            }
        }
    }
}
