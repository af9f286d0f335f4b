namespace Norvotor.Epm.Business.TsValidationChecks
{
    using System.Collections.Generic;
    using System.Linq;
    using Norvotor.Epm.BusinessEntities.TsValidationChecks;
    using Norvotor.Epm.Common.Utility;
    using Norvotor.Epm.Common.Enumerables;
    using Norvotor.Epm.Data.TsValidation;
    using Norvotor.Epm.Entities.TsValidationChecks;
    
    /// <summary>
    /// Check OBS empty.
    /// </summary>
    class CheckObsEmptyOperation : ValidationChecksOperation
    {
        public CheckObsEmptyOperation(string instanceUrl, string epmConfigPath)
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
            // Returns an empty list when the rule is off or no actual work is booked. In those
            // cases obsInfoTable is left unchanged.
            var messages = new List<Message>();

            // check OBS empty
            if (DoCheck(rulseInfo, "Check OBS empty"))
            {
                // get total actual line work
                decimal totalActualWork = timesheet.Assignments.Sum(ass => ass.Actuals.Sum(a => a.WorkInHours));
                // Sums WorkInHours over every actual of every assignment. A timesheet whose
                // entries add up to zero skips the check entirely.
                EpmTracing.TraceMessage("CheckObsEmptyOperation: totalActualWork:{0}", totalActualWork);

                // do check only if actual line work > 0
                if (totalActualWork > 0)
                {
                    // get bwin value                  
                    var bwinValue = GetBWinValue(rulseInfo, "Check OBS empty");
                    EpmTracing.TraceMessage("CheckObsEmptyOperation: bwinValue:{0}", bwinValue);

                    // get all OBS nodes with not filled in OBS
                    var emptyOBSNames = obsInfoTable.Where(obs => obs.IsOBSnameNull() || string.IsNullOrEmpty(obs.OBSname)).ToList();
                    // ToList above takes a snapshot, so the Except below and the loop work on the
                    // same rows. A name made only of spaces counts as filled in.
                    EpmTracing.TraceMessage("CheckObsEmptyOperation: emptyOBSNames.Count:{0}", emptyOBSNames.Count());

                    // removes OBS with not filled in OBS names
                    obsInfoTable = obsInfoTable.Except(emptyOBSNames);

                    // process missing OBSnames
                    foreach (var obs in emptyOBSNames)
                    {
                        // The reported rows were removed from obsInfoTable and handed back through
                        // ref, so checks reading it afterwards do not see them. Except also drops
                        // duplicate rows.
                        EpmTracing.TraceDataRow(obs);

                        // get message info
                        string messageText =
                            new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(
                                ErrorMessageArea.TSApproval,
                                PwaValidationMessage.ObsNameEmpty,
                                lcId,
                                sourceOfAssignments,
                                FormatTaskName(sourceOfAssignments, obs.Task_ID, obs.Task_Name));

                        EpmTracing.TraceMessage("CheckObsEmptyOperation: AddMessage:{0}", messageText);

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
