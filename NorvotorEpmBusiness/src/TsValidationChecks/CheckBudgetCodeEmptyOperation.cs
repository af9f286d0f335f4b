/*
 * Finds budget-code rows whose code is null or empty and reports one translated budget-area error
 * per such row against its assignment. It also removes those rows from the caller's sequence
 * through the ref parameter, so checks that run after it no longer see them. Nothing is reported
 * or removed unless the rule weight is positive.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckBudgetCodeEmptyOperation : ValidationChecksOperation
    {
        public CheckBudgetCodeEmptyOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments,
                                     ref IEnumerable<BudgetCodeInfoRow> bcInfoTable)
        {
            var messages = new List<Message>();

            decimal bwin = GetBWinValue(rulesInfo, "Check Budget Code empty");
            if (bwin > decimal.Zero)
            {
                // IsBudgetCodeNull is tested first so the BudgetCode property is read only when
                // the column has a value. ToList fixes the set once, and that same set is then
                // used both for Except and for the messages.
                List<BudgetCodeInfoRow> budgetCodesMissing =
                    (from bc in bcInfoTable where bc.IsBudgetCodeNull() || string.IsNullOrEmpty(bc.BudgetCode) select bc).
                        ToList();

                bcInfoTable = bcInfoTable.Except(budgetCodesMissing);
                foreach (BudgetCodeInfoRow row in budgetCodesMissing)
                {
                    string taskName = FormatTaskName(sourceOfAssignments, row.Task_ID, row.Task_Name);
                    string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.Budget, PwaValidationMessage.E_BUDGET_CODE_MISSING, lcId,
                        sourceOfAssignments,
                        string.Empty, taskName);
                    var messageRow = new Message(row.ASSN_UID, bwin, message);
                    messages.Add(messageRow);
                }
            }

            return messages;
        }
    }
}
