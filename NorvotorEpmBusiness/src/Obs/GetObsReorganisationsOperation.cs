/*
 * Fetches the Obs reorganisation table through OBSReorganisationsAdapter, using the connection
 * details the base Operation exposes; UpdateObsReorganisationsOperation writes back through the
 * same adapter type.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;

namespace Norvotor.Epm.Business.Obs
{
    internal class GetObsReorganisationsOperation : Operation
    {

        public GetObsReorganisationsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public Entities.MisNORVOTOR.OBSReorganisationsDataTable Execute()
        {
            
            var tableAdapter = new OBSReorganisationsAdapter(InstanceUrl, EpmConfigPath);
            return tableAdapter.GetOBSReorganisations();
        }
    }
}
