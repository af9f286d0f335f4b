/*
 * Decides which OBS messages a task change produces. Deleting a task that has positive actual work
 * on enterprise resources yields one fixed message. Every non-delete change passes all inputs to a
 * newly built NewObsDecider and appends that decider's messages here.
 */
using System;
using Norvotor.Epm.BusinessEntities.Btaw;

namespace Norvotor.Epm.Business.Btaw
{
    internal class ObsDecider : BtawMessagesBase
    {
        public ObsDecider(String instanceUrl, String epmConfigPath, String localDirectory, Int32 lcId)
            : base(instanceUrl, epmConfigPath, localDirectory, lcId)
        {
        }

        public override void GenerateMessages(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
        {
            if (hasEnterpriseResources && actualWork > 0)
            {
                // Deleting a task with actual work on enterprise resources gets only this message,
                // and the new OBS is not checked.
                if (deleteAction)
                {
                    AddMessageTaskContainsActualWorkBc(task);
                }
                else
                {
                    CheckNewObs(result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
                }
            }
            else
            {
                // Covers tasks without enterprise resources or without positive actual work; a
                // delete in this case adds no message at all.
                if (!deleteAction)
                {
                    CheckNewObs(result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
                }
            }
        }

        private void CheckNewObs(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
        {
            // A new NewObsDecider is built on each call with this instance's configuration values.
            // Its messages are copied into this object through AppendMessages only after
            // GenerateMessages has run, so the call order matters.
            var newObsDecider = new NewObsDecider(InstanceUrl, EpmConfigPath, LocalDirectory, LcId);
            newObsDecider.GenerateMessages(result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
            AppendMessages(newObsDecider.Messages);
        }
    }
}
