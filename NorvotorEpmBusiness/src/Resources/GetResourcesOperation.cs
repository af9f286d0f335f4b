/*
 * Fetches the Resources table through a ResourcesTableAdapter created from the instance URL and
 * config path held by the Operation base. The filled table goes back to the caller unchanged.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Resources
{
    internal class GetResourcesOperation: Operation
    {
        public GetResourcesOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        { }

        public ResourcesDataTable Execute()
        {
            var resourcesPsiEntitiesTableAdapter = new ResourcesTableAdapter(InstanceUrl, EpmConfigPath);
            ResourcesDataTable resDataTable = resourcesPsiEntitiesTableAdapter.GetResources();
            return resDataTable;
        }
    }
}
