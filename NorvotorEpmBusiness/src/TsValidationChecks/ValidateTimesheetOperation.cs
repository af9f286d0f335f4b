/*
 * Validates a timesheet, or a set of assignments coming from the approval center, against rules
 * configured for its resource, and returns the rule messages with counts of approved and rejected
 * assignments. The Execute overloads decide which assignments need checking. For approval-center
 * input they first fill in missing project and resource ids, then hand off to ValidateTimesheet.
 * That method loads the rules once and runs the check operations in a fixed order, some feeding
 * their outputs to later ones. It then removes messages with duplicate text, sorts by severity and
 * derives the counts.
 */
#region References

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;
using System.Data;

#endregion

namespace Norvotor.Epm.Business.TsValidationChecks
{
  internal class ValidateTimesheetOperation : ValidationChecksOperation
  {
    /// <summary>
    /// Copies of the constructor arguments, used by Execute for the assignment-details adapter and
    /// the resource lookup; the private methods use the base class's InstanceUrl and EpmConfigPath
    /// instead.
    /// </summary>
    private string instanceUrl = "";
    private string epmConfigPath = "";
    #region Constructor

    public ValidateTimesheetOperation(string instanceUrl,string epmConfigPath)
      : base(instanceUrl, epmConfigPath)
    {
      this.instanceUrl = instanceUrl;
      this.epmConfigPath = epmConfigPath;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// The approved count is based on the number of GUIDs passed in, including assignments with no
    /// hours that GetAssignmentsToCheckForApprovalCenter leaves out.
    /// </summary>
    public Results Execute(IEnumerable<Guid> assignments, int lcId)
    {
      EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.ValidateTimesheetOperation.Execute:For assignments");
      var timesheet = CreateTimesheetFromAssignmentGuids(assignments);
      var assnUidTable = GetAssignmentsToCheckForApprovalCenter(timesheet);
      return this.ValidateTimesheet(SourceOfAssignments.ApprovalCenter, timesheet, assnUidTable,
                                    assignments.Count(), lcId);
    }

    public Results Execute(TimeSheet timesheet, int lcId)
    {
      EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.ValidateTimesheetOperation.execute");
      // A non-empty TimeSheetId selects timesheet mode, where only assignments that changed since
      // the stored submission are budget- and OBS-checked.
      if (timesheet.TimeSheetId != Guid.Empty)
      {
        EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.ValidateTimesheetOperation.Execute:For timesheets");
        var assnUidTable = GetAssignmentsToCheckForTimesheet(timesheet);
        var result1= ValidateTimesheet(SourceOfAssignments.Timesheet, timesheet, assnUidTable,
                                    timesheet.Assignments.Length, lcId);
        return result1;
      }

      EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.ValidateTimesheetOperation.Execute:For assignments");
      // Built before project ids are filled in; it holds only assignment ids, so the later updates
      // do not affect it.
      var assnUidTable1 = GetAssignmentsToCheckForApprovalCenter(timesheet);
      // Puts every assignment id into one table so a single stored-procedure call returns the
      // details for all of them.
      var updatedAssignmentUids = new AssignmentUidsDataTable();
      foreach (var assignment in timesheet.Assignments)
      {
        AssignmentUidsRow assignmentUidsRow = updatedAssignmentUids.NewAssignmentUidsRow();
        assignmentUidsRow.Assn_UIDs = assignment.AssignmentId;
        updatedAssignmentUids.AddAssignmentUidsRow(assignmentUidsRow);
      }
      using (
        var sp_PWA_Rules_GetAssnDetails_ByAssnUIDtableTableAdapter =
          new SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableTableAdapter(this.instanceUrl,epmConfigPath))
      {
        SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable assnDetails = sp_PWA_Rules_GetAssnDetails_ByAssnUIDtableTableAdapter.SP_PWA_Rules_GetAssnDetails_ByAssnUIDtable(updatedAssignmentUids);
        foreach (var assignment in timesheet.Assignments)
        {
          try
          {
            // First throws when no detail row matches; the catch only traces, so that assignment
            // keeps an empty ProjectId. Because both lookups share one try, a failure here also
            // skips the resource lookup for that assignment.
            if (assignment.ProjectId == Guid.Empty)
            {
              var assnDetail =
                assnDetails.First(a => a.ASSN_UID == assignment.AssignmentId); 
              assignment.ProjectId = assnDetail.PROJ_UID;
            }
            // The resource comes from the first assignment whose details row is found; later
            // iterations skip this block because ResourceId is then set.
            if (timesheet.ResourceId == Guid.Empty)
            {
              var assnDetail =
                assnDetails.First(a => a.ASSN_UID == assignment.AssignmentId);
              timesheet.ResourceId = assnDetail.RES_UID;
            }
          }
          catch (Exception ex)
          {
            EpmTracing.TraceMessage(
              "Norvotor.Epm.Business.TsValidationChecks.ValidateTimesheetOperation.execute exception ");
            StaticHelper.TraceException(ex,
                                        "Norvotor.Epm.Business.TsValidationChecks.ValidateTimesheetOperation.execute exception");
          }
        }
      }
      // Fallback when no assignment produced a resource: resolve it from the login name.
      if (timesheet.ResourceId == Guid.Empty)
      {
        var resourceOperation = new GetResourceUidByUserNameOperation(this.instanceUrl, epmConfigPath);
        var resourceId = resourceOperation.Execute(timesheet.ResourceLogin);
        timesheet.ResourceId = resourceId;
      }
      var result2=  ValidateTimesheet(SourceOfAssignments.ApprovalCenter, timesheet, assnUidTable1,
                                  timesheet.Assignments.Length, lcId);
      return result2;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// orignalAssignmentCount is the base from which rejected assignments are subtracted to give
    /// the approved count.
    /// </summary>
    private Results ValidateTimesheet(SourceOfAssignments sourceOfAssignments, TimeSheet timesheet, AssignmentTableDataTable assnUidTable, int orignalAssignmentCount, int lcId)  

    {
      EpmTracing.TraceMessage("Norvotor.Epm.Business.TsValidationChecks.ValidateTimesheetOperation.ValidateTimesheet");
      EpmTracing.TraceMessage("ValidateTimesheet:lcId:{0},sourceOfAssignments:{1},orignalAssignmentCount:{2}", lcId, sourceOfAssignments.ToString(), orignalAssignmentCount);
      StaticHelper.TraceTimeSheet(timesheet);
      var results = new Results();

      // The rules for this resource and source are fetched once and shared by every check below.
      var rulesInfo = new GetRulesInfoByResourceIdOperation(this.InstanceUrl, this.EpmConfigPath).Execute(timesheet.ResourceId, sourceOfAssignments);
      var resourceSettings = GetResourceSettings(timesheet);

      EpmTracing.TraceMessage("TsValidationChecksFacade.Validate.rulesInfo");
      EpmTracing.TraceDataRows(rulesInfo.Cast<DataRow>());

      //Check if task has an active filter
      results.Messages.AddRange(new CheckHasActiveFilterOperation(this.InstanceUrl, this.EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet));
      // Any active-filter message ends validation at once, so none of the other checks run and the
      // counts are not computed.
      if (results.Messages.Count > 0)
        return results;

      //Check: gaps
      results.Messages.AddRange(new CheckGapsOperation(this.InstanceUrl, this.EpmConfigPath).Execute(timesheet, lcId, sourceOfAssignments, rulesInfo));
      //Check: previously rejected
      results.Messages.AddRange(new CheckRejectedOperation(this.InstanceUrl, this.EpmConfigPath).Execute(timesheet, lcId, sourceOfAssignments, rulesInfo));
      //Check: day and week times
      results.Messages.AddRange(new CheckDayAndWeekTimesOperation(this.InstanceUrl, this.EpmConfigPath).Execute(timesheet, lcId, sourceOfAssignments, rulesInfo, resourceSettings));

      //Check: orphans
      results.Messages.AddRange(new CheckOrphansOperation(this.InstanceUrl, this.EpmConfigPath).Execute(timesheet, lcId, sourceOfAssignments, rulesInfo));
      // Computed even when assnUidTable is empty, although only the checks inside the following
      // block use it.
      var tacticalBudgetAndTacticalFileTypeObs = GetTacticalBudgetAndTacticalFileTypeObs(assnUidTable, timesheet.ResourceId);
      // The budget and OBS checks run only when some assignment needs checking. Order matters:
      // budgetDetails and obsDetails are out results of the first two checks and are inputs to the
      // later ones.
      if (assnUidTable.Count > 0)
      {
        //budget
        IEnumerable<BudgetCodeInfoRow> budgetDetails;
        results.Messages.AddRange(new CheckBudgetOperation(this.InstanceUrl, this.EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, assnUidTable, tacticalBudgetAndTacticalFileTypeObs, out budgetDetails));
        //obs
        IEnumerable<ObsInfoRow> obsDetails;
        results.Messages.AddRange(new CheckObsOperation(this.InstanceUrl, this.EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, assnUidTable, out obsDetails));
        //check budgetcode planned
        results.Messages.AddRange(new CheckBudgetCodePlannedForObsOperation(this.InstanceUrl, this.EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, tacticalBudgetAndTacticalFileTypeObs, budgetDetails, obsDetails));

        //check obs
        results.Messages.AddRange(new CheckObsAllowedOnFileTypeOfBudgetCodeOperation(this.InstanceUrl, this.EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, assnUidTable, tacticalBudgetAndTacticalFileTypeObs, budgetDetails, obsDetails));

        //check assignments
        results.Messages.AddRange(new CheckAssignmentsOperations(this.InstanceUrl, this.EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, assnUidTable, obsDetails));
        results.Messages.AddRange(new CheckPersonnelNumberWithTeamOperation(this.InstanceUrl, this.EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, obsDetails, resourceSettings));
      }

      //Check: engagement
      if (sourceOfAssignments == SourceOfAssignments.ApprovalCenter)
      {
        // The engagement check applies only to approval-center validation.
        results.Messages.AddRange(new CheckEngagementOperation(this.InstanceUrl, this.EpmConfigPath).Execute(timesheet, lcId, sourceOfAssignments, rulesInfo));
      }
      results.Messages = SingularAndOrderby(results.Messages);
      // Counts distinct assignments among messages with rejected severity, after duplicate texts
      // were removed. For example, rejected messages for A, A and B give 2, so with 5 original
      // assignments 3 are approved.
      results.NumberOfRejectedAssignments = results.Messages.Where(m => m.BWinValue == (decimal)RuleSeverity.Rejected).Select(m => m.AssignmentId).Distinct().Count();
      results.NumberOfApprovedAssignments = orignalAssignmentCount - results.NumberOfRejectedAssignments;

      StaticHelper.TraceResults(results);

      return results;
    }

    /// <summary>
    /// The adapter is disposed once the table is returned; the table goes to the day/week-time and
    /// personnel-number checks.
    /// </summary>
    private ResourceSettingsDataTable GetResourceSettings(TimeSheet timesheet)
    {
      using (var resourceSettingsAdapter = new ResourceSettingsTableAdapter(this.InstanceUrl, this.EpmConfigPath))
      {
        var resourceSettings = resourceSettingsAdapter.GetByResourceUid(timesheet.ResourceId);
        return resourceSettings;
      }
    }

    /// <summary>
    /// GroupBy keeps the first message for each text in input order. OrderByDescending is stable,
    /// so messages with equal BWinValue stay in check order, and the highest severity comes first.
    /// </summary>
    private static List<Message> SingularAndOrderby(IEnumerable<Message> messages)
    {
      return
        (messages.GroupBy(m => m.Text).Select(x => x.First())).
          OrderByDescending(m => m.BWinValue).ToList();
    }

    /// <summary>
    /// An assignment is selected when any of the seven days has positive hours that either have no
    /// previous row for that date or differ from the previous Actual_Work_Total. For example,
    /// Monday going from 8 to 6 selects it, while 8 to 0 does not.
    /// </summary>
    private AssignmentTableDataTable GetAssignmentsToCheckForTimesheet(TimeSheet timesheet)
    {
      var result = new AssignmentTableDataTable();
      using (var previousTimeSheetsAdapter = new PreviousTimeSheetsTableAdapter(this.InstanceUrl, this.EpmConfigPath))
      {
        
        var previousTimeSheets =
          previousTimeSheetsAdapter.GetByTimeSheetid(timesheet.TimeSheetId);
        foreach (var assignment in timesheet.Assignments)
        {
          for (var dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
          {
            // Days are matched by exact DateTime equality with StartDateTime plus the day offset,
            // and Actuals is indexed 0 to 6.
            var assnFromPreviousTimeSheet =
              previousTimeSheets.FirstOrDefault(
                s =>
                s.ASSN_UID == assignment.AssignmentId &&
                s.Day == timesheet.StartDateTime.AddDays(dayOfWeek));
            if ((assnFromPreviousTimeSheet == null && assignment.Actuals[dayOfWeek].WorkInHours > 0) || //new entry in timesheet
                (assnFromPreviousTimeSheet != null && (assnFromPreviousTimeSheet.Actual_Work_Total != assignment.Actuals[dayOfWeek].WorkInHours && assignment.Actuals[dayOfWeek].WorkInHours>0)) //existing entry is changed
                )
            {
              result.AddAssignmentTableRow(assignment.AssignmentId);
              // Stops at the first qualifying day so an assignment is added at most once by this
              // loop.
              break;
            }
          }
        }
        // Assignments in the previous submission but missing from the current timesheet are also
        // selected; they cannot duplicate rows from the first loop because they are absent from
        // it.
        foreach (
          var submittedAssignmentId in
            previousTimeSheets.GroupBy(ass => ass.ASSN_UID).Select(row => row.Key))
        {
          var assignment =
            timesheet.Assignments.FirstOrDefault(a => a.AssignmentId == submittedAssignmentId);
          if (assignment == null)
          {
            result.AddAssignmentTableRow(submittedAssignmentId);
          }
        }
      }
      return result;
    }    

    private AssignmentTableDataTable GetAssignmentsToCheckForApprovalCenter(TimeSheet timesheet)
    {
      var result = new AssignmentTableDataTable();
      // Uses the weekly total, so hours that cancel out, such as 4 and -4, leave the assignment
      // unselected.
      foreach (var assignment in timesheet.Assignments.Where(ass => ass.Actuals.Sum(act => act.WorkInHours) > 0M))
      {
        result.AddAssignmentTableRow(assignment.AssignmentId);
      }

      return result;
    }
    #endregion
  }
}
