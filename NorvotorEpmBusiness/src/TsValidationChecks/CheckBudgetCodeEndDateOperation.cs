/*
 * Flags timesheet assignments whose last day with registered hours falls after the end of their
 * budget code's time-registration period. Each match produces one translated message. The message
 * carries the assignment id and the rule's bwin value.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    /// <summary>
    /// BC End Date checker
    /// </summary>
    class CheckBudgetCodeEndDateOperation: ValidationChecksOperation
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="instanceUrl"></param>
        /// <param name="epmConfigPath"></param>
        public CheckBudgetCodeEndDateOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet, IEnumerable<BudgetCodeInfoRow> bcInfoTable)        {
            var messages = new List<Message>();

            var bwinEndRegPeriod = GetBWinValue(rulesInfo, "Check Budget Code End Date");
            // A bwin value of zero or less turns the check off, so an empty list is returned.
            if (bwinEndRegPeriod > 0)
            {
                //compare with end registration period
                var assignmentsFilled = timesheet.Assignments.Where(a => a.Actuals.Sum(aw => aw.WorkInHours) > 0).Select(a => new { AssignmentId = a.AssignmentId, LastRegistration = timesheet.StartDateTime.AddDays(GetDayOfWeekLastTimeRegistration(a.Actuals)) });
                // Assignments whose hours sum to zero are skipped. The day offset is the index of
                // the last actual with hours. For example, hours at indexes 0 and 3 of a week give
                // StartDateTime plus 3 days. If the budget code period ended the day before that,
                // the pair conflicts. Rows with a null end date, a null validity flag or a false
                // validity flag never match.
                var conflicts = from assn in assignmentsFilled
                                from bi in bcInfoTable
                                where
                                assn.AssignmentId == bi.ASSN_UID &&
                                !bi.IsBC_endTimeRegistrationPeriodNull() &&
                                assn.LastRegistration > bi.BC_endTimeRegistrationPeriod &&
                                (!bi.IsBC_IsvalidNull() && bi.BC_Isvalid)
                                select bi;
                
                // One message is produced per matching pair of assignment and budget code row. If
                // bcInfoTable holds two matching rows for the same ASSN_UID, two messages are
                // emitted.
                foreach (var conflictItem in conflicts)
                {
                    // The end date appears in the text as dd/MM/yyyy.
                    var messageText = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.System,
                        PwaValidationMessage.SummaryValidationErrorMessageBudgetCodeEndDateNotValid, lcId, sourceOfAssignments,
                        FormatTaskName(sourceOfAssignments,conflictItem.Task_ID, conflictItem.Task_Name), conflictItem.BC_endTimeRegistrationPeriod.ToString("dd/MM/yyyy"));

                    var message = new Message(conflictItem.ASSN_UID, bwinEndRegPeriod, messageText);
                    messages.Add(message);
                }
            }
            return messages;
        }

        /// <summary>
        /// Walks the actuals backwards and returns the index of the last entry with hours above
        /// zero. That index is used as a day offset from the timesheet start. If no entry is
        /// positive, it returns the last index, which is -1 for an empty array.
        /// </summary>
        private static int GetDayOfWeekLastTimeRegistration(ActualWork[] registrations)
        {
            for (int i = registrations.Length - 1; i >= 0; i--)
            {
                if (registrations[i].WorkInHours > 0)
                    return i;
            }

            return registrations.Length - 1;
        }

    }
}
