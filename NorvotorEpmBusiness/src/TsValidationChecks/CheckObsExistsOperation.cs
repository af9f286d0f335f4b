/*
 * Reports every OBS row that is not an existing, valid leaf, with one message per row naming the
 * OBS and the task. Through the ref parameter it also removes those rows from the caller's
 * obsInfoTable. Execute gates on the "Check OBS exists" rule, reads its severity once, gathers the
 * failing rows into a list, narrows the sequence and then builds the messages.
 */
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
    /// Check OBS exists.
    /// </summary>
    class CheckObsExistsOperation : ValidationChecksOperation
    {
        public CheckObsExistsOperation(string instanceUrl, string epmConfigPath)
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
            var messages = new List<Message>();

            // check OBS exists
            if (DoCheck(rulesInfo, "Check OBS exists"))
            {
                // get bwin value  
                var bwinValue = GetBWinValue(rulesInfo, "Check OBS exists");
                EpmTracing.TraceMessage("CheckObsExistsOperation: bwinValue:{0}", bwinValue);

                // get only not existing OBSs
                var nonExistingOBSs = obsInfoTable.Where(obsInfo => !(obsInfo.OBS_exists == 1 && !obsInfo.IsOBS_IsvalidNull() && obsInfo.OBS_Isvalid && obsInfo.OBS_IsLeaf)).ToList();
                // A row passes only if it exists, has a non-null validity flag set to true, and is
                // a leaf. IsOBS_IsvalidNull is tested before OBS_Isvalid, so a null flag counts as
                // failing instead of being read. ToList fixes the failing set, so Except and the
                // loop see the same rows. Except returns a lazy sequence that also drops duplicate
                // rows.
                EpmTracing.TraceMessage("CheckObsExistsOperation: nonExistingOBSs.Count:{0}", nonExistingOBSs.Count());

                // removes not existing OBSs
                obsInfoTable = obsInfoTable.Except(nonExistingOBSs);

                // process not existing OBS
                foreach (var obs in nonExistingOBSs)
                {
                    // get obs names
                    string obsName = obs.IsOBSnameNull() ? "" : obs.OBSname;

                    // A missing OBS name becomes an empty string in the text, while the task part
                    // comes from FormatTaskName.
                    EpmTracing.TraceDataRow(obs);

                    // get message info
                    string messageText =
                        new ErrorMessage(InstanceUrl, EpmConfigPath).
                        GetTranslated(
                            ErrorMessageArea.TSApproval,
                            PwaValidationMessage.ObsNotExist,
                            lcId,
                            sourceOfAssignments,
                            obsName,
                            FormatTaskName(sourceOfAssignments, obs.Task_ID, obs.Task_Name));

                    EpmTracing.TraceMessage("AddMessage:{0}", messageText);

                    // create message
                    Message message = new Message(obs.Assn_UIDs, bwinValue, messageText);
                    // Each message carries the row's Assn_UIDs, so it is tied to the assignments
                    // that use that OBS.
                    messages.Add(message);
                }
            }
     
            return messages;
        }
    }
}
