/*
 * Saves a budget code table through the table adapter in batches of 2000 rows, logging any failure
 * as critical and rethrowing it.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.BudgetCode
{
    internal class SaveBudgetCodesOperation : Operation
    {
        public SaveBudgetCodesOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public void Execute(Context.Context context, BudgetCodeDataTable dataTable)
        {
            var adapter = new BudgetCodeTableAdapter(InstanceUrl, EpmConfigPath);

            try
            {
                int chunkSize = 2000;

                // Example: 4500 rows give 2 full chunks, and the remainder of 500 adds a third.
                int chunks = (int)(Math.Floor((decimal)(dataTable.Rows.Count / chunkSize)));
                chunks = (dataTable.Rows.Count % chunkSize) == 0 ? chunks : chunks + 1;

                BudgetCodeRow[] barray;

                for (int i = 0; i < chunks; i++)
                {
                    // Rows are taken by position from the table's row collection, so rows marked
                    // deleted are included and reach the adapter too.
                    barray = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(dataTable, i * chunkSize), chunkSize));
                    adapter.Update(barray);
                }
            }
            catch (Exception ex)
            {
                context.Logger.Write(ELoggingLevel.Critical, "Save BudgetCodes failed:\r\n{0}", new object[] { ex.Message });
                throw ex;
            }
        }
    }
}
