/*
 * Decides which budget-code messages apply when a task is changed or deleted, using the
 * precomputed old-budget-code check results in Results. In several non-delete cases it passes the
 * full input on to a NewBudgetCodeDecider and appends that decider's messages to its own.
 */
using System;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.BusinessEntities.Btaw;

namespace Norvotor.Epm.Business.Btaw
{
    internal class BudgetCodeDecider : BtawMessagesBase
    {
   
        public BudgetCodeDecider(string instanceUrl, string epmConfigPath, string localDirectory, int lcId)
            : base(instanceUrl, epmConfigPath, localDirectory, lcId)
        {
        }

        public override void GenerateMessages(Results result, Task task, 
            bool deleteAction, bool hasEnterpriseResources, DateTime startDate, DateTime endDate, 
            DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, 
            string oldBudgetCode, string newObs, string oldObs)
        {
            BudgetCodeResults oldBcResults = result.OldBudgetCodeResults;


            // The branches are tested in order, and together they cover every input, so exactly
            // one runs. A failed managed-period test wins over the archive checks, the next two
            // branches split on the archived flag, and the last covers no enterprise resources or
            // no actual work. For example, with enterprise resources, 8 hours of work, the managed
            // period passed, not archived, closed failed and no delete, the closed message names
            // the old budget code.
            if (hasEnterpriseResources && actualWork > 0 && result.ManagedPeriodsLimitDateTestFailed)
            {
                AddMessageActualWorkOutsideOfManagedPeriod(task, managedPeriodsLimitDate);
            }
            else if (hasEnterpriseResources && actualWork > 0 && (!oldBcResults.CheckBcIsNotArchivedFailed))
            {
                if (oldBcResults.CheckBcIsNotClosedFailed)
                {
                    if (deleteAction) AddMessageTaskContainsActualWorkBc(task);
                    else AddMessageBcClosedForTimeRegistration(task, oldBudgetCode);
                }
                else
                {
                    if (deleteAction) AddMessageTaskContainsActualWorkBc(task);
                    else
                        CheckNewBudgetCode(result, task, deleteAction, hasEnterpriseResources, startDate, endDate,
                            cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs,
                            oldObs);
                }
            }
            else if (hasEnterpriseResources && actualWork > 0 && oldBcResults.CheckBcIsNotArchivedFailed)
            {
                if (deleteAction) AddMessageTaskContainsActualWorkBc(task);
                else
                    CheckNewBudgetCode(result, task, deleteAction, hasEnterpriseResources, startDate, endDate,
                        cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
            }
            else if (!hasEnterpriseResources || actualWork <= 0)
            {
                // Without enterprise resources or recorded work, a delete adds no message; only a
                // change goes on to check the new code.
                if (!deleteAction)
                    CheckNewBudgetCode(result, task, deleteAction, hasEnterpriseResources, startDate, endDate,
                        cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
            }

        }

        private void CheckNewBudgetCode(Results result, Task task, bool deleteAction, bool hasEnterpriseResources, 
            DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork, 
            string newBudgetCode, string oldBudgetCode, string newObs, string oldObs)
        {
            // A new decider is built on each call; its base constructor skips reloading the action
            // levels once they have loaded.
            NewBudgetCodeDecider ncDecider = new NewBudgetCodeDecider(InstanceUrl, EpmConfigPath, LocalDirectory, LcId);
            ncDecider.GenerateMessages(result, task, deleteAction, hasEnterpriseResources, 
                startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, 
                oldBudgetCode, newObs, oldObs);
            AppendMessages(ncDecider.Messages);
        }
    }
}
