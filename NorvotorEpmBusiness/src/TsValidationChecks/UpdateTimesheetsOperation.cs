/*
 * Pushes actual work into the database through two stored-procedure adapters that take a table of
 * (assignment id, date, hours) rows. For a submitted timesheet the rows come from the timesheet's
 * own assignments and skip zero-hour actuals. For approved assignments the rows are loaded by UID
 * through the base class and keep every actual. The counts written back by the adapters are
 * traced, and only the approval path returns them to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;
using Norvotor.Epm.Common.Utility;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class UpdateTimesheetsOperation : ValidationChecksOperation
    {
        internal UpdateTimesheetsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {}

        public void UpdateSubmittedTimesheet(TimeSheet timesheet)
        {
            EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.UpdateTimesheetsOperation.UpdateSubmittedTimesheet");
            StaticHelper.TraceTimeSheet(timesheet);
            JsGridTableTypeDataTable results = TimesheetToJsGridDataTable(timesheet);

            EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.UpdateTimesheetsOperation.UpdateSubmittedTimesheet:Assignment table");
            EpmTracing.TraceDataTable(results);
            int? tsCount;
            int? tsLinesCount;
            int? tsActualsCount;
            using (var adapter = new UpdateSubmittedTimesheetTableTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // The ref counts start at 0 so the adapter gets initialized values; afterwards
                // they are only traced, not returned.
                tsCount = 0;
                tsLinesCount=0;
                tsActualsCount=0;
                adapter.UpdateSubmittedTimesheet(timesheet.TimeSheetId, results, ref tsCount, ref tsLinesCount, ref tsActualsCount);
                
                EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.UpdateTimesheetsOperation.UpdateSubmittedTimesheet:tsCount:{0},tsLinesCount:{1},tsActualsCount{2}", tsCount, tsLinesCount, tsActualsCount);
              
            }
        }

         public UpdateActualsResult UpdateApprovedAssignments(IEnumerable<Guid> assignments)
        {
            EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.UpdateTimesheetsOperation.UpdateApprovedAssignments");
            // The UID list is enumerated for tracing only when tracing is on; it is enumerated
            // again by the lookup below.
            if (EpmTracing.DoTrace)
            {
                foreach (Guid guid in assignments)
                    EpmTracing.TraceMessage(guid.ToString());
            }
            Guid assnUid = default(Guid);
            JsGridTableTypeDataTable results = new JsGridTableTypeDataTable();
            // assnUid is passed by ref to the base-class lookup and is not read afterwards here.
            IEnumerable<Assignment> approvedAssignments = GetAssignmentsForAssignmentsUids(assignments, ref assnUid);
            foreach (Assignment assignment in approvedAssignments)
            {
                // Unlike the submitted path, zero-hour actuals are kept here.
                foreach (ActualWork actual in assignment.Actuals)
                {
                    
                    results.AddJsGridTableTypeRow(assignment.AssignmentId, actual.DateTime, actual.WorkInHours);
                }
            }

            EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.UpdateTimesheetsOperation.UpdateApprovedAssignments:Assignment table");
            EpmTracing.TraceDataTable(results);
            using (var adapter = new UpdateApprovedTimesheetTableTableAdapter(InstanceUrl, EpmConfigPath))
            {
                UpdateActualsResult updateActualsResult = new UpdateActualsResult();
                // The result's fields are passed by ref, so the adapter writes the updated
                // timesheet, line and actual counts straight into the returned object.
                adapter.UpdateApprovedTimesheet( results, ref updateActualsResult.updatedTimesheets, ref updateActualsResult.updatedLines, ref updateActualsResult.updatedActuals);

                EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.UpdateTimesheetsOperation.UpdateApprovedAssignments:tsCount:{0},tsLinesCount:{1},tsActualsCount{2}",
                    updateActualsResult.updatedTimesheets, updateActualsResult.updatedLines, updateActualsResult.updatedActuals);
                return updateActualsResult;
            }
        }
        
        /// <summary>
        /// Adds one row per positive actual. An assignment whose actuals are all zero adds no rows,
        /// and a timesheet without positive actuals yields an empty table.
        /// </summary>
        private JsGridTableTypeDataTable TimesheetToJsGridDataTable(TimeSheet timesheet)
        {
            JsGridTableTypeDataTable results = new JsGridTableTypeDataTable();
            foreach (Assignment assignment in timesheet.Assignments)
            {
                // Filter out zero hours
                foreach (ActualWork actual in assignment.Actuals.Where(a=>a.WorkInHours>0))
                {
                    results.AddJsGridTableTypeRow(assignment.AssignmentId, actual.DateTime, actual.WorkInHours);
                }
            }
            return results;
        }
    }
}
