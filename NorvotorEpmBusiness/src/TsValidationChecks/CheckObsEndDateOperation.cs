/*
 * Reports each existing OBS row whose end date is before the timesheet start plus seven days, with
 * one message per row tied to that row's assignment UIDs. Execute gates on the "Check OBS End
 * Date" rule and reads its severity once. It scans obsInfoTable without reassigning it, so the ref
 * sequence goes back to the caller unchanged.
 */
namespace Norvotor.Epm.Business.TsValidationChecks
{
    using System.Collections.Generic;
    using System.Linq;
    using Norvotor.Epm.BusinessEntities.TsValidationChecks;
    using Norvotor.Epm.Common.Utility;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Entities.TsValidationChecks;

    /// <summary>
    /// Check OBS end date.
    /// </summary>
    class CheckObsEndDateOperation : ValidationChecksOperation
    {
        public CheckObsEndDateOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {   
        }

        /// <summary>
        /// Execute operation.
        /// </summary>
        /// <param name="rulseInfo">Rules info.</param>
        /// <param name="lcId">Culture Language ID.</param>
        /// <param name="sourceOfAssignments">Source of assignments.</param>
        /// <param name="timesheet">Timesheet.</param>
        /// <param name="obsInfoTable">OBS - Attribute info table.</param>
        internal List<Message> Execute(IEnumerable<RulesInfoRow> rulseInfo, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheet, ref IEnumerable<ObsInfoRow> obsInfoTable)
        {
            var messages = new List<Message>();

            // check OBS end date
            if (DoCheck(rulseInfo, "Check OBS End Date"))
            {
                // get bwin value                  
                var bwinValue = GetBWinValue(rulseInfo, "Check OBS End Date");
                EpmTracing.TraceMessage("CheckObsEndDateOperation: bwinValue:{0}", bwinValue);

                // get timehsheet end date
                var timesheetHighDate = timesheet.StartDateTime.AddDays(7);
                // The bound is exclusive and includes the time of day: an OBS ending anywhere
                // within the seven days after the start, including the last day of the week, is
                // reported.
                EpmTracing.TraceMessage("CheckObsEndDateOperation: timesheetHighDate:{0}", timesheetHighDate);

                // Count walks the sequence for tracing, and the foreach walks it again, so a
                // deferred query passed in by the caller is evaluated twice.
                EpmTracing.TraceMessage("CheckObsEndDateOperation: obsInfoTable.Count:{0}", obsInfoTable.Count());
                foreach (var obs in obsInfoTable)
                {
                    // Only rows flagged as existing with a non-null end are compared. The null
                    // test comes first because a typed row throws when a null OBS_end is read.
                    if (obs.OBS_exists == 1 && !obs.IsOBS_endNull() && obs.OBS_end < timesheetHighDate)
                    {                                         
                        // get obs names
                        string obsName = obs.IsOBSnameNull() ? "" : obs.OBSname;

                        EpmTracing.TraceDataRow(obs);

                        // get message info
                        string messageText =
                            new ErrorMessage(InstanceUrl, EpmConfigPath).
                            GetTranslated(
                                ErrorMessageArea.TSApproval,
                                PwaValidationMessage.ObsEndDateBeforeThenTimesheetDate,
                                lcId,
                                sourceOfAssignments,
                                obsName,
                                obs.OBS_end.ToString("dd/MM/yyyy"));

                        EpmTracing.TraceMessage("CheckObsEndDateOperation: AddMessage:{0}", messageText);

                        // create message
                        Message message = new Message(obs.Assn_UIDs, bwinValue, messageText);
                        // Each message carries the row's Assn_UIDs, linking it to the affected
                        // assignments.
                        messages.Add(message);
                    }
                }
            }
            return messages;
        }
    }
}
