/*
 * Loads the REF_AvailabilitySchemas reference table through a table adapter built from the
 * instance URL and config path held by the Operation base class.
 */
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Resources
{
    internal class GetRefAvailabilitySchemasDataTableOperation: Operation
    {
        public GetRefAvailabilitySchemasDataTableOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        { }

        public REF_AvailabilitySchemasDataTable Execute()
        {
            // Each call creates a new adapter, and the filled table goes straight back to the
            // caller.
            var refAvailabilitySchemasTableAdapter = new REF_AvailabilitySchemasTableAdapter(InstanceUrl, EpmConfigPath);
            REF_AvailabilitySchemasDataTable avsDataTable = refAvailabilitySchemasTableAdapter.GetREF_AvailabilitySchemas();
            return avsDataTable;
        }
    }
}
