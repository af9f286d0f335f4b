/*
 * Checks whether the hours on a timesheet would push any of its projects past the hours granted
 * for the resource's engagement, and returns the problems as messages. It runs only when the
 * "Check Engagement" rule is enabled in the rules passed in. For each distinct project on the
 * timesheet it adds up the actual hours and finds the latest actual date. It then asks a stored
 * procedure for the granted and already used engagement hours in that date range. A failure for
 * one project adds an error message and moves on to the next project; a failure before the loop
 * starts adds a single generic error message.
 */
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    class CheckEngagementOperation : ValidationChecksOperation
    {
        public CheckEngagementOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// Returns an empty list when the rule is disabled or no project is over budget; otherwise
        /// one message per over-budget or failed project, plus at most one message from the outer
        /// catch.
        /// </summary>
        public List<Message> Execute(TimeSheet timeSheetData, int lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<RulesInfoRow> rulesInfo)
        {
            EpmTracing.TraceMessage("CheckApprovalOperation");
            var valResult = new List<Message>();

            // check engagement per project
            if (DoCheck(rulesInfo, new[] { "Check Engagement" }))
            {
                try
                {
                    // The adapter is disposed when the loop ends; if creating it throws, the outer
                    // catch reports the failure with '-' in place of an engagement name.
                    using (var spPwaRulesCheckEngagementTableAdapter = new SP_PWA_Rules_CheckEngagementTableAdapter(InstanceUrl, EpmConfigPath))
                    {
                        // These are declared once outside the loop and overwritten by each ref
                        // call, so in the inner catch they may still hold the previous project's
                        // values, or null for the first project.
                        string engagementName = null;
                        string projectManagerName = null;
                        decimal? totEngagementHours = 0.0m; // total granted hours for the engagement
                        decimal? engagementHoursForProject = 0.0m; // total hours spent on the project
                        bool? statusApplChargeAccount = false; // if project is an overhead project, charge account (determine whether engagement check must be performed or not!)
                        string valMessage = null;

                        // fill engagements per project
                        var projectIds = timeSheetData.Assignments.Where(x => x.ProjectId != Guid.Empty).Select(x => x.ProjectId).Distinct();
                        // Assignments with an empty project id are skipped, and Distinct makes
                        // each project checked once even if it has several assignments.
                        foreach (var projectId in projectIds)
                        {
                            decimal totActualsOfProjectInHours = 0m; // total actual hours for the current project
                            // Both bounds start at the timesheet start; only maxFinish moves, e.g.
                            // a start of day 1 with actuals on days 1 to 5 gives the range day 1
                            // to day 5.
                            DateTime? minStart = timeSheetData.StartDateTime;
                            DateTime? maxFinish = timeSheetData.StartDateTime;  // calculate max finish date

                            // get sum of actuals for a project in hours
                            foreach (var assignment in timeSheetData.Assignments)
                            {
                                // Only assignments of the current project count toward its total
                                // and its date range.
                                if (assignment.ProjectId != projectId) continue;
                                foreach (var actual in assignment.Actuals)
                                {
                                    if (maxFinish < actual.DateTime)
                                        maxFinish = actual.DateTime;

                                    totActualsOfProjectInHours += actual.WorkInHours;
                                }
                            }

                            // check hours for engagements
                            try
                            {
                                // The stored procedure returns its results through the ref
                                // arguments: engagement name, project manager, granted hours and
                                // hours already booked for the project.
                                spPwaRulesCheckEngagementTableAdapter.SP_PWA_Rules_CheckEngagement(projectId, timeSheetData.ResourceId, minStart, maxFinish, ref engagementName, ref projectManagerName,
                                                                                    ref totEngagementHours, ref engagementHoursForProject, ref statusApplChargeAccount);

                                // Null results count as 0; with 100 granted, 95 already booked and
                                // 8 on this timesheet, 100 < 103 holds and an error is added.
                                if ((totEngagementHours ?? 0) < (engagementHoursForProject ?? 0) + totActualsOfProjectInHours)
                                {
                                    valMessage = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.TS_VALIDATION,
                                               PwaValidationMessage.EngagementConsumedHoursExceededByChangingTimesheet, lcId, sourceOfAssignments, projectManagerName, engagementName, totEngagementHours ?? 0, (engagementHoursForProject ?? 0) + totActualsOfProjectInHours);
                                    // Each error is added as msgErrorCanSubmitWithoutOverwrite,
                                    // the same kind used for the failure cases below.
                                    valResult.Add(new Message((decimal)MessageConstants.msgErrorCanSubmitWithoutOverwrite, valMessage));
                                }
                            }
                            catch (Exception eX)
                            {
                                // When no names were returned, the resource id and project id
                                // stand in for the manager and engagement names in the message.
                                Norvotor.Epm.Common.Utility.EpmTracing.TraceMessage(String.Format("Error checking engagements for resource '{0}': {1}", timeSheetData.ResourceId.ToString(), eX.ToString()));
                                valMessage = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.TS_VALIDATION,
                                    PwaValidationMessage.EngagementCheckFailed, lcId, sourceOfAssignments, projectManagerName ?? timeSheetData.ResourceId.ToString(), engagementName ?? projectId.ToString());
                                valResult.Add(new Message((decimal)MessageConstants.msgErrorCanSubmitWithoutOverwrite, valMessage));
                            }
                        }
                    }
                }
                catch (Exception eX)
                {
                    // Reached when the adapter cannot be created or the project query fails; no
                    // per-project detail is known, so '-' is used as the engagement name.
                    EpmTracing.TraceMessage(String.Format("Error checking engagements for resource '{0}': {1}", timeSheetData.ResourceId.ToString(), eX.ToString()));
                    var valMessage = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.TS_VALIDATION,
                        PwaValidationMessage.EngagementCheckFailed, lcId, sourceOfAssignments, timeSheetData.ResourceId.ToString(), '-');
                    valResult.Add(new Message((decimal)MessageConstants.msgErrorCanSubmitWithoutOverwrite, valMessage));
                }
            }

            return valResult;
        }
    }
}
