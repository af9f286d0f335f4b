/*
 * Saves one column's Personnal grid layout entry for a project, with width and order both
 * nullable, by calling GridLayoutsTableAdapter.InstertPersonnalGridLayout; nothing is returned,
 * and the adapter is disposed after the call.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class InsertPersonnalGridLayoutOperation : Operation
    {
        public InsertPersonnalGridLayoutOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath) { }

        public void Execute(Guid projectId, string columnName, int? width, int? order)
        {

            using (var adpt = new GridLayoutsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                adpt.InstertPersonnalGridLayout(projectId, columnName, width, order);
            }
        }
    }
}
