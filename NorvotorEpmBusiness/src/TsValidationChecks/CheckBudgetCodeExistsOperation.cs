/*
 * Flags each budget-code row whose code does not exist, is not valid, or is not on the lowest
 * level. It returns one weighted message per bad row and narrows the caller's table to the rows
 * that passed. The weight comes from the "Check Budget Code exists" rule. A weight of zero or less
 * turns the check off, leaves the table untouched and returns an empty list. Because the table is
 * passed by ref, the caller gets back only the remaining rows.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    class CheckBudgetCodeExistsOperation : ValidationChecksOperation
    {
        public CheckBudgetCodeExistsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }
        /// <summary>Checks
        /// ACT_BUDGETCODE empty OR
        /// ACT_BUDGETCODE exists in SA & BUDGETCODE row is valid & budget code is on lowest level
        /// </summary>
        /// <param name="rulesInfo"></param>
        /// <param name="lcId"></param>
        /// <param name="sourceOfAssignments"></param>
        /// <param name="bcInfoTable"></param>
        /// <returns></returns>
        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId,
            SourceOfAssignments sourceOfAssignments, ref IEnumerable<BudgetCodeInfoRow> bcInfoTable)
        {
            var messages = new List<Message>();

            decimal bwinValue = GetBWinValue(rulesInfo, "Check Budget Code exists");
            if (bwinValue > 0m)
            {
                // A row is bad when any one condition fails: for example, BC_exists 1 and
                // BC_Isvalid true with BC_Lowestlevel 0 still lands here. ToList materialises the
                // bad rows so the message loop and Except use the same set.
                var bcIncorrectInfoTable =
                    bcInfoTable.Where(
                        bc =>
                            !((bc.BC_exists != 0 && bc.BC_Isvalid) && // Check if valid
                              bc.BC_Lowestlevel != 0) // Check if lowest level
                        ).ToList();

                // Except is lazy and yields distinct rows, so identical good rows collapse into
                // one.
                bcInfoTable = bcInfoTable.Except(bcIncorrectInfoTable); // Remove all bad entries from the OK entries table

                foreach (var bcIncorrectInfo in bcIncorrectInfoTable)
                {
                    string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(
                        ErrorMessageArea.TsCheckedInAssignments, PwaValidationMessage.TsValidationBudgetCodeNotInSa,
                        lcId, sourceOfAssignments,
                        bcIncorrectInfo.BudgetCode, FormatTaskName(sourceOfAssignments, bcIncorrectInfo.Task_ID, bcIncorrectInfo.Task_Name));
                    EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.CheckBudgetCodeExistsOperation:Adding message:{0}", message);
                    var v = new Message(bcIncorrectInfo.ASSN_UID, bwinValue, message);
                    messages.Add(v);
                }
            }
            return messages;
        }
    }
}
