/*
 * Deletes a parameter only when no configuration still refers to it: it first searches the
 * configurations for the parameter, throws a BusinessException if any row comes back, and
 * otherwise removes the parameter through a second adapter.
 */
namespace Norvotor.Epm.Business.General
{
    using Nirvana.Core.Business;
    using Norvotor.Epm.Data.General.GeneralTableAdapters;
    using Norvotor.Epm.Entities.General;

    internal class DeleteParameterOperation : Epm.Business.Operation
    {
        public DeleteParameterOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(decimal parameterID)
        {
            // The search below is given -1 as its module ID, together with the parameter ID.
            const int moduleID = -1;

            using (ConfigurationListTableAdapter configurationListTableAdapter = new ConfigurationListTableAdapter(InstanceUrl, EpmConfigPath))
            {
                ConfigurationListDataTable configurationListDataTable = new ConfigurationListDataTable();
                configurationListDataTable = configurationListTableAdapter.GetConfigurationBySearchCriteria(moduleID, parameterID);

                // Any matching row stops the delete before the parameter adapter is ever opened.
                if (configurationListDataTable.Rows.Count > 0)
                {
                    throw new BusinessException("Parameter still configured");
                }
            }

            using (ParametersTableAdapter parameterTableAdapter = new ParametersTableAdapter(InstanceUrl, EpmConfigPath))
            {

                parameterTableAdapter.DeleteParameter(parameterID);
            }
        }
    }
}
