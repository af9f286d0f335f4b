/*
 * Flags assignment rows with an OBS name whose resource assignment window does not cover the
 * timesheet's actuals. A row is flagged when its start or end is missing, when the start is after
 * the first actual's date, or when the end is before the last actual's date. Each flagged row
 * produces one message that shows the OBS name and whichever dates exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    /// <summary>
    /// Deployment time periods checker
    /// </summary>
    class CheckDeploymentTimePeriodsOperation : ValidationChecksOperation
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="instanceUrl"></param>
        /// <param name="epmConfigPath"></param>
        public CheckDeploymentTimePeriodsOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        internal List<Message> Execute(IEnumerable<RulesInfoRow> configuration, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet, IEnumerable<ResourceAssignmentsInfoRow> resourceAssignments)
        {
            List<Message> messages = new List<Message>();

            //check if Check Deployment Time Periods should occur
            if (DoCheck(configuration, new[] { "Check Deployment Time Periods" }))
            {
                var bwinValue = GetBWinValue(configuration, "Check Deployment Time Periods");
                EpmTracing.TraceMessage("CheckDeploymentTimePeriodsOperation: bwinValue:{0}", bwinValue);
                {
                    // The null tests come first so that short-circuiting stops the date columns
                    // from being read when they are null. For example, a start of 05/03 against a
                    // first actual dated 03/03 is flagged. Both helpers re-query the timesheet for
                    // every row that reaches them.
                    var filteredAssignments = resourceAssignments.Where(ra =>
                    (ra.IsResourceAssignment_startNull() || ra.IsResourceAssignment_endNull() || ra.ResourceAssignment_start > GetFirstAssignment(timesheet, ra.ASSN_UID).DateTime || ra.ResourceAssignment_end < GetLastAssignment(timesheet, ra.ASSN_UID).DateTime)
                    && !ra.IsOBSnameNull()
                    );

                    foreach (var assn in filteredAssignments)
                    {                        
                        EpmTracing.TraceDataRow(assn);
                        // Missing dates are shown as empty strings, and present dates as
                        // dd/MM/yyyy.
                        var messageText = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.System,
                            PwaValidationMessage.SummaryValidationErrorMessageResourceTimePeriodsDoNotCorrespondWithPortfolioERP, lcId, sourceOfAssignments,
                            assn.OBSname,
                            assn.IsResourceAssignment_startNull() ? "" : assn.ResourceAssignment_start.ToString("dd/MM/yyyy"),
                            assn.IsResourceAssignment_endNull() ? "" : assn.ResourceAssignment_end.ToString("dd/MM/yyyy"));
                        EpmTracing.TraceMessage("CheckDeploymentTimePeriodsOperation: AddMessage:{0}",messageText);
                        // Rows are not removed from the sequence here, so every row that passes
                        // the filter gets its own message.
                        var message = new Message(assn.ASSN_UID, bwinValue, messageText);
                        messages.Add(message);
                    }
                }

            }

            return messages;
        }


        /// <summary>
        /// Pairs each actual of the matching assignments with its assignment and orders the pairs
        /// by actual date. It then projects back to assignments and returns the first Actuals entry
        /// of the first one. First throws when no assignment has this id or when that assignment
        /// has no actuals.
        /// </summary>
        private static ActualWork GetFirstAssignment(TimeSheet timesheet, Guid assignementID)
        {
            var assignmentsList = timesheet.Assignments
                    .Where(ass => ass.AssignmentId == assignementID)
                    .SelectMany(ass => ass.Actuals, (ass, actual) => new { ass, actual })
                    .OrderBy(a => a.actual.Date);

            var assignments = assignmentsList.Select(a => a.ass);

            return assignments.First().Actuals.First();
        }

        /// <summary>
        /// Mirrors GetFirstAssignment. It takes the assignment of the last pair in date order and
        /// returns the final entry of its Actuals array.
        /// </summary>
        private static ActualWork GetLastAssignment(TimeSheet timesheet, Guid assignementID)
        {
            var assignmentsList = timesheet.Assignments
                    .Where(ass => ass.AssignmentId == assignementID)
                    .SelectMany(ass => ass.Actuals, (ass, actual) => new { ass, actual })
                    .OrderBy(a => a.actual.Date);

            var assignments = assignmentsList.Select(a => a.ass);

            return assignments.Last().Actuals.Last();
        }

    }
}
