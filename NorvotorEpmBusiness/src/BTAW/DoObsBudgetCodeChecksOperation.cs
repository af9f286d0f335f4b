/*
 * Sends the budget code and OBS check flags (as integers), the old and new values and the optional
 * project and task ids to a database check call. It then wraps the four integer outcomes it gets
 * back in a Results object. The adapter is disposed once the result is built.
 */
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.Data.BTAW.BTAWTableAdapters;

namespace Norvotor.Epm.Business.BTAW
{
	// Intern
	internal class DoObsBudgetCodeChecksOperation : Operation
	{
		public DoObsBudgetCodeChecksOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
		{
		}

		public Results Execute(BudgetCodeChecks bcChecks, ObsChecks obsChecks,
							   string oldBc, string oldObs, string newBc, string newObs, System.Guid? projectId, System.Guid? taskUid
			)
		{
			using (var adapter = new ChecksTableAdapter(InstanceUrl, EpmConfigPath))
			{
				// The outputs start at 0 and are filled through the ref arguments below. If the
				// adapter sets one to null, the .Value reads further down throw
				// InvalidOperationException.
				int? newBcResult = 0;
				int? oldBcResult = 0;
				int? newObsResult = 0;
				int? oldObsResult = 0;

				// The OBS outputs are passed old before new. The adapter fills them by position,
				// so their order here decides which value lands in which property.
				adapter.DoObsBudgetCodeChecks(bcChecks.ToInt(), obsChecks.ToInt(), 
					oldBc, oldObs, newBc, newObs, projectId, taskUid,
					ref newBcResult, ref oldBcResult, ref oldObsResult, ref newObsResult
				);
				return new Results
				{
					NewBudgetCodeResults = new BudgetCodeResults(newBcResult.Value),
					OldBudgetCodeResults = new BudgetCodeResults(oldBcResult.Value),
					NewObsResults = new ObsResults(newObsResult.Value),
					OldObsResults = new ObsResults(oldObsResult.Value)
				};
			}
		}
	}
}
