/*
 * Flags assignment rows that have neither a resource assignment start nor an end while OBS_exists
 * is nonzero. Each such row gets a message using the no-corresponding-person-record text. The
 * flagged rows are also removed from the caller's sequence through the ref parameter, so checks
 * that run later skip them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    /// <summary>
    /// Deployment checker
    /// </summary>
    class CheckDeploymentOperation : ValidationChecksOperation
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="instanceUrl"></param>
        /// <param name="epmConfigPath"></param>
        public CheckDeploymentOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// resourceAssignments is replaced only when the rule is enabled. Otherwise the caller's
        /// sequence is returned unchanged.
        /// </summary>
        internal List<Message> Execute(IEnumerable<RulesInfoRow> configuration, int lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheetChanges, AssignmentTableDataTable assnUidTable, IEnumerable<ObsInfoRow> obsRows, ref IEnumerable<ResourceAssignmentsInfoRow> resourceAssignments)
        {
            List<Message> messages = new List<Message>();

            //check if Check Deployment should occur
            if (DoCheck(configuration, new[] { "Check Deployment" }))
            {
                var bwinValue = GetBWinValue(configuration, "Check Deployment");
                EpmTracing.TraceMessage("CheckDeploymentOperation: bwinValue:{0}", bwinValue);
                {
                    // A row must have both dates null to match. A row with only one date missing
                    // is left for the deployment time periods check.
                    var filteredAssignments = resourceAssignments.Where(a => a.IsResourceAssignment_startNull() && a.IsResourceAssignment_endNull() && a.OBS_exists != 0);
                    // The following Except is deferred and re-evaluates this filter whenever the
                    // caller enumerates it. It compares rows with the default equality and also
                    // drops duplicate rows from the result.
                    EpmTracing.TraceMessage("CheckDeploymentOperation: filteredAssignments.Count:{0}", filteredAssignments.Count());

                    //filter resource assignments
                    resourceAssignments = resourceAssignments.Except(filteredAssignments);

                    foreach (var assn in filteredAssignments)
                    {
                        EpmTracing.TraceDataRow(assn);
                        var messageText = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.System,
                            PwaValidationMessage.SummaryValidationErrorMessageResourceHasNoCorrespondingPersonRecordInPortfolioERP, lcId, sourceOfAssignments, assn.IsOBSnameNull() ? "" : assn.OBSname);
                        EpmTracing.TraceMessage("CheckDeploymentOperation: AddMessage:{0}", messageText);
                        // Every message from this check carries the same bwin value, which is read
                        // once before the loop.
                        var message = new Message(assn.ASSN_UID, bwinValue, messageText);
                        messages.Add(message);
                    }
                }
            }
            return messages;
        }
    }
}
