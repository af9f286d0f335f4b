/*
 * Writes a tactical budgets table back through the adapter, one row per Update call, so each row's
 * pending insert, update or delete goes out on its own. Any exception is logged with its message
 * and rethrown to the caller.
 */
using System;
using System.Linq;
using Microsoft.Office.Project.Server.Library;
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;

namespace Norvotor.Epm.Business.TacticalBudget 
{
    internal class SaveTacticalBudgetsOperation : Operation
    {
        private Norvotor.Epm.Context.Context _context;
	
		public SaveTacticalBudgetsOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath) { }

        public void Execute(Context.Context context, TacticalBudgetsDataTable existingDataTable)
        {
            _context = context;
            var adapter = new TacticalBudgetsTableAdapter(InstanceUrl, EpmConfigPath);
            
            try
            {
                const int numberOfRows = 1;
                
                // With a batch size of one, the count equals the row count. For example, 5 rows
                // give 5 / 1 = 5 with remainder 0, so there are 5 calls. The remainder branch adds
                // a final partial batch only when the batch size does not divide the row count.
                int counter = (int)Decimal.Floor(existingDataTable.Rows.Count / numberOfRows);
                counter = existingDataTable.Rows.Count % numberOfRows == 0 ? counter : counter + 1;
                for (int i = 0; i < counter; i++)
                {
                    // Enumerating the typed table includes rows marked Deleted, as Rows.Count
                    // does, so pending deletions are sent too. If a row fails, the rows already
                    // sent are undone only by an enclosing transaction.
                    TacticalBudgetsRow[] rowsArray = existingDataTable.Skip(i * numberOfRows).Take(numberOfRows).ToArray();
                    adapter.Update(rowsArray);
                }
            }
            catch (Exception e)
            {
                context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "Save Tacictical Budgets failed:\r\n{0}", e.Message);
                throw e;
            }
        }
    }
}
