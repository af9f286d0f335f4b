/*
 * Message holder whose GenerateMessages always throws InvalidOperationException, so messages reach
 * it only through the base class's public and internal Add methods:
 * AddMessageNotAllowedToChangeTheField, AddMessageNotConnectedToProjectServer and
 * AddMessageTaskContainsActualWorkBc.
 */
using System;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Btaw;

namespace Norvotor.Epm.Business.Btaw
{
    internal class MiscMessages : BtawMessagesBase
    {
        /// <summary>
        /// Construction still goes through the base constructor, which loads the action levels if
        /// they have not yet loaded.
        /// </summary>
        public MiscMessages(string instanceUrl, string epmConfigPath, string localDirectory, int lcId)
            : base(instanceUrl, epmConfigPath, localDirectory, lcId)
        {
        }

        public override void GenerateMessages(Results result, Task task, bool deleteAction, bool hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork, 
            string newBudgetCode, string oldBudgetCode, string newObs, string oldObs)
        {
            throw new InvalidOperationException();
        }

       

        
    }
}
