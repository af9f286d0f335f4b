/*
 * Adds one translated message, tied to no assignment, when the active-filter rule is enabled and
 * the timesheet reports an active filter.
 */
using System.Collections.Generic;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    /// <summary>
    /// Active filter checker
    /// </summary>
    internal class CheckHasActiveFilterOperation: ValidationChecksOperation
    {        
        /// <summary>
        /// Ctor
        /// </summary>
        public CheckHasActiveFilterOperation(string instanceUrl,string epmConfigPath):base(instanceUrl,epmConfigPath)
        {
        }

        public List<Message> Execute(IEnumerable<RulesInfoRow> rulseInfo, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet)
        {
            var messages = new List<Message>();
            //compliance related to the timesheet filter
            if (DoCheck(rulseInfo, new[] { "Check Timesheet Has an Active Filter" }))
            {
                // An unset HasActiveFilter is traced as "NULL".
                EpmTracing.TraceMessage("CheckHasActiveFilterOperation: timesheet.HasActiveFilter:{0}",timesheet.HasActiveFilter.HasValue? timesheet.HasActiveFilter.Value.ToString():"NULL");

                // A null HasActiveFilter counts the same as false, so no message is added.
                if (timesheet.HasActiveFilter.HasValue && timesheet.HasActiveFilter.Value)
                {
                    var messageText = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.System,
                            PwaValidationMessage.SummaryValidationErrorMessageTimeSheetHasActiveFilterMessage, lcId, sourceOfAssignments);
                    // The bwin value is fetched only when a message is about to be added. Unlike
                    // the budget code check, a zero or negative value does not stop the message
                    // here.
                    var bwinValue = GetBWinValue(rulseInfo, "Check Timesheet Has an Active Filter");
                    // The null assignment id makes this message apply to the timesheet as a whole.
                    messages.Add(new Message(null, bwinValue, messageText));
                }
            }

            return messages;
        }        
    }
}
