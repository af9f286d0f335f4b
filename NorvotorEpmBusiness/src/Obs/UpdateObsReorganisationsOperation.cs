/*
 * Saves an Obs reorganisation table by passing it to OBSReorganisationsAdapter.Update, the same
 * adapter type that GetObsReorganisationsOperation reads with; nothing is returned to the caller.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;

namespace Norvotor.Epm.Business.Obs
{
    internal class UpdateObsReorganisationsOperation : Operation
    {
        public UpdateObsReorganisationsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(Entities.MisNORVOTOR.OBSReorganisationsDataTable dataTable)
        {
            var tableAdapter = new OBSReorganisationsAdapter(InstanceUrl, EpmConfigPath);
            tableAdapter.Update(dataTable);
        }
    }
}
