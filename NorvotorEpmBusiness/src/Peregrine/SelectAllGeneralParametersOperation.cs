/*
 * Reads the general parameters table with GeneralParametersTableAdapter.SelectAll. It takes no
 * arguments beyond the connection details held by the base Operation, and the adapter is disposed
 * after the read.
 */
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class SelectAllGeneralParametersOperation : Operation
    {
        public SelectAllGeneralParametersOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public GeneralParametersDataTable Execute()
        {
            using (var adpt = new GeneralParametersTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return adpt.SelectAll();
            }
        }
    }
}
