/*
 * Sends every change held in an objects data table to storage with one adapter Update call, then
 * disposes the adapter; each row's state decides how the adapter handles it.
 */
using DC_SmObjects;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class UpdateObjectsOperation : Operation
    {
        public UpdateObjectsOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public void Execute(ObjectsDataTable objects)
        {
            using (var tableAdapter = new ObjectsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                tableAdapter.Update(objects);
            }
        }
    }
}
