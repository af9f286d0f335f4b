/*
 * Compares booked hours with the remaining work per budget code and OBS. Assignments are joined by
 * assignment UID to tactical rows and to budget-code rows that have a code, an exists value other
 * than 0 and a CheckBudget of exactly "Y". Hours are summed per group, and any group whose hours
 * exceed its remaining work gets one message that carries no assignment UID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckBudgetRemaingWorkOperation : ValidationChecksOperation
    {
        public CheckBudgetRemaingWorkOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet,
                                     IEnumerable<BudgetCodeInfoRow> bcInfoTable,
                                     IEnumerable<TacticalBudgetAndTacticalFileTypeObsRow> tacticalInfoTable)
        {
            var messages = new List<Message>();

            decimal bwin = GetBWinValue(rulesInfo, "Check Budget");
            if (bwin > decimal.Zero)
            {
                // The joins form a cross product filtered by UID, so an assignment matched by
                // several budget or tactical rows adds its hours once per match.
                var assnsTacticalValid = from a in timesheet.Assignments
                                         from bi in bcInfoTable
                                         from ti in tacticalInfoTable
                                         where 
                                         a.AssignmentId == bi.ASSN_UID
                                         && !bi.IsBudgetCodeNull()
                                         && bi.BC_exists != 0
                                         && bi.CheckBudget.Equals("Y", StringComparison.Ordinal)
                                         && a.AssignmentId == ti.ASSN_UID
                                         select new {a, ti, TotalWork = a.Actuals.Sum(b => b.WorkInHours)};


                // Groups by the tactical row's budget code and OBS name, taking RemainingWork from
                // the first row of each group.
                var valids = from assn in assnsTacticalValid
                             group assn by new { assn.ti.BudgetCode, Obs = assn.ti.OBSname } into combis
                             select new 
                                 {
                                     Bc = combis.Key.BudgetCode,
                                     combis.Key.Obs,
                                     TotalWork = combis.Sum(a => a.TotalWork),
                                     RemainingWork = (from a in combis select a.ti.RemainingWork).First()
                                 };


                foreach (var v in valids)
                {
                    // Example: remaining work of 10 and grouped hours of 6 + 7 = 13 give -3, so a
                    // message reports an excess of 3. Equal values produce no message.
                    decimal complience = v.RemainingWork - v.TotalWork;
                    if (complience < decimal.Zero)
                    {
                        string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.Budget, PwaValidationMessage.E_RESOURCE_HOURS_MORE_REMAINING_WORK, lcId,
                            sourceOfAssignments,
                            v.Obs, v.Bc, Math.Abs(complience));
                        var messageRow = new Message(bwin, message);
                        messages.Add(messageRow);
                    }
                }
            }
            return messages;
        }
    }
}
