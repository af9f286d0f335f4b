/*
 * Fetches the Obs entries that Project Server reports as in use, by calling
 * ProjectServerObsTableAdapter.GetObsInUseFromProjectServer with an adapter built from the base
 * Operation's InstanceUrl and EpmConfigPath.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;

namespace Norvotor.Epm.Business.Obs
{
    internal class GetProjectServerObsInUseOperation : Operation
    {
        public GetProjectServerObsInUseOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public Entities.MisNORVOTOR.ProjectServerObsDataTable Execute()
        {
            var tableAdapter = new ProjectServerObsTableAdapter(InstanceUrl, EpmConfigPath);
            return tableAdapter.GetObsInUseFromProjectServer();
        }
    }
}
