/*
 * Loads a project's ObjectsInProject rows selected by a filter expression from the caller, passing
 * the expression and the project Guid unchanged to ObjectsInProjectTableAdapter.LoadDynamic; the
 * adapter is disposed once the table is returned.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class LoadServiceCenterObjectsOperation : Operation
    {
        public LoadServiceCenterObjectsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }


        public ObjectsInProjectDataTable Execute(string filterExpression, Guid projectId)
        {
            using (var tableAdapter = new ObjectsInProjectTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return tableAdapter.LoadDynamic(filterExpression, projectId);
            }
        }
    }
}
