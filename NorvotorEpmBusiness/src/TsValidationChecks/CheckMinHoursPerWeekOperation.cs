/*
 * Reports a week whose total actual work is below a minimum, and sets the out flag success to
 * false when it does. Execute gates on the "Check Week min Time" rule and gets the minimum in one
 * of two ways. For an existing business user whose type is not Full, it uses their weekly working
 * time, capacity usage and per-day availability. For everyone else, it uses working time and
 * assignment percentage from the first resource settings row. DoValidate compares strictly, picks
 * the severity from the validation type and adds a translated message; success is false only when
 * that message is added.
 */
namespace Norvotor.Epm.Business.TsValidationChecks
{
    using System;
    using System.Collections.Generic;
    using Norvotor.Epm.Business.Resources2;
    using System.Linq;
    using Norvotor.Epm.Data.TsValidation;
    using Norvotor.Epm.BusinessEntities.TsValidationChecks;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Common.Utility;
    using Norvotor.Epm.Entities.TsValidationChecks;

    /// <summary>
    /// Check minimum hours per week.
    /// </summary>
    class CheckMinHoursPerWeekOperation : ValidationChecksOperation
    {
        public CheckMinHoursPerWeekOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {   
        }

        /// <summary>
        /// Do validate.
        /// </summary>
        /// <param name="messages">Messages.</param>
        /// <param name="rulesInfo">Validation rules.</param>
        /// <param name="totalActualWorkWeek">Total actual work.</param>
        /// <param name="minHoursPerWeek">Minimum hours per week.</param>
        /// <param name="lcId">Culture Language ID.</param>
        /// <param name="sourceOfAssignments">Source of assignments.</param>
        /// <param name="userDetailsTimesheetValidationType">userDetailsTimesheetValidationType</param> 
        /// <param name="success">Success.</param> 
        private void DoValidate(
            List<Message> messages, 
            IEnumerable<RulesInfoRow> rulesInfo, 
            decimal totalActualWorkWeek, 
            decimal minHoursPerWeek, 
            int lcId, 
            SourceOfAssignments sourceOfAssignments, 
            UserDetailsTimesheetValidationType userDetailsTimesheetValidationType,
            out bool success)
        {
            // Set before any test, so the out value is true whenever no message is made, including
            // for type None.
            success = true;

            // in case of no blocking bwin value is zero base on that we do not need to validate
            if (userDetailsTimesheetValidationType != UserDetailsTimesheetValidationType.None)
            {
                // is total actual work lower ?
                if (totalActualWorkWeek < minHoursPerWeek)
                {
                    // no success
                    success = false;

                    // create message
                    decimal bwinValue = 0;
                    // Full takes the rule's configured severity; Blocking and Warning are fixed at
                    // 3 and 2; any other type keeps 0.
                    switch (userDetailsTimesheetValidationType)
                    {
                        case UserDetailsTimesheetValidationType.Full:
                            bwinValue = GetBWinValue(rulesInfo, "Check Week min Time");
                            break;
                        case UserDetailsTimesheetValidationType.Blocking:
                            bwinValue = 3;
                            break;
                        case UserDetailsTimesheetValidationType.Warning:
                            bwinValue = 2;
                            break;
                    }
                    // The computed minimum is the message argument, and on the availability path
                    // it can be fractional.
                    string messageText =
                        new ErrorMessage(InstanceUrl, EpmConfigPath).
                        GetTranslated(
                            ErrorMessageArea.TSApproval,
                            PwaValidationMessage.TimeIsLowerThanMinimumHours,
                            lcId,
                            sourceOfAssignments,
                            minHoursPerWeek);

                    Message message = new Message(bwinValue, messageText);
                    messages.Add(message);
                }
            }
        }

        /// <summary>
        /// Execute operation.
        /// </summary>
        /// <param name="lcId">Culture Language ID.</param>
        /// <param name="sourceOfAssignments">Source of assignments.</param>
        /// <param name="rulesInfo">Validation rules.</param>
        /// <param name="resourceSettings">Resource Settings.</param>
        /// <param name="totalActualWorkWeek">Total actual work.</param>
        /// <param name="userDetails">User Details.</param>
        /// <param name="success">Success.</param>
        internal List<Message> Execute(
            int lcId, 
            SourceOfAssignments sourceOfAssignments, 
            IEnumerable<RulesInfoRow> rulesInfo, 
            IEnumerable<ResourceSettingsRow> resourceSettings,
            decimal totalActualWorkWeek, 
            UserDetails userDetails,
            out bool success)
        {
            List<Message> messages = new List<Message>();
            // Set here because neither DoValidate call runs when the rule is off, and the caller
            // still gets true with an empty list.
            success = true;

            // do check check min hours per week, if not do not do check
            if (DoCheck(rulesInfo, "Check Week min Time"))
            {
                // get bwin value from resource settings or TimesheetValidationType
                decimal workingTimePerWeek = 0;
                decimal assignmentPercentage = 0;
                decimal minHoursPerWeek = 0;
                // A business user of type Full goes to the else branch and is measured against
                // resource settings like any other user.
                if (userDetails.Exists && userDetails.IsBussinesUser && userDetails.TimesheetValidationType != UserDetailsTimesheetValidationType.Full)
                {
                    // calculate minimal hours per week for TimesheetValidationType resource
                    // calcul. the total avaibility
                    decimal hoursPerDay = (decimal)userDetails.WorkingTimePerWeek * (userDetails.CapacityUsage / 100) / 5;
                    // Daily capacity is the weekly working time scaled by capacity usage and split
                    // over five days: 40 hours at 100 gives 8 a day. The loop visits each calendar
                    // date from From through To inclusive, because the bound is To plus one day.
                    // If To is before From, nothing is added and the minimum stays 0.
                    for (DateTime date = userDetails.ResourceAwailability.From; date < userDetails.ResourceAwailability.To.AddDays(1); date = date.AddDays(1))
                    {
                        // A date not in DaysAvailability counts as 0 percent. Example: 8 hours a
                        // day, four dates at 100 and one at 50 give 8*4 + 4 = 36 hours.
                        decimal percentageRessourceAvaibility = userDetails.ResourceAwailability.DaysAvailability.ContainsKey(date) ? userDetails.ResourceAwailability.DaysAvailability[date] : 0;
                        minHoursPerWeek += (hoursPerDay * percentageRessourceAvaibility / 100);
                    }

                    // The user's own type is passed, so None turns the check off even though the
                    // minimum was computed.
                    DoValidate(
                        messages,
                        rulesInfo,
                        totalActualWorkWeek,
                        minHoursPerWeek,
                        lcId,
                        sourceOfAssignments,
                        userDetails.TimesheetValidationType,
                        out success);               
                }
                else
                {
                    // Both values come from the first resource settings row, and First throws if
                    // it is empty. Example: 40 hours at 80 percent gives a minimum of 32, so a
                    // total of 30 is reported and 32 is not.
                    workingTimePerWeek = resourceSettings.Select(c => c.WorkingTimePerWeek).First();
                    assignmentPercentage = resourceSettings.Select(c => c.AssignmentPercentage).First();
                    minHoursPerWeek = (workingTimePerWeek * assignmentPercentage / 100);

                    // Full is forced here, so the rule's configured severity decides on this path.
                    DoValidate(
                        messages,
                        rulesInfo,
                        totalActualWorkWeek,
                        minHoursPerWeek,
                        lcId,
                        sourceOfAssignments,
                        UserDetailsTimesheetValidationType.Full,
                        out success);
                }           
            }
            return messages;
        }
    }
}
