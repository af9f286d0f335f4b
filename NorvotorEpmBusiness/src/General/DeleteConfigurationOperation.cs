/*
 * Deletes the configuration entry for one module and parameter pair through a table adapter opened
 * with the instance URL and config path held by the base operation.
 */
namespace Norvotor.Epm.Business.General
{
    using Norvotor.Epm.Data.General.GeneralTableAdapters;

    internal class DeleteConfigurationOperation : Operation
    {
        public DeleteConfigurationOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(decimal moduleID, decimal parameterID)
        {
            using (ConfigurationTableAdapter configurationTableAdapter = new ConfigurationTableAdapter(InstanceUrl, EpmConfigPath))
            {

                configurationTableAdapter.DeleteConfiguration(moduleID, parameterID);
            }
        }
    }
}
