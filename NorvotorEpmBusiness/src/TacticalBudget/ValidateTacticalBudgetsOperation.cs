/*
 * Filters a tactical budgets table in place against reference data and returns that same table. It
 * loads every OBS name and every budget code name, then makes three backward passes: the first
 * removes rows whose OBS name is unknown, the second rows whose budget code is unknown, and the
 * third rows whose budget code or OBS name is empty. Each rejection logs a warning; if the delete
 * fails, an error is logged and the row stays. Later passes skip rows that are already Deleted or
 * Detached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;

namespace Norvotor.Epm.Business.TacticalBudget 
{
    internal class ValidateTacticalBudgetsOperation : Operation
    {
        public ValidateTacticalBudgetsOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }

        public TacticalBudgetsDataTable Execute(Context.Context context, TacticalBudgetsDataTable dataTable)
        {
            List<string> obsList = CreateObsList();
            List<string> budgetCodeList = CreateBudgetCodeList();

            // Going backwards keeps the indexes valid, because deleting a newly added row removes
            // it from the table. For example, with rows 0 to 2, removing row 2 leaves rows 0 and 1
            // where they were.
            for (int i = dataTable.Count - 1; i >= 0; i--)
            {
                if (IsRowValid(dataTable[i]))
                {
                    // The match is exact, case-sensitive string equality. DefaultIfEmpty(null)
                    // followed by FirstOrDefault gives null when no name matches, and null marks
                    // the OBS as unknown.
                    string obs = (from d in obsList where d == dataTable[i].OBSName select d).DefaultIfEmpty(null).FirstOrDefault();
                    if (obs == null)
                    {
                        context.Logger.Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel.Warning, "Error: Budget Code '{0}' is assigned to an unknown OBS: '{1}'. Insert of this tactical budget is aborted.", dataTable[i].BudgetCodeName, dataTable[i].OBSName);
                        try { dataTable[i].Delete(); }
                        catch { context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "Can not delete invalid BudgetCode '{0}' OBS '{1}'", dataTable[i].BudgetCodeName, dataTable[i].OBSName); }
                    }
                }
            }


            for (int i = dataTable.Count - 1; i >= 0; i--)
            {
                if (IsRowValid(dataTable[i]))
                {
                    // The same lookup is done on budget code names. For example, a code of B1
                    // checked against a list of A1 and B2 finds nothing, returns null, and the row
                    // is deleted.
                    string budgetCode = (from d in budgetCodeList where d == dataTable[i].BudgetCodeName select d).DefaultIfEmpty(null).FirstOrDefault();
                    if (budgetCode == null)
                    {
                        context.Logger.Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel.Warning, "Budget Code '{0}' not known in EPM Custom tables. Insert tactical budget aborted", dataTable[i].BudgetCodeName, dataTable[i].OBSName);
                        try { dataTable[i].Delete(); }
                        catch { context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "Can not delete invalid BudgetCode '{0}' OBS '{1}'", dataTable[i].BudgetCodeName, dataTable[i].OBSName); }
                    }
                }
            }
            // This pass catches empty names in rows that the lookups kept. An empty budget code
            // gets through the second pass only if the list holds an empty string, which
            // CreateBudgetCodeList produces from a null column value.
            for (int i = dataTable.Count - 1; i >= 0; i--)
            {
                if (IsRowValid(dataTable[i]))
                {
                    if (string.IsNullOrEmpty(dataTable[i].BudgetCodeName))
                    {
                        context.Logger.Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel.Warning, "BudgetCode can not be empty for OBS {0}, insert aborted", dataTable[i].OBSName);
                        try { dataTable[i].Delete(); }
                        catch { context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "Can not delete invalid BudgetCode '{0}' OBS '{1}'", dataTable[i].BudgetCodeName, dataTable[i].OBSName); }
                    }
                    if (string.IsNullOrEmpty(dataTable[i].OBSName))
                    {
                        context.Logger.Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel.Warning, "OBS can not be empty for BudgetCode {0}, insert aborted", dataTable[i].BudgetCodeName);
                        try { dataTable[i].Delete(); }
                        catch { context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "Can not delete invalid BudgetCode '{0}' OBS '{1}'", dataTable[i].BudgetCodeName, dataTable[i].OBSName); }
                    }
                }
            }
            // The returned table is the input instance itself. Rejected rows that were added are
            // gone from it, and rejected rows that were loaded unchanged remain in it with state
            // Deleted.
            return dataTable;
        }

        #region Private methods
        /// <summary>
        /// Reads the column through the untyped indexer and ToString, so a null value becomes an
        /// empty string instead of throwing.
        /// </summary>
        private List<string> CreateBudgetCodeList()
        {
            var adapter = new BudgetCodeTableAdapter(InstanceUrl, EpmConfigPath);
            BudgetCodeDataTable budgetCodeDataTable = adapter.GetBudgetCodes();
            List<string> budgetCodeList = new List<string>();
            var columnName = budgetCodeDataTable.BudgetCodeNameColumn.ColumnName;
            for (int i = 0; i < budgetCodeDataTable.Rows.Count; i++)
            {
                budgetCodeList.Add(budgetCodeDataTable[i][columnName].ToString());
            }
            budgetCodeList.Sort();
            return budgetCodeList;
        }

        /// <summary>
        /// Reads OBSName through the typed property for each row of the OBS table.
        /// </summary>
        private List<string> CreateObsList()
        {
            ObsTableAdapter adapter = new ObsTableAdapter(InstanceUrl,EpmConfigPath);
            ObsDataTable obsDataTable = adapter.GetObs();
            List<string> obsList = obsDataTable.Select(data => data.OBSName).ToList();
            obsList.Sort();
            return obsList;
        }

        /// <summary>
        /// Rows in state Deleted throw when their current values are read, so every pass uses this
        /// check before it touches a row's fields.
        /// </summary>
        private bool IsRowValid(TacticalBudgetsRow row)
        {
            return !(row.RowState == System.Data.DataRowState.Deleted || row.RowState == System.Data.DataRowState.Detached);
        }

        #endregion
    }
}
