/*
 * Base operation for timesheet validation checks, with helpers that read rule settings, load
 * tactical budget data and build an in-memory TimeSheet from assignment ids.
 * CreateTimesheetFromAssignmentGuids calls GetAssignmentsForAssignmentsUids, which loads the
 * actual work for each assignment, adds empty entries for ids with no data and fills in project
 * ids. It then resolves the resource and sets the start date from the earliest actual. Rule
 * settings arrive as RulesInfoRow sequences whose level decides whether a check runs or what value
 * it uses.
 */
namespace Norvotor.Epm.Business.TsValidationChecks
{
    #region using...

    using System;
    using System.Collections.Generic;
    using Norvotor.Epm.BusinessEntities.TsValidationChecks;
    using Norvotor.Epm.Entities.TsValidationChecks;
    using Norvotor.Epm.Common.Utility;
    using Microsoft.Office.Project.Server.Library;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Common.BusinessEntities;
    using Norvotor.Epm.Data;
    using Norvotor.Epm.Data.TsValidation;
    using System.Linq;
    using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
    using TimesheetEnum = Microsoft.Office.Project.Server.Library.TimesheetEnum;

    #endregion

    internal class ValidationChecksOperation : Operation
    {
        public ValidationChecksOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// True when the levels of all rows named in parameterNames add up to more than zero; with
        /// no matching row the sum is 0, so the check is off. Levels 0 and 2 give true.
        /// </summary>
        protected static bool DoCheck(IEnumerable<RulesInfoRow> configuration, params string[] parameterNames)
        {
            return (from c in configuration
                where parameterNames.Contains(c.name)
                select c.level).Sum() > 0;
        }

        /// <summary>
        /// Returns the level of the first row with this name, cast to decimal; when no row matches,
        /// the default value of the level type is cast instead.
        /// </summary>
        protected static decimal GetBWinValue(IEnumerable<RulesInfoRow> configuration, string parameterName)
        {
            return (decimal)(from c in configuration
                where (c.name == parameterName)
                select c.level).FirstOrDefault();
        }

        /// <summary>
        /// Gets tactical budget and tactical file types relevant for timesheet lines identified
        /// with the assnUidTable parameter.
        /// </summary>
        internal TacticalBudgetAndTacticalFileTypeObsDataTable GetTacticalBudgetAndTacticalFileTypeObs(
            AssignmentTableDataTable assnUidTable, Guid resUid)
        {
            EpmTracing.TraceMessage(
                "Norvotor.Epm.Business.TsValidationChecks.ValidationChecksOperation.GetTacticalBudgetAndTacticalFileTypeObs:resUid:{0}",
                resUid);
            EpmTracing.TraceDataTable(assnUidTable);
            using (var business = new TacticalBudgetAndTacticalFileTypeObsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return business.GetByAssignmentUidTable(assnUidTable, resUid);
            }
        }

        /// <summary>
        /// Builds a timesheet from the given assignment uids and uses the GetResourceUidByAssnUidOperation
        /// to determine the resource of the timesheet.
        /// </summary>
        protected TimeSheet CreateTimesheetFromAssignmentGuids(IEnumerable<Guid> assignments)
        {
            // TimeSheetId stays empty because this timesheet is built from assignment ids and has
            // no stored timesheet behind it.
            var result = new TimeSheet { TimeSheetId = Guid.Empty };
            // The ref call stores the RES_UID found in the data rows;
            // GetResourceUidByAssnUidOperation then gets the partly built timesheet, and its
            // result replaces that value.
            result.Assignments = GetAssignmentsForAssignmentsUids(assignments, ref result.ResourceId).ToArray();
            result.ResourceId = new GetResourceUidByAssnUidOperation(InstanceUrl, EpmConfigPath).Execute(result);
            // The earliest actual date over all assignments; an assignment with no actuals counts
            // as DateTime.Now, and an empty list gives DateTime.Now.
            result.StartDateTime = result.Assignments.Any()
                ? result.Assignments.Min(a => (a.Actuals.Any() ? a.Actuals.Min(b => b.DateTime) : DateTime.Now))
                : DateTime.Now;
            return result;
        }

        protected IEnumerable<Assignment> GetAssignmentsForAssignmentsUids(IEnumerable<Guid> assignments, ref Guid resUid)
        {
            var returnList = new List<Assignment>();
            var assignmentUidsTable = new AssignmentUidsDataTable();
            // Distinct keeps each assignment id to a single row in the table passed to the
            // adapters.
            foreach (var assignment in assignments.Distinct())
            {
                assignmentUidsTable.AddAssignmentUidsRow(assignment);
            }
            EpmTracing.TraceMessage("GetAssignmentsForAssignmentsUids:assignmentUidsTable");
            EpmTracing.TraceDataTable(assignmentUidsTable);
            using (var assignmentDataTableAdapter = new AssignmentDataTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var actuals = assignmentDataTableAdapter.GetAssignmentDataByAssignmentsUids(assignmentUidsTable);
                EpmTracing.TraceMessage("actuals");
                EpmTracing.TraceDataTable(actuals);
                // Each group holds the rows of one assignment and becomes one Assignment with one
                // ActualWork per row.
                var groupedAssignmentData = actuals.GroupBy(a => a.ASSN_UID);

                foreach (var assignmentData in groupedAssignmentData)
                {
                    var newAssignment = new Assignment
                    {
                        AssignmentId = assignmentData.Key,
                        Actuals =
                            assignmentData.Select(assignmentDataRow => new ActualWork(assignmentDataRow.ActualWork, assignmentDataRow.Date)).ToArray(),
                        Status = TimesheetEnum.LineStatus.PendingApproval
                    };
                    returnList.Add(newAssignment);
                    // Overwritten for every group, so resUid ends as the resource of the last
                    // group read; it is left unchanged when no rows come back.
                    resUid = assignmentData.First().RES_UID;
                }
            }
            // Ids with no data rows still get an Assignment with empty actuals; Except removes
            // duplicates, so a repeated input id is added only once.
            var missingAssignments = assignments.Except(returnList.Select(a => a.AssignmentId)).ToList();
            returnList.AddRange(missingAssignments.Select(a => new Assignment() { AssignmentId = a, Actuals = new ActualWork[0], Status = TimesheetEnum.LineStatus.PendingApproval }));
            using (var getProjUIDs_ByAssnUIDtableTableAdapter = new GetProjUIDs_ByAssnUIDtableTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var projectIds = getProjUIDs_ByAssnUIDtableTableAdapter.GetProjUIDsByAssnUIDs(assignmentUidsTable);
                var assignmentDictionary = new Dictionary<Guid, Assignment>();
                foreach (Assignment assignment in returnList)
                {
                    // Keyed by assignment id so the project rows can be matched in one pass.
                    assignmentDictionary[assignment.AssignmentId] = assignment;
                }
                foreach (SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow projectId in projectIds)
                {
                    // Project rows for assignments that are not in the list are ignored;
                    // assignments without a project row keep their default ProjectId.
                    if (assignmentDictionary.ContainsKey(projectId.ASSN_UID))
                    {
                        assignmentDictionary[projectId.ASSN_UID].ProjectId = projectId.PROJ_UID;
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Quotes the task name, and for the Tasks source puts the line number first: 3 and Design
        /// give 3 "Design", and any other source gives "Design".
        /// </summary>
        protected static string FormatTaskName(SourceOfAssignments sourceOfAssignments, int taskLineNumber, string taskName)
        {
            string result = string.Format("\"{0}\"", taskName);
            if (sourceOfAssignments.Equals(SourceOfAssignments.Tasks))
            {
                result = string.Format("{0} \"{1}\"", taskLineNumber, taskName);
            }
            return result;
        }
    }
}
