/*
 * Runs the four OBS checks for a timesheet's assignments. When any of their rules is active,
 * Execute loads the OBS info rows for the listed assignments once. It passes the same row sequence
 * through the empty, exists, start-date and end-date checks in that order. It concatenates their
 * messages and hands the final sequence back to the caller.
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
    internal class CheckObsOperation : ValidationChecksOperation
    {
        public CheckObsOperation(String instanceUrl, String epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        #region Check OBS empty + Check OBS Exists + Check OBS Start Date + Check OBS End Date

        internal List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, Int32 lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet, AssignmentTableDataTable assnUidTable, out IEnumerable<ObsInfoRow> obsRows)
        {
            List<Message> result = new List<Message>();
            // Callers get null here when none of the four rules is active, so they must allow for
            // it.
            obsRows = null;
            
            if (   DoCheck(rulesInfo, "Check OBS empty")
                || DoCheck(rulesInfo, "Check OBS exists")
                || DoCheck(rulesInfo, "Check OBS Start Date")
                || DoCheck(rulesInfo, "Check OBS End Date"))
            {
                using (ObsInfoTableAdapter da = new ObsInfoTableAdapter(this.InstanceUrl, this.EpmConfigPath))
                {
                    // The data table is not tied to the adapter's using block, so obsRows stays
                    // usable after Execute returns.
                    ObsInfoDataTable obsInfoTable = da.GetByAssignmentUidTable(assnUidTable, timesheet.ResourceId, timesheet.TimeSheetId);
                    // A deferred LINQ query over the loaded table; the Count below enumerates it
                    // once, just for tracing.
                    obsRows = from obs in obsInfoTable select obs;
                    EpmTracing.TraceMessage("CheckObsOperation: obsRows.Count:{0}", obsRows.Count());
                    // Each check receives obsRows by ref and may replace it, so a later check sees
                    // what the earlier ones left. Reordering these calls can change the results
                    // and what the caller receives.
                    result.AddRange(new CheckObsEmptyOperation(InstanceUrl, EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, ref obsRows));
                    result.AddRange(new CheckObsExistsOperation(InstanceUrl, EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, ref obsRows));
                    result.AddRange(new CheckObsStartDateOperation(InstanceUrl, EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, ref obsRows));
                    result.AddRange(new CheckObsEndDateOperation(InstanceUrl, EpmConfigPath).Execute(rulesInfo, lcId, sourceOfAssignments, timesheet, ref obsRows));
                }
            }
            return result;
        }        
        #endregion

    }
}
