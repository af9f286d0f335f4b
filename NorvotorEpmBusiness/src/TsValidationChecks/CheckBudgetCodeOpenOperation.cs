/*
 * Reports each budget-code row whose status is "Closed" in any letter case and whose valid flag is
 * set and true. Each such row gets one translated message naming the budget code and the formatted
 * task name, and the input sequence is only read, never changed.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckBudgetCodeOpenOperation : ValidationChecksOperation
    {
        public CheckBudgetCodeOpenOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public List<Message> Execute(IEnumerable<RulesInfoRow> rulseInfo, int lcId, SourceOfAssignments sourceOfAssignments,
                                     IEnumerable<BudgetCodeInfoRow> bcInfoTable)
        {
            var messages = new List<Message>();

            decimal bwin = GetBWinValue(rulseInfo, "Check Budget Code open");
            if (bwin > decimal.Zero)
            {
                // The query is lazy and is enumerated once by the loop. A row with a null valid
                // flag is skipped before BC_Isvalid is read, and a valid flag of false also
                // excludes the row.
                IEnumerable<BudgetCodeInfoRow> budgetCodesClosed =
                    from bc in bcInfoTable
                    where bc.BC_status.Equals("Closed", System.StringComparison.OrdinalIgnoreCase) &&
                          !bc.IsBC_IsvalidNull() && bc.BC_Isvalid
                    select bc;

                foreach (BudgetCodeInfoRow rowClosed in budgetCodesClosed)
                {
                    string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.Budget, PwaValidationMessage.E_RESOURCE_HAVE_ASSIGNMENT_WITH_BUDGET_CODE_CLOSED, lcId,
                        sourceOfAssignments,
                        rowClosed.BudgetCode, FormatTaskName(sourceOfAssignments, rowClosed.Task_ID, rowClosed.Task_Name));
                    // The message is keyed by the row's assignment UID and carries the rule
                    // weight.
                    var messageClosed = new Message(rowClosed.ASSN_UID, bwin, message);
                    messages.Add(messageClosed);
                }
            }

            return messages;
        }
    }
}
