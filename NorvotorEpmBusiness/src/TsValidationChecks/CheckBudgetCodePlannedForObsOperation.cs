/*
 * Reports assignments whose budget code and OBS both exist but whose combination is not on the
 * planned tactical-budget list. It runs only when the "Check Budget Code planned for OBS" rule is
 * enabled and its weight is above zero. Each tactical row that passes the filter is joined by
 * assignment UID to its budget-code row and its OBS row. Rows lacking either partner, or whose OBS
 * row is not valid, are skipped with at most a trace line. Every remaining row yields one weighted
 * message naming the OBS, the task and the budget code.
 */
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    class CheckBudgetCodePlannedForObsOperation : ValidationChecksOperation
    {
      
        public CheckBudgetCodePlannedForObsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// Checks:
        /// That the ACT_BUDGETCODE is on the OBS-code defined in TSP_TACTICALBUDGET.CATGRP_OBS for the associated task(tactical file type).” 
        /// 
        /// </summary>
        public List<Message> Execute(IEnumerable<RulesInfoRow> rulesInfo, int lcId, SourceOfAssignments sourceOfAssignments,
            IEnumerable<TacticalBudgetAndTacticalFileTypeObsRow> tacticalInfoTable, IEnumerable<BudgetCodeInfoRow> budgetCodeInfo, 
            IEnumerable<ObsInfoRow> obsInfo)
        {
            var messages = new List<Message>();

            if (DoCheck(rulesInfo, "Check Budget Code planned for OBS"))
            {
                var bwinValue = GetBWinValue(rulesInfo, "Check Budget Code planned for OBS");

                EpmTracing.TraceMessage("CheckBudgetCodePlannedForObsOperation: bwinValue:{0}", bwinValue);
                if (bwinValue > 0m)
                {
                    EpmTracing.TraceMessage("CheckBudgetCodePlannedForObsOperation: tacticalInfoTable");
                    EpmTracing.TraceDataRows(tacticalInfoTable);
                    EpmTracing.TraceMessage("CheckBudgetCodePlannedForObsOperation: budgetCodes");
                    EpmTracing.TraceDataRows(budgetCodeInfo);

                    // Only rows that pass all three flags go on. A row with OBS_exists 1,
                    // BC_exists 1 and TacticalBudget_exists 1 is planned and raises nothing.
                    foreach (var tacticalInfo in tacticalInfoTable.Where(t =>
                            t.OBS_exists != 0 && // The OBS-DEPID code defined in the timesheet(field F15) is existing in PWA,
                            t.BC_exists != 0 && // and budgetcode exists
                            t.TacticalBudget_exists == 0 // The budget code combination is NOT on the planned list (TACTICALBUDGET table)
            ))
                    {
                        // FirstOrDefault takes the first row when several share the assignment UID
                        // and gives null when none do; the guard below handles the null.
                        var budgetCode = budgetCodeInfo.FirstOrDefault(bc => bc.ASSN_UID == tacticalInfo.ASSN_UID);

                        var theOBS = obsInfo.FirstOrDefault(o => o.Assn_UIDs == tacticalInfo.ASSN_UID);


                        if (budgetCode == null || theOBS == null)
                        {
                            // Previously catched by Check Budgetcode exist - but unclear why checked multiple times...
                            EpmTracing.TraceMessage("CheckBudgetCodePlannedForObsOperation:For assn_uid:{0}:obs:{1},bc:{2}.",
                                tacticalInfo.ASSN_UID,
                                theOBS == null ? "null" : "not null",
                                budgetCode == null ? "null" : "not null"
                                );
                            continue;
                        }

                        EpmTracing.TraceDataRow(budgetCode);
                        EpmTracing.TraceDataRow(theOBS);
                        if (!theOBS.OBS_Isvalid)
                        {
                            // Previously catches by Check OBS exists
                            continue;
                        }

                        // The OBS name and budget code come from the tactical row, while the task
                        // ID and name come from the matched budget-code row.
                        string message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(
                            ErrorMessageArea.TsCheckedInAssignments, PwaValidationMessage.TsValidationRuleBudgetNotPlannedInSa,
                            lcId, sourceOfAssignments,
                            tacticalInfo.OBSname, FormatTaskName(sourceOfAssignments, budgetCode.Task_ID, budgetCode.Task_Name), tacticalInfo.BudgetCode
                            );
                        EpmTracing.TraceMessage("CheckBudgetCodePlannedForObsOperation:Adding message:{0}", message);
                        // The message is keyed by the tactical row's assignment UID, so two
                        // filtered rows for the same assignment give two messages.
                        messages.Add(new Message(tacticalInfo.ASSN_UID, bwinValue, message));
                    }
                }
            }
            return messages;

        }
    }
}
