/*
 * Reads the REF_ResourceTypes reference table. It creates a table adapter from the base class's
 * instance URL and config path, then returns the filled table unchanged.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Resources
{
    internal class GetRefResourceTypesDataTableOperation: Operation
    {
        public GetRefResourceTypesDataTableOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        { }

        public REF_ResourceTypesDataTable Execute()
        {
            var refResourceTypesTableAdapter = new REF_ResourceTypesTableAdapter(InstanceUrl, EpmConfigPath);
            REF_ResourceTypesDataTable rtypDataTable = refResourceTypesTableAdapter.GetREF_ResourceTypes();
            return rtypDataTable;
        }
    }
}
