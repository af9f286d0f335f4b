/*
 * Fetches a project's Personnal grid layout for a grid name and lcid through
 * GridLayoutsTableAdapter.GetPersonnalGridLayout; unlike GetGridLayoutsOperation, lcid is required
 * here rather than nullable.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetPersonnalGridLayoutOperation : Operation
    {
        public GetPersonnalGridLayoutOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public GridLayoutsDataTable Execute(Guid projId, int lcid, string gridName)
        {
            using (var adpt = new GridLayoutsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return adpt.GetPersonnalGridLayout(projId, lcid, gridName);
            }
        }
    }
}
