/*
 * Builds one weighted warning for each period in which the timesheet's resource has orphan rows,
 * as returned by the orphans adapter for this timesheet and resource. It runs only when the "Check
 * Orphans" rule is enabled. Its messages are built without an assignment UID, and the adapter is
 * disposed once they are built.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    class CheckOrphansOperation : ValidationChecksOperation
    {
        public CheckOrphansOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public List<Message> Execute(TimeSheet timesheet, int lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<RulesInfoRow> rulesInfo)
        {
            EpmTracing.TraceMessage("CheckOrphansOperation");
            var messages = new List<Message>();

            if (DoCheck(rulesInfo, "Check Orphans"))
            {
                var bwin = GetBWinValue(rulesInfo, "Check Orphans");
                var resUid = timesheet.ResourceId;
                var tsUid = timesheet.TimeSheetId;

                EpmTracing.TraceMessage("CheckOrphansOperation: bwin:{0}, resUid:{1}, tsUid:{2}", bwin, resUid, tsUid);
                using (var adapter = new OrphansTableAdapter(InstanceUrl, EpmConfigPath))
                {
                    var orphanTable = adapter.GetPerviousAndCurrentOrphansByResUidAndTsUid(tsUid, resUid);

                    foreach (Norvotor.Epm.Entities.TsValidationChecks.OrphansRow Row in orphanTable)
                        EpmTracing.TraceDataRow(Row);


                    // Rows are grouped by period name, and each group's start date is taken from
                    // its first row. The end date is that start plus six days, so a period
                    // starting on day 1 of a month reports day 7 as its end, covering seven days
                    // inclusive.
                    var periodWithOprhans = orphanTable.GroupBy(o => o.WPRD_NAME)
                        .Select(p => new
                        {
                            WPRD_START_DATE = p.Select(o => o.WPRD_START_DATE).First(),
                            WPRD_END_DATE = p.Select(o => o.WPRD_START_DATE).First().AddDays(6),
                            PRD_NAME = p.Key
                        });

                    foreach (var periodWithOprhan in periodWithOprhans)
                    {
                        EpmTracing.TraceMessage("CheckOrphansOperation.periodWithOprhans: {0} - {1}",
                            periodWithOprhan.PRD_NAME, periodWithOprhan.WPRD_START_DATE);
                        // Both dates are formatted day/month/year with a fixed pattern before
                        // being handed to the translated message.
                        string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(
                            ErrorMessageArea.TsCheckedInAssignments, PwaValidationMessage.TsValidationRuleOrphaned,
                            lcId, sourceOfAssignments,
                            periodWithOprhan.PRD_NAME, periodWithOprhan.WPRD_START_DATE.ToString("dd/MM/yyyy"),
                            periodWithOprhan.WPRD_END_DATE.ToString("dd/MM/yyyy"));
                        // One message is added per period, so several orphan rows in the same
                        // period give a single message.
                        messages.Add(new Message(bwin, message));
                    }
                }
            }
            return messages;
        }
    }
}
