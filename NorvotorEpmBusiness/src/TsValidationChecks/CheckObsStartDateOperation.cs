/*
 * Reports each existing OBS row whose start date is later than the timesheet start, with one
 * message per row tied to the row's assignment UIDs and showing the OBS name and start date.
 * Execute gates on the "Check OBS Start Date" rule and reads its severity once. It scans
 * obsInfoTable without reassigning it, so the ref sequence goes back to the caller unchanged.
 */
namespace Norvotor.Epm.Business.TsValidationChecks
{
    using System.Collections.Generic;
    using System.Linq;
    using Norvotor.Epm.BusinessEntities.TsValidationChecks;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Common.Utility;
    using Norvotor.Epm.Entities.TsValidationChecks;

    /// <summary>
    /// Check OBS start date.
    /// </summary>
    class CheckObsStartDateOperation : ValidationChecksOperation
    {
        public CheckObsStartDateOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {   
        }

        /// <summary>
        /// Execute operation.
        /// </summary>
        /// <param name="rulesInfo">Rules info.</param>
        /// <param name="lcId">Culture Language ID.</param>
        /// <param name="sourceOfAssignments">Source of assignments.</param>
        /// <param name="timesheet">Timesheet.</param>
        /// <param name="obsInfoTable">OBS - Attribute info table.</param>
        internal List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet, ref IEnumerable<ObsInfoRow> obsInfoTable)
        {
            List<Message> messages = new List<Message>();

            if (DoCheck(rulesInfo, "Check OBS Start Date"))
            {
                // get bwin value                  
                var bwinValue = GetBWinValue(rulesInfo, "Check OBS Start Date");
                EpmTracing.TraceMessage("CheckObsStartDateOperation: bwinValue:{0}", bwinValue);

                // get timesheet start date
                var timesheetHighDate = timesheet.StartDateTime;
                // Here timesheetHighDate is the start itself. The comparison below is strict and
                // includes the time of day: an OBS starting exactly at the timesheet start is not
                // reported, but one starting later that same day is.
                EpmTracing.TraceMessage("CheckObsStartDateOperation: timesheetHighDate:{0}", timesheetHighDate);

                // Count walks the sequence for tracing and the foreach walks it again, so a
                // deferred query is evaluated twice.
                EpmTracing.TraceMessage("CheckObsStartDateOperation: obsInfoTable.Count:{0}", obsInfoTable.Count());
                foreach (ObsInfoRow obs in obsInfoTable)
                {
                    // The null test comes before reading OBS_start because a typed row throws on a
                    // null column. Rows not flagged as existing are skipped.
                    if (obs.OBS_exists == 1 && !obs.IsOBS_startNull() && obs.OBS_start > timesheetHighDate)
                    {
                        EpmTracing.TraceDataRow(obs);

                        // get obs names
                        string obsName = obs.IsOBSnameNull() ? "" : obs.OBSname;

                        // get message info
                        string messageText =
                            new ErrorMessage(InstanceUrl, EpmConfigPath).
                            GetTranslated(
                                ErrorMessageArea.TSApproval,
                                PwaValidationMessage.ObsStartDateLaterThenTimesheetDate,
                                lcId,
                                sourceOfAssignments,
                                obsName,
                                obs.OBS_start.ToString("dd/MM/yyyy"));

                        EpmTracing.TraceMessage("CheckObsStartDateOperation: AddMessage:{0}", messageText);

                        // create message
                        Message message = new Message(obs.Assn_UIDs, bwinValue, messageText);
                        messages.Add(message);
                    }
                }
            }
            return messages;
        }
    }
}
