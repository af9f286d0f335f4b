/*
 * Reports a week whose total actual work is above the maximum hours per week read from the first
 * resource settings row, as at most one message. Execute gates on the "Check Week max Time" rule
 * through DoCheck, reads the limit and picks the validation type: an existing business user's own
 * TimesheetValidationType, or Full for everyone else. DoValidate compares strictly, picks the
 * severity from that type and adds a translated message to the list Execute returns. The list
 * stays empty when the rule is off, the type is None, or the total does not exceed the limit.
 */
namespace Norvotor.Epm.Business.TsValidationChecks
{
    using System.Collections.Generic;
    using Norvotor.Epm.Business.Resources2;
    using System.Linq;
    using System.Data;
    using Norvotor.Epm.Data.TsValidation;
    using Norvotor.Epm.BusinessEntities.TsValidationChecks;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Common.Utility;
    using Norvotor.Epm.Entities.TsValidationChecks;

    /// <summary>
    /// Check max hours per week.
    /// </summary>
    class CheckMaxHoursPerWeekOperation : ValidationChecksOperation
    {
        /// <summary>
        /// Hands the instance URL and configuration path to the base class; DoValidate reads them
        /// back as InstanceUrl and EpmConfigPath to build the translated text.
        /// </summary>
        public CheckMaxHoursPerWeekOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {   
        }

        /// <summary>
        /// Do validate.
        /// </summary>
        /// <param name="messages">Messages.</param>
        /// <param name="rulesInfo">Validation rules.</param>
        /// <param name="totalActualWorkWeek">Total actual work.</param>
        /// <param name="maxHoursPerWeek">Maximum hours per week.</param>
        /// <param name="lcId">Culture Language ID.</param>
        /// <param name="sourceOfAssignments">Source of assignments.</param>
        /// <param name="userDetailsTimesheetValidationType">userDetailsTimesheetValidationType</param>
        private void DoValidate(
            List<Message> messages, 
            IEnumerable<RulesInfoRow> rulesInfo, 
            decimal totalActualWorkWeek, 
            decimal maxHoursPerWeek, 
            int lcId,
            SourceOfAssignments sourceOfAssignments,
            UserDetailsTimesheetValidationType userDetailsTimesheetValidationType)
        {
            // in case of no blocking bwin value is zero base on that we do not need to validate
            if (userDetailsTimesheetValidationType != UserDetailsTimesheetValidationType.None)
            {
                // is total actual work higher ?
                if (totalActualWorkWeek > maxHoursPerWeek)
                {
                    // create message
                    decimal bwinValue = 0;
                    // Only Full takes its severity from the rule; Blocking and Warning use the
                    // fixed values 3 and 2, and any other type keeps 0. None never gets here
                    // because of the outer test.
                    switch (userDetailsTimesheetValidationType)
                    {
                        case UserDetailsTimesheetValidationType.Full:
                            bwinValue = GetBWinValue(rulesInfo, "Check Week max Time");
                            break;
                        case UserDetailsTimesheetValidationType.Blocking:
                            bwinValue = 3;
                            break;
                        case UserDetailsTimesheetValidationType.Warning:
                            bwinValue = 2;
                            break;
                    }
                    // The limit, not the actual total, is the message argument. A new ErrorMessage
                    // is built for each message.
                    string messageText =
                        new ErrorMessage(InstanceUrl, EpmConfigPath).
                        GetTranslated(
                            ErrorMessageArea.TSApproval,
                            PwaValidationMessage.TimeIsHigherThenMaximumHours,
                            lcId,
                            sourceOfAssignments,
                            maxHoursPerWeek);

                    // Unlike the OBS checks, no assignment UIDs are attached, so the message is
                    // tied only to the week total.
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
        /// <param name="rulesInfo">Rules info.</param>
        /// <param name="resourceSettings">Resource Settings.</param>
        /// <param name="totalActualWorkWeek">Total actual work.</param>
        /// <param name="userDetails">User Details.</param>
        internal List<Message> Execute(
            int lcId,
            SourceOfAssignments sourceOfAssignments,
            IEnumerable<RulesInfoRow> rulesInfo, 
            IEnumerable<ResourceSettingsRow> resourceSettings, 
            decimal totalActualWorkWeek, 
            UserDetails userDetails)
        {
            List<Message> messages = new List<Message>();

            if (DoCheck(rulesInfo, "Check Week max Time"))
            {
                // First throws InvalidOperationException on an empty resourceSettings, so at least
                // one row is needed whenever the rule is on; any further rows are ignored.
                decimal maxHoursPerWeek =
                    resourceSettings.Select(c => c.MaxHoursPerweek).First();

                // A user's own validation type is used only if both flags are true; otherwise the
                // Full path applies. Example: with a maximum of 40, a total of 42 gives one
                // message, and a total of 40 gives none because the test is strict.
                if (userDetails.Exists && userDetails.IsBussinesUser)
                {
                    DoValidate(
                        messages,
                        rulesInfo,
                        totalActualWorkWeek,
                        maxHoursPerWeek,
                        lcId,
                        sourceOfAssignments,
                        userDetails.TimesheetValidationType);
                }
                else
                {
                    DoValidate(
                        messages,
                        rulesInfo,
                        totalActualWorkWeek,
                        maxHoursPerWeek,
                        lcId,
                        sourceOfAssignments,                       
                        UserDetailsTimesheetValidationType.Full);
                }           
            }
            return messages;       
        }
    }
}
