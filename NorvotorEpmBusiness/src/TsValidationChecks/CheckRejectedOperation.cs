/*
 * Reports assignments whose timesheet lines were rejected, with one message per assignment naming
 * the task, the WprdName value and the week range. Gated on the "Check Rejected" rule, Execute
 * first asks RejectedLinesTableAdapter for rejections tied to the resource and timesheet. Only
 * when that gives nothing does it take the current timesheet's lines with status Rejected and look
 * up their task details through TaskAssignmentInfoTableAdapter. Both lookups project rows into
 * RecjectedTaskInfo, which Execute turns into messages.
 */
namespace Norvotor.Epm.Business.TsValidationChecks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
    using Norvotor.Epm.Data.TsValidation;
    using Norvotor.Epm.BusinessEntities.TsValidationChecks;
    using Norvotor.Epm.Common.Utility;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Entities.TsValidationChecks;

    /// <summary>
    /// Common shape for both lookups, so Execute formats a message the same way whichever source
    /// gave the row.
    /// </summary>
    class RecjectedTaskInfo
    {
        public Guid AssnUid;
        public string TaskName;
        public string WprdName;
        public DateTime WeekStart;
        public DateTime WeekEnd;
    }

    /// <summary>
    /// Check rejected.
    /// </summary>
    class CheckRejectedOperation : ValidationChecksOperation
    {
        public CheckRejectedOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {   
        }

        public List<Message> Execute(TimeSheet timeSheetData, int lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<RulesInfoRow> rulesInfo)
        {
            var messages = new List<Message>();

            // do check rejected ?
            if (DoCheck(rulesInfo, "Check Rejected"))
            {
                // get assignments rejected from the previous timesheets
                var recjectedAssignments = GetAssignmentsRejectedInPreviousTimsheets(timeSheetData);

                // if no assignments are rejected from the previous timesheets, 
                // then get the assignments rejected in the current timesheet 
                // in the following round trip on the timesheet
                if (!recjectedAssignments.Any())
                {
                    // Reached only when the earlier lookup yields no rows; the two sources are
                    // never combined. That lookup's projection is lazy, so Any and the foreach
                    // each run it and build their own objects.
                    recjectedAssignments = GetAssignmentsRejectedInCurrentTimesheet(timeSheetData);
                }

                // process assignments
                foreach (var assignment in recjectedAssignments)
                {
                    // get bwin value
                    var bwinValue = GetBWinValue(rulesInfo, "Check Rejected");

                    // get message text
                    string messageText = 
                        new ErrorMessage(InstanceUrl, EpmConfigPath).
                        GetTranslated(
                            ErrorMessageArea.TSApproval, 
                            PwaValidationMessage.TsHasToBeReorganized, 
                            lcId, 
                            sourceOfAssignments, 
                            assignment.TaskName,
                            assignment.WprdName, 
                            assignment.WeekStart.ToString("dd/MM/yyyy"),
                            assignment.WeekEnd.ToString("dd/MM/yyyy"));

                    //create a message and add it to messages collection
                    Message message = new Message(assignment.AssnUid, bwinValue, messageText);
                    messages.Add(message);
                }
            }
            return messages;
        }

        private IEnumerable<RecjectedTaskInfo> GetAssignmentsRejectedInCurrentTimesheet(TimeSheet timeSheetData)
        {
            // get assignmant info
            using (TaskAssignmentInfoTableAdapter ta = new TaskAssignmentInfoTableAdapter(InstanceUrl, EpmConfigPath))
            {
                AssignmentTableDataTable assignmentsTable = new AssignmentTableDataTable();
                // Only lines with status Rejected are sent, and each one adds its AssignmentId as
                // one row of the table parameter.
                var taskAssignments = timeSheetData.Assignments.Where(ass => ass.Status == Microsoft.Office.Project.Server.Library.TimesheetEnum.LineStatus.Rejected);
                foreach (var assignment in taskAssignments)
                {
                    assignmentsTable.AddAssignmentTableRow(assignment.AssignmentId);
                }
                // The week is derived from the timesheet start: start plus 6 days gives an
                // inclusive seven-day range, so a Monday start ends on Sunday.
                return ta.GetAssignmentInfoByTsUidAndAssnUidTable(timeSheetData.TimeSheetId, assignmentsTable).
                    Select(r => new RecjectedTaskInfo()
                        {
                            AssnUid = r.ASSN_UID, TaskName = r.TASK_NAME, WprdName = r.WPRD_NAME, WeekStart = timeSheetData.StartDateTime, 
                            WeekEnd = timeSheetData.StartDateTime.AddDays(6)
                        });
            }
        }

        private IEnumerable<RecjectedTaskInfo> GetAssignmentsRejectedInPreviousTimsheets(TimeSheet timeSheetData)
        {
            // get rejected lines
            using (RejectedLinesTableAdapter rl = new RejectedLinesTableAdapter(InstanceUrl, EpmConfigPath))
            {            
                // Week dates come from each rejected row, so messages for earlier timesheets show
                // those weeks, not the current one.
                return rl.GetByResourceUidAndTimeSheetUid(timeSheetData.ResourceId, timeSheetData.TimeSheetId).
                    Select(r => 
                        new RecjectedTaskInfo() { AssnUid = r.AssigngmentUid, TaskName = r.TaskName, WprdName = r.WeekName, 
                            WeekStart = r.WeekStartDate, WeekEnd = r.WeekFinishDate});
            }
        }
    }
}
