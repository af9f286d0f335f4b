/*
 * Runs the assignment-based checks against a single set of resource assignment rows that is loaded
 * once and shared. The rows are loaded only when at least one of the three rules is enabled. The
 * order of the calls matters. The registration periods check sees every row. The deployment check
 * takes the rows by ref and replaces them with a sequence that excludes the rows it flagged. So
 * the deployment time periods check, which runs last, sees only the rows that remain. Messages
 * from the three checks are appended in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;

using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    /// <summary>
    /// Resource assignments checker
    /// </summary>
    internal class CheckAssignmentsOperations: ValidationChecksOperation
    {        
        /// <summary>
        /// Ctor
        /// </summary>
        public CheckAssignmentsOperations(string instanceUrl,string epmConfigPath):base(instanceUrl,epmConfigPath)
        {
        }

        /// <summary>
        /// Returns an empty list without querying when none of the three rules passes DoCheck. Each
        /// sub-check still applies its own DoCheck, so the rule that opened this block does not
        /// force the other two to run.
        /// </summary>
        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet, AssignmentTableDataTable assnUidTable, IEnumerable<ObsInfoRow> obsRows)
        {
            List<Message> messages = new List<Message>();
            //resources assignments information

            if (DoCheck(rulesInfo, new[] { "Check Deployment" }) || DoCheck(rulesInfo, new[] { "Check Deployment Time Periods" }) || DoCheck(rulesInfo, new[] { "Check Registration Periods" }))
            {
                // All three checks run inside this block. Any deferred sequence built from the
                // rows is therefore enumerated while the adapter is still open.
                using (Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters.ResourceAssignmentsInfoTableAdapter resourceAssignments = new Data.TsValidation.TsValidationChecksTableAdapters.ResourceAssignmentsInfoTableAdapter(InstanceUrl, EpmConfigPath))
                {
                    EpmTracing.TraceMessage("CheckAssignmentsOperations: timesheetChanges.ResourceId:{0}", timesheet.ResourceId);
                    // The rows are selected by the assignment UID table together with the
                    // timesheet's resource and timesheet ids.
                    var resourceAssignmentInfo = resourceAssignments.GetByAssignmentUidTableAndResourceUid(assnUidTable, timesheet.ResourceId, timesheet.TimeSheetId).AsEnumerable();
                    EpmTracing.TraceMessage("CheckAssignmentsOperations: resourceAssignmentInfo.Count:{0}", resourceAssignmentInfo.Count());
                    // Count() and the row trace both enumerate the sequence before any check uses
                    // it.
                    EpmTracing.TraceDataRows(resourceAssignmentInfo.Cast<System.Data.DataRow>());


                    //compliance against the registration periods
                    messages.AddRange(new CheckRegistrationPeriodsOperation(InstanceUrl, EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, resourceAssignmentInfo));

                    //compliance against the deployment 
                    messages.AddRange(new CheckDeploymentOperation(InstanceUrl, EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, assnUidTable, obsRows, ref resourceAssignmentInfo));

                    //compliance against the deployment time period
                    messages.AddRange(new CheckDeploymentTimePeriodsOperation(InstanceUrl, EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, resourceAssignmentInfo));
                }
            }
            return messages;
        }
    }
}
