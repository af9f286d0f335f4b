/*
 * Reports each week that the missing-timesheets query returns for the resource, under the "Check
 * Gaps" rule. Execute asks the MissingTimesheets table adapter for rows keyed by resource and
 * timesheet. It turns each returned row into one translated message that carries the rule's
 * configured value. The list stays empty when the rule is off or no rows come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class CheckGapsOperation : ValidationChecksOperation
    {
        public CheckGapsOperation(String instanceUrl, String epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public List<Message> Execute(TimeSheet timeSheetData, Int32 lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<RulesInfoRow> rulesInfo)
        {
            EpmTracing.TraceMessage("CheckGapsOperation");
            List<Message> result = new List<Message>();

            if (DoCheck(rulesInfo, "Check Gaps"))
            {
                using (MissingTimesheetsTableAdapter da_SP_PWA_Rules_GetMissingTimesheets = new MissingTimesheetsTableAdapter(this.InstanceUrl, this.EpmConfigPath))
                {
                    Guid resourceUid = timeSheetData.ResourceId;
                    Guid timesheetUid = timeSheetData.TimeSheetId;
                    EpmTracing.TraceMessage("CheckGapsOperation: SP_PWA_Rules_GetMissingTimesheets_byResUIDandTSuid resourceUid:{0}, timesheetUid:{1}", resourceUid, timesheetUid);
                    MissingTimesheetsDataTable missingTimesheetsTable = da_SP_PWA_Rules_GetMissingTimesheets.GetByResourceUidAndTimeSheetUid(resourceUid, timesheetUid);
                    EpmTracing.TraceMessage("CheckGapsOperation: missingTimesheetsTable.Count:{0}", missingTimesheetsTable.Count());
                    if (missingTimesheetsTable.Count > 0)
                    {
                        // The value is read once and shared by all gap messages; these messages
                        // carry no assignment id, unlike the OBS checks.
                        Decimal bWinValue = GetBWinValue(rulesInfo, "Check Gaps");
                        EpmTracing.TraceMessage("CheckGapsOperation: bWinValue:{0}", bWinValue);
                        foreach (MissingTimesheetsRow row in missingTimesheetsTable)
                        {
                            // Week start and finish appear as day/month/year; the '/' in the
                            // format string is replaced by the current culture's date separator.
                            String message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.Timesheet, PwaValidationMessage.TimesheetGaps_MissingTimesheet, lcId, sourceOfAssignments, row.WeekName, row.WeekStartDate.ToString("dd/MM/yyyy"), row.WeekFinishDate.ToString("dd/MM/yyyy"));
                            EpmTracing.TraceMessage("CheckGapsOperation: AddMessage:{0}", message);
                            Message newItem = new Message(bWinValue, message);
                            result.Add(newItem);
                        }
                    }
                }
            }

            return result;
        }
    }
}
