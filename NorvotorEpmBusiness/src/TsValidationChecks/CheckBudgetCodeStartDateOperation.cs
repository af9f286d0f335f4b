/*
 * Flags assignments whose first booked day in the timesheet falls before their budget code's
 * registration start. For assignments with positive total hours, it takes the timesheet start plus
 * the index of the first positive daily entry as the first booked date. It joins these to the
 * budget-code rows by assignment UID and reports one message per valid row whose start date is
 * later than that first date.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckBudgetCodeStartDateOperation : ValidationChecksOperation
    {
        public CheckBudgetCodeStartDateOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet,
                                     IEnumerable<BudgetCodeInfoRow> bcInfoTable)
        {
            var messages = new List<Message>();

            decimal bwin = GetBWinValue(rulesInfo, "Check Budget Code Start Date");
            if (bwin > decimal.Zero)
            {
                // Only assignments with a positive hour total take part. Such an assignment always
                // has at least one positive entry, so the helper's fallback of 0 is not reached
                // from here.
                var assns = from a in timesheet.Assignments
                            where a.Actuals.Sum(aw => aw.WorkInHours) > decimal.Zero
                            select new
                                {
                                    a.AssignmentId,
                                    FirstRegistration = timesheet.StartDateTime.AddDays(GetDayOfWeekFirstTimeRegistration(a.Actuals))
                                };

                // The comparison is strict, so booking on the start date itself passes. A budget
                // row with a null start, or with a null or false valid flag, never matches.
                IEnumerable<BudgetCodeInfoRow> budgetCodesValidStart =
                    from assn in assns
                    from bi in bcInfoTable
                    where assn.AssignmentId == bi.ASSN_UID
                          && !bi.IsBC_startTimeRegistrationPeriodNull()
                          && assn.FirstRegistration < bi.BC_startTimeRegistrationPeriod
                          && !bi.IsBC_IsvalidNull() && bi.BC_Isvalid
                    select bi;

                foreach (BudgetCodeInfoRow row in budgetCodesValidStart)
                {

                    string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.Budget, PwaValidationMessage.E_BUDGET_CODE_BEFORE_START_DATE, lcId,
                        sourceOfAssignments,
                        FormatTaskName(sourceOfAssignments, row.Task_ID, row.Task_Name), row.IsBC_startTimeRegistrationPeriodNull() ? "" : row.BC_startTimeRegistrationPeriod.ToString("dd/MM/yyyy"));
                    var messageRow = new Message(row.ASSN_UID, bwin, message);
                    messages.Add(messageRow);
                }
            }

            return messages;
        }

        /// <summary>
        /// Returns the index of the first entry with positive hours, which is used as a day offset.
        /// For example, entries 0, 0, 3 give 2, so the first booking is the timesheet start plus
        /// two days. Returns 0 when no entry is positive or the array is empty.
        /// </summary>
        private static int GetDayOfWeekFirstTimeRegistration(ActualWork[] registrations)
        {
            for (int i = 0; i < registrations.Length; i++)
            {
                if (registrations[i].WorkInHours > decimal.Zero)
                    return i;
            }
            return 0;
        }
    }
}
