/*
 * Updates an existing filter, found by filterId, by passing the SQL string, grid string, user id
 * and last-usage time to FilterListTableAdapter.StoredProcedureUpdate; nothing is returned.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class UpdateFilterOperation : Operation
    {
        public UpdateFilterOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath) { }

        public void Execute(int filterId, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            using (var adpt = new FilterListTableAdapter(InstanceUrl, EpmConfigPath))
            {
                adpt.StoredProcedureUpdate(filterId, sqlString, gridString, userId, lastUsage);
            }
        }
    }
}
