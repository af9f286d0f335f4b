/*
 * Stores a new filter for a project through FilterListTableAdapter.StoredProcedureInsert and
 * returns the integer the procedure writes to its ref output.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Peregrine;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class InsertFilterOperation : Operation
    {
        public InsertFilterOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath) { }

        public int Execute(Guid projId, FilterType filterType, string filterName, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            // The output starts at 4, so if the adapter leaves it untouched, 4 is what the method
            // returns.
            int pErrorCode = 4;
            decimal? result = pErrorCode;

            using (var adpt = new FilterListTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // userId is passed twice and fills two separate parameters of the procedure.
                adpt.StoredProcedureInsert(projId, (int)filterType, filterName, sqlString, gridString, userId, userId, lastUsage, ref result);
            }

            // Casting the decimal to int truncates toward zero, so 4.9 would become 4.
            return (int)result.Value;
        }
    }
}
