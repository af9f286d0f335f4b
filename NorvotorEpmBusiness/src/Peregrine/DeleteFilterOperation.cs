/*
 * Deletes one filter from a project by passing the project id and the filter id to the filter
 * adapter's stored-procedure delete, then disposes the adapter.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class DeleteFilterOperation : Operation
    {
        public DeleteFilterOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public void Execute(Guid projectId, int filterId)
        {
            using (var tableAdapter = new FiltersInProjectTableAdapter(InstanceUrl, EpmConfigPath))
            {
                tableAdapter.StoredProcedureDelete(projectId, filterId);
            }
        }
    }
}
