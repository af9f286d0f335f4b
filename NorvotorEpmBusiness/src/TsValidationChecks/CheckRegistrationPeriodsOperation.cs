/*
 * Flags assignments that book work on a day outside every registration period of the timesheet's
 * resource. It runs only when the "Check Registration Periods" rule is enabled and loads the
 * resource's registration periods once. It then walks each timesheet assignment day by day,
 * treating actual index i as the timesheet start date plus i days. Assignments with no matching
 * row in assignmentInfoRows are not checked. At most one message is raised per assignment, for the
 * first offending day, naming the task, that day and a closing date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    class CheckRegistrationPeriodsOperation : ValidationChecksOperation
    {
        public CheckRegistrationPeriodsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }
        /// <summary>
        /// Checks:
        /// The start and finish dates of the assignment are within one or more registration periods that are valid at the moment of saving the timesheet
        /// </summary>
        /// <param name="rulesInfo"></param>
        /// <param name="lcId"></param>
        /// <param name="sourceOfAssignments"></param>
        /// <param name="timesheet"></param>
        /// <param name="assignmentInfoRows"></param>
        /// <returns></returns>
        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments,
            TimeSheet timesheet, IEnumerable<ResourceAssignmentsInfoRow> assignmentInfoRows)
        {
            var messages = new List<Message>();

            if (DoCheck(rulesInfo, "Check Registration Periods"))
            {
                var bwinValue = GetBWinValue(rulesInfo, "Check Registration Periods");
              
                EpmTracing.TraceMessage("CheckRegistrationPeriodsOperation: bwinValue:{0}", bwinValue);
                EpmTracing.TraceMessage("CheckRegistrationPeriodsOperation: timesheetLowDate:{0}", timesheet.StartDateTime);
                EpmTracing.TraceMessage("CheckRegistrationPeriodsOperation: ResourceId:{0}", timesheet.ResourceId);
                using (var adapter = new ResourceRegistrationsPeriodsInfoTableAdapter(InstanceUrl, EpmConfigPath))
                {
                    var registrationPriodsInfo =adapter.GetResourceRegistrationPeriodsInfoByResUid(timesheet.ResourceId);
                    EpmTracing.TraceMessage("CheckRegistrationPeriodsOperation: registrationPriodsInfo");
                    EpmTracing.TraceDataTable(registrationPriodsInfo);

                    EpmTracing.TraceMessage("CheckRegistrationPeriodsOperation: assignmentInfoRows");
                    EpmTracing.TraceDataRows(assignmentInfoRows);
                    foreach (var assignment in timesheet.Assignments)
                    {
                        EpmTracing.TraceMessage("assignment.AssignmentId:{0}", assignment.AssignmentId);
                        // Index 0 is the timesheet start date, so with seven actuals index 6 is
                        // the sixth day after the start.
                        for (var i = 0; i < assignment.Actuals.Length; i++)
                        {
                            //Each actual is one day, so lowestdate + i days
                            var actualDate = timesheet.StartDateTime.AddDays(i);
                            EpmTracing.TraceMessage("CheckRegistrationPeriodsOperation:i:{0},actualDate:{1},assignment.Actuals[{0}].WorkInHours:{2}",
                                i,
                                actualDate,
                                assignment.Actuals[i].WorkInHours);

                            // Only assignments found in assignmentInfoRows are checked, and the
                            // lookup is repeated for every day. An assignment with no info row
                            // produces no messages even if it has work.
                            if (assignmentInfoRows.Where(ra => ra.ASSN_UID == assignment.AssignmentId).Count() > 0)
                            {
                                //If there's work on a date outside the registration periods
                                if (assignment.Actuals[i].WorkInHours > 0m &&
                                        !registrationPriodsInfo.Where(
                                            ri =>
                                                actualDate >= ri.StartDate_TRP && actualDate <= ri.EndDate_TRP).Any())
                                {
                                    // Single throws if more than one info row has this assignment
                                    // UID; the existence of at least one was checked above.
                                    var assignmentInfo = assignmentInfoRows.Where(ra => ra.ASSN_UID == assignment.AssignmentId).Single();
                                    string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(
                                        ErrorMessageArea.TsCheckedInAssignments, PwaValidationMessage.TsPersonalTasksOutsideRegistrationPeriod,
                                        lcId, sourceOfAssignments,
                                        FormatTaskName(sourceOfAssignments, assignmentInfo.Task_ID, assignmentInfo.Task_Name),
                                        actualDate.ToString("dd/MM/yyyy"),
                                        timesheet.StartDateTime.AddDays(assignment.Actuals.Length).ToString("dd/MM/yyyy")
                                        );
                                    EpmTracing.TraceMessage("CheckRegistrationPeriodsOperation: message:{0}", message);
                                    // After the message is added, the break ends the day loop for
                                    // this assignment only, and the outer loop moves on to the
                                    // next assignment.
                                    messages.Add(new Message(assignment.AssignmentId, bwinValue, message));

                                    // No need to check other dates for this resource-assignment:
                                    break;
                                }
                            }
                        } //for each day i of this week
                    }// foreach assignment
                } //using
            }
            return messages;
        }
    }
}
