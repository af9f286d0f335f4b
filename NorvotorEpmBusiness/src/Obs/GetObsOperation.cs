/*
 * Reads the Obs table through an ObsTableAdapter built from the InstanceUrl and EpmConfigPath held
 * by the base Operation, and returns it unchanged.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;

namespace Norvotor.Epm.Business.Obs
{
    internal class GetObsOperation : Operation
    {

        public GetObsOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath)
        {
        }

        public Entities.MisNORVOTOR.ObsDataTable Execute()
        {
            var tableAdapter = new ObsTableAdapter(InstanceUrl, EpmConfigPath);
            return tableAdapter.GetObs();
        }
    }
}
