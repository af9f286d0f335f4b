/*
 * Reports assignments whose budget code and OBS both exist but whose OBS is not allowed on the
 * tactical file type of that budget code. Execute walks the prepared tactical info rows. It emits
 * one message per failing row, tied to the row's assignment id and carrying the rule's configured
 * value.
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
    internal class CheckObsAllowedOnFileTypeOfBudgetCodeOperation : ValidationChecksOperation
    {
        public CheckObsAllowedOnFileTypeOfBudgetCodeOperation(String instanceUrl, String epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        internal List<Message> Execute(IEnumerable<RulesInfoRow> configuration, Int32 lcId, SourceOfAssignments sourceOfAssignments, TimeSheet timesheetChanges, AssignmentTableDataTable assnUidTable, TacticalBudgetAndTacticalFileTypeObsDataTable tacticalInfo, IEnumerable<BudgetCodeInfoRow> budgetCodes, IEnumerable<ObsInfoRow> obsRows)
        {
            
            #region Check OBS allowed on File Type of Budget Code
            
            List<Message> result = new List<Message>();

            if (DoCheck(configuration, "Check OBS allowed on File Type of Budget Code"))
            {
                // Read once; every message from this check shares it.
                Decimal bWinValue = GetBWinValue(configuration, "Check OBS allowed on File Type of Budget Code");
                EpmTracing.TraceMessage("CheckObsAllowedOnFileTypeOfBudgetCodeOperation: bwinValue:{0}", bWinValue);
                EpmTracing.TraceMessage("CheckObsAllowedOnFileTypeOfBudgetCodeOperation: tacticalInfo.Count:{0}", tacticalInfo.Count());
                foreach (TacticalBudgetAndTacticalFileTypeObsRow row in tacticalInfo)
                {
                    // A row fails when the file-type OBS is missing or marked invalid, but only if
                    // the budget code and OBS name are present and both are flagged as existing.
                    // Rows with a null or non-existing budget code or OBS are not reported here.
                    if ((row.TacticalFileTypeOBS_Exists == 0 || row.TacticalFileOBS_valid == false) && !row.IsBudgetCodeNull() && row.BC_exists != 0 && !row.IsOBSnameNull() && row.OBS_exists != 0)
                    {
                        String message = new ErrorMessage(InstanceUrl, EpmConfigPath).GetTranslated(ErrorMessageArea.Timesheet, PwaValidationMessage.ObsBudgetCode_Incompatible, lcId, sourceOfAssignments, row.BudgetCode, row.OBSname);
                        EpmTracing.TraceMessage("CheckObsAllowedOnFileTypeOfBudgetCodeOperation: AddMessage:{0}", message);
                        // Unlike the gap check, the message is bound to the assignment through
                        // ASSN_UID.
                        Message newItem = new Message(row.ASSN_UID, bWinValue, message);
                        result.Add(newItem);
                    }
                }
            }
            return result;
            
            #endregion
        }
    }
}
