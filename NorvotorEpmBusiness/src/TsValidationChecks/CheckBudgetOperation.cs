/*
 * Runs the budget checks for a timesheet as one chain. When at least one of the three gating rules
 * is on, it loads the budget-code rows for the given assignment table and resource, traces them,
 * and passes the same sequence through six sub-checks in a fixed order while gathering their
 * messages. The empty and exists checks take the sequence by ref and may replace it, so the checks
 * after them work on what is left. The caller receives that final sequence through the out
 * parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckBudgetOperation : ValidationChecksOperation
    {
        public CheckBudgetOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }
        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments,
                                     TimeSheet timesheet,
                                     AssignmentTableDataTable assnUidTable,
                                     TacticalBudgetAndTacticalFileTypeObsDataTable tacticalInfo, out IEnumerable<BudgetCodeInfoRow> budgetCodes)
        {
            var messages = new List<Message>();
            // Stays null when none of the gating rules is on, so callers must handle a null
            // sequence.
            budgetCodes = null;

            bool validIfComplete = DoCheck(rulesInfo, "Check Budget");
            bool validIfEmpty = DoCheck(rulesInfo, "Check Budget Code empty");
            bool validIfExists = DoCheck(rulesInfo, "Check Budget Code exists");
            // Only these three rules open the chain. Each sub-check then reads its own rule weight
            // and does nothing if that weight is not positive.
            if (validIfComplete || validIfEmpty || validIfExists)
            {
                using (var adapterBudgetCode = new BudgetCodeInfoTableAdapter(InstanceUrl, EpmConfigPath))
                {

                    // Select(b => b) exposes the rows as an IEnumerable, which the Except inside
                    // the empty check and the later queries build on lazily.
                    budgetCodes = adapterBudgetCode.GetByAssignmentUidTable(assnUidTable, timesheet.ResourceId).Select(b => b);
                    EpmTracing.TraceMessage(GetType().FullName);
                    EpmTracing.TraceDataRows(budgetCodes.Cast<System.Data.DataRow>());

                    var budgetCheckBudgetCodeEmptyOperation = new CheckBudgetCodeEmptyOperation(InstanceUrl, EpmConfigPath);
                    // This check must stay first: rows without a code are removed here, so the
                    // later checks do not report them again.
                    messages.AddRange(budgetCheckBudgetCodeEmptyOperation.Execute(rulesInfo, lcId, sourceOfAssignments, ref budgetCodes));

                    var budgetCheckBudgetCodeExistsOperation = new CheckBudgetCodeExistsOperation(InstanceUrl, EpmConfigPath);
                    messages.AddRange(budgetCheckBudgetCodeExistsOperation.Execute(rulesInfo, lcId, sourceOfAssignments, ref budgetCodes));

                    var budgetCheckBudgetCodeOpenOperation = new CheckBudgetCodeOpenOperation(InstanceUrl, EpmConfigPath);
                    messages.AddRange(budgetCheckBudgetCodeOpenOperation.Execute(rulesInfo, lcId, sourceOfAssignments, budgetCodes));

                    var budgetCheckBudgetCodeStartDateOperation = new CheckBudgetCodeStartDateOperation(InstanceUrl, EpmConfigPath);
                    messages.AddRange(budgetCheckBudgetCodeStartDateOperation.Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, budgetCodes));

                    var budgetCheckBudgetCodeEndDateOperation = new CheckBudgetCodeEndDateOperation(InstanceUrl, EpmConfigPath);
                    messages.AddRange(budgetCheckBudgetCodeEndDateOperation.Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, budgetCodes));

                    var budgetCheckBudgetCodeRemaingWorkOperation = new CheckBudgetRemaingWorkOperation(InstanceUrl, EpmConfigPath);
                    messages.AddRange(budgetCheckBudgetCodeRemaingWorkOperation.Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, budgetCodes, tacticalInfo));
                }
            }
            return messages;
        }
        /// <summary>
        /// Deletes each assignment row whose UID appears in the budget-code rows, skipping UIDs
        /// that are not in the table. AcceptChanges then makes the deleted rows leave the table,
        /// and a null sequence changes nothing.
        /// </summary>
        private static void RemoveAssignmentWithBudgetCodes(AssignmentTableDataTable assnUidTable, IEnumerable<BudgetCodeInfoRow> budgetCodes)
        {
            if (budgetCodes != null)
            {
                foreach (BudgetCodeInfoRow row in budgetCodes)
                {
                    AssignmentTableRow assn = assnUidTable.FindByASSN_UID(row.ASSN_UID);

                    if (assn != null)
                        assn.Delete();
                }
                assnUidTable.AcceptChanges();
            }
        }
    }
}
