/*
 * Reads the ObjectsInProject rows for one project through
 * ObjectsInProjectTableAdapter.SelectByProjectId. The result is held in a local and returned
 * inside the using block, so the adapter is disposed only after the query has produced its table.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetObjectsOnProjectByProjectIdOperation : Operation
    {
        public GetObjectsOnProjectByProjectIdOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public ObjectsInProjectDataTable Execute(Guid projectId)
        {
            using (var adpt = new ObjectsInProjectTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result =
                  adpt.SelectByProjectId(projectId);
                return result;
            }
        }
    }
}
