/*
 * Checks that the timesheet's resource belongs to a team for each OBS entry it books against. The
 * HR-prefix-to-OBS table for the resource is loaded once, then each OBS row is matched to its most
 * specific HR prefix row. When no row matches, or the best match is marked excluded, a weighted
 * message naming the resource and the OBS is added under that OBS row's assignment UIDs. The check
 * runs only when the "Check Personnel Number With Team" rule is enabled. The resource name is
 * taken from the first resource-settings row, so that sequence must not be empty.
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
    class CheckPersonnelNumberWithTeamOperation : ValidationChecksOperation
    {
        public CheckPersonnelNumberWithTeamOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }
     

        /// <summary>Perform Check if everyone with a personal task has a team they belong to</summary>
        /// <param name="rulesInfo">List of rules to use for validation</param>
        /// <param name="lcId">The language Id to display error messages in, falls back to generic error message if null.</param>
        /// <param name="sourceOfAssignments"></param>
        /// <returns>List of messages addded to the existing collection in timesheet</returns>
        internal List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments,
            TimeSheet timesheet, IEnumerable<ObsInfoRow> obsInfoTable, IEnumerable<ResourceSettingsRow> resourceSettings)
        {
            var messages = new List<Message>();

            if (DoCheck(rulesInfo, "Check Personnel Number With Team"))
            {
                var bwinValue = GetBWinValue(rulesInfo, "Check Personnel Number With Team");
                EpmTracing.TraceMessage("CheckPersonnelNumberWithTeamOperation: bwinValue:{0}", bwinValue);
                EpmTracing.TraceMessage("CheckPersonnelNumberWithTeamOperation: resUid:{0}", timesheet.ResourceId);
                using (var adapter = new HrPrefixOBSTableAdapter(InstanceUrl, EpmConfigPath))
                {
                    var hrPrefixObsTable = adapter.GetHrPrefixOBSByResUID(timesheet.ResourceId);
                    EpmTracing.TraceMessage("CheckPersonnelNumberWithTeamOperation: hrPrefixObsTable");
                    EpmTracing.TraceDataTable(hrPrefixObsTable);
                    // ExecuteLocal appends to the same messages list this method returns, and it
                    // runs while the adapter is still open.
                    ExecuteLocal(lcId, sourceOfAssignments, obsInfoTable, messages, bwinValue,
                        hrPrefixObsTable, resourceSettings.First().ResourceName);
                }
            }
            return messages;
        }

        private void ExecuteLocal(int lcId, SourceOfAssignments sourceOfAssignments, IEnumerable<ObsInfoRow> obsInfoTable,
            List<Message> messages, decimal bwinValue, HrPrefixOBSDataTable hrPrefixObsTable, string resourceName)
        {
            EpmTracing.TraceMessage("CheckPersonnelNumberWithTeamOperation: ExecuteLocal");
            // OBS completeness
            foreach (var obsInfo in obsInfoTable)
            {
                var prefix = GetFirstOrderedByPrefixLengthAndObsLevel(hrPrefixObsTable, obsInfo);
                // An excluded best match counts as no team even if a less specific, non-excluded
                // row also matches; lower-ranked rows are never consulted.
                if (prefix == null || prefix.Excluded)
                {
                    var obs = obsInfo.IsOBSnameNull() ? "" : obsInfo.OBSname;
                    EpmTracing.TraceDataRow(prefix);
                    EpmTracing.TraceDataRow(obsInfo);

                    string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(
                        ErrorMessageArea.TsCheckedInAssignments, PwaValidationMessage.TsValidationNotPartOfTeam,
                        lcId, sourceOfAssignments,
                        resourceName, obs
                        );
                    EpmTracing.TraceMessage("AddMessage:{0}", message);
                    Message m = new Message(obsInfo.Assn_UIDs, bwinValue, message);
                    messages.Add(m);
                }
            }
        }

        private static HrPrefixOBSRow GetFirstOrderedByPrefixLengthAndObsLevel(
            IEnumerable<HrPrefixOBSRow> hrPrefixObsTable, ObsInfoRow obsInfo)
        {
            // Appending a dot to both sides makes the match whole-segment. OBS "A.B" becomes
            // "A.B." and matches a row for "A" via "A.", while a row for "AB" would need "AB." and
            // does not match. A null OBS name becomes "." and matches only rows with an empty OBS
            // name.
            var obsNameWithDot = (obsInfo.IsOBSnameNull() ? "" : obsInfo.OBSname) + ".";

            HrPrefixOBSRow prefix =
                hrPrefixObsTable
                    .Where(r => obsNameWithDot.StartsWith(r.OBSname + ".")) // This foces the following "OrderBys" to be by preference, since we can't order by a boolean
                    .OrderByDescending(r => r.HRprefix.Length)
                    .ThenByDescending(r => ObsLevel(r.OBSname))
                    .FirstOrDefault();
            return prefix;
        }

        private static int ObsLevel(string obsName)
        {
            // The level is the number of dots, so "A" is 0 and "A.B.C" is 2.
            return obsName.Count(c => c == '.');
        }
    }
}
