/*
 * Runs an ordered list of decision delegates that share one signature. Each delegate gets the
 * check results, the task, the dates, the actual work and the old and new budget code and OBS
 * values. The first delegate that returns true ends message generation, so the order in which
 * entries are added decides which rules get a chance to run.
 */
using System;
using System.Collections.Generic;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.BusinessEntities.Btaw;

namespace Norvotor.Epm.Business.Btaw
{
	//Intern
	internal class BtawMessageDecisionBase : BtawMessagesBase
	{
		protected delegate bool BtawMessageDelegate(
			Results result, Task task, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate,
			System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode,
			string newObs, string oldObs
			);


		/// <summary>
		/// Derived classes fill this list. Evaluation follows insertion order, and an empty list
		/// produces no messages.
		/// </summary>
		protected List<BtawMessageDelegate> Deciders;

		protected BtawMessageDecisionBase(string instanceUrl, string epmConfigPath, string localDirectory, int lcId)
			: base(instanceUrl, epmConfigPath, localDirectory, lcId)
		{
			this.Deciders = new List<BtawMessageDelegate>();
		}

		public override void GenerateMessages(
			Results result, Task task, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, 
			System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate , decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs
			)
		{
			// Stops at the first delegate that returns true and skips all later ones. If every
			// delegate returns false, all of them run.
			foreach (var beslisser in Deciders)
			{
				if (beslisser(result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, 
					newBudgetCode, oldBudgetCode, newObs, oldObs))
					return;
			}
		}
	}
}
