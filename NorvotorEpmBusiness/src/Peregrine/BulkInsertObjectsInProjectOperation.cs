/*
 * Writes a whole table of project-object rows to storage in one adapter call, and disposes the
 * adapter once the insert finishes.
 */
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class BulkInsertObjectsInProjectOperation : Operation
    {
        public BulkInsertObjectsInProjectOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public void Execute(ObjectsInProjectDataTable objects)
        {
            // An empty table returns here, so no adapter is ever created for it.
            if(objects.Count < 1) { return; }
            using (var tableAdapter = new ObjectsInProjectTableAdapter(InstanceUrl, EpmConfigPath))
            {
                tableAdapter.InsertObjects(objects);
            }
        }
    }
}
