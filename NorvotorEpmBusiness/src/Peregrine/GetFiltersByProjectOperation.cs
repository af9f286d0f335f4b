/*
 * Returns the filter list for one project by calling FilterListTableAdapter.SelectByProjects with
 * the project Guid; the adapter is created for each call and disposed once the table is returned.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetFiltersByProjectOperation : Operation
    {
        public GetFiltersByProjectOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public FilterListDataTable Execute(Guid projId)
        {

            using (var adpt = new FilterListTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return adpt.SelectByProjects(projId);
            }

        }
    }
}
