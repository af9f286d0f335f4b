/*
 * Replaces the stored tactical budgets with the supplied rows. It runs the adapter's delete query,
 * loads the current table, marks each loaded row Deleted and appends a copy of each input row. It
 * then passes the table to TacticalBudgetFacade.SaveTacticalBudgets, which writes the pending
 * changes one row at a time.
 */
using System.Transactions;
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Business.AuthenticationAndAuthorization;

namespace Norvotor.Epm.Business.TacticalBudget 
{
    internal class ProcessTacticalBudgetsOperation : Operation
    {
        public ProcessTacticalBudgetsOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }

        public void Execute(Context.Context context, TacticalBudgetsDataTable inputDataTable)
        {
            var adapter = new TacticalBudgetsTableAdapter(InstanceUrl, EpmConfigPath);
            adapter.DeleteTacticalBudgets();

            var dataTable = adapter.GetTacticalBudgets();
            // Marking the loaded rows Deleted keeps them in the table as pending deletes, so the
            // later adapter update sends a delete for each one.
            for (int i = dataTable.Count - 1; i >= 0; i--)
                dataTable[i].Delete();

            for (int i = 0; i < inputDataTable.Count; i++)
            {
                TacticalBudgetsRow newRow = dataTable.NewTacticalBudgetsRow();
                // ItemArray copies values by position, so the input table must have the same
                // column order; an array longer than the column count throws.
                newRow.ItemArray = inputDataTable[i].ItemArray;
                dataTable.AddTacticalBudgetsRow(newRow);
            }

            TacticalBudgetFacade.SaveTacticalBudgets(context,dataTable);
        }
    }
}
