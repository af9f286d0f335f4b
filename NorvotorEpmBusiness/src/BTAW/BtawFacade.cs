/*
 * Exposes static entry points for the BTAW checks and user messages. Each method builds a new
 * operation or message object from the instance URL and configuration path, makes one call on it
 * and returns the result. No state is kept between calls. The message methods also need a local
 * directory and an lcId, and they read Messages only after the generating or adding call has run
 * on that same new object.
 */
using Norvotor.Epm.Business.BTAW;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using System;
using System.Collections.Generic;
using Norvotor.Epm.BusinessEntities.Btaw;

namespace Norvotor.Epm.Business.Btaw
{
	public class BtawFacade
	{
		/// <summary>
		/// Passes the check flags and the old and new budget code and OBS values unchanged to
		/// DoObsBudgetCodeChecksOperation, which returns one result object for each of the four
		/// values.
		/// </summary>
		public static Results DoObsBudgetCodeChecks(string instanceUrl, string epmConfigPath, BudgetCodeChecks bcChecks,
			ObsChecks obsChecks, string oldBc, string oldObs, string newBc, string newObs, System.Guid? projectId, System.Guid? taskUid)
		{
			var resultDoObsBudgetCodeChecks = new DoObsBudgetCodeChecksOperation(instanceUrl, epmConfigPath)
				.Execute(bcChecks, obsChecks, oldBc, oldObs, newBc, newObs, projectId, taskUid);

			return resultDoObsBudgetCodeChecks;
		}

		/// <summary>
		/// Builds a new operation on every call, so nothing is cached between two lookups for the
		/// same pair of OBS values.
		/// </summary>
		public static string GetObsReorg(string instanceUrl, string epmConfigPath, string existingObs, string newObs)
		{
			return new GetObsReorgOperation(instanceUrl, epmConfigPath).Execute(existingObs, newObs);
		}

		/// <summary>
		/// Both ids are nullable and are passed through as they are, so a null project or task
		/// reaches the operation unchanged.
		/// </summary>
		public static ActualWorkOnTask GetTsActualWorkOnTaskOperation(string instanceUrl, string epmConfigPath, System.Guid? projectUid, System.Guid? taskUid)
		{
			return new GetTsActualWorkOnTaskOperation(instanceUrl, epmConfigPath).Execute(projectUid, taskUid);
		}

		/// <summary>
		/// The ids are required here, but the returned date is nullable, so callers must handle the
		/// case where no date comes back.
		/// </summary>
		public static System.DateTime? GetFristRegistrationDateOnTask(string instanceUrl, string epmConfigPath, System.Guid projUid, System.Guid taskUid)
		{
			return new GetFristRegistrationDateOnTaskOperation(instanceUrl, epmConfigPath).Execute(projUid, taskUid);
		}

		/// <summary>
		/// Each call creates its own decider, so Messages holds only what this GenerateMessages
		/// call produced and nothing from earlier calls.
		/// </summary>
		public static IEnumerable<BtawMessage> GetBudgetCodeMessages(string instanceUrl, string epmConfigPath, string localDirectory, int lcId, 
			Results result, Task task, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate,
			System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode,
			string newObs, string oldObs)
		{
			var bcDecider = new BudgetCodeDecider(instanceUrl, epmConfigPath, localDirectory, lcId);
			bcDecider.GenerateMessages(result, task, deleteAction, hasEnterpriseResources, startDate, endDate, 
				cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
			return bcDecider.Messages;
		}

		/// <summary>
		/// Takes the same arguments and follows the same steps as GetBudgetCodeMessages, and it
		/// also builds a BudgetCodeDecider.
		/// </summary>
		public static IEnumerable<BtawMessage> GetObsMessages(string instanceUrl, string epmConfigPath, string localDirectory, int lcId, 
			Results result, Task task, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate,
			System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode,
			string newObs, string oldObs)
		{
			var bcDecider = new BudgetCodeDecider(instanceUrl, epmConfigPath, localDirectory, lcId);
			bcDecider.GenerateMessages(result, task, deleteAction, hasEnterpriseResources, startDate, endDate,
				cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
			return bcDecider.Messages;
		}
		/// <summary>
		/// A new MiscMessages collects exactly one message about the given task, and its Messages
		/// list is returned.
		/// </summary>
		public static IEnumerable<BtawMessage> GetMessageTaskContainsActualWorkBc(string instanceUrl, string epmConfigPath, string localDirectory, int lcId, Task task)
		{
			var miscMessages = new MiscMessages(instanceUrl, epmConfigPath, localDirectory, lcId);
			miscMessages.AddMessageTaskContainsActualWorkBc(task);
			return miscMessages.Messages;
		}

		/// <summary>
		/// Needs no task input: a new MiscMessages gets one fixed message added and its list is
		/// returned. The method below follows the same pattern.
		/// </summary>
		public static IEnumerable<BtawMessage> GetMessageNotAllowedToChangeTheField(string instanceUrl, string epmConfigPath, string localDirectory, int lcId)
		{
			var miscMessages = new MiscMessages(instanceUrl, epmConfigPath, localDirectory, lcId);
			miscMessages.AddMessageNotAllowedToChangeTheField();
			return miscMessages.Messages;
		}

		public static IEnumerable<BtawMessage> GetMessageNotConnectedToProjectServer(string instanceUrl, string epmConfigPath, string localDirectory, int lcId)
		{
			var miscMessages = new MiscMessages(instanceUrl, epmConfigPath, localDirectory, lcId);
			miscMessages.AddMessageNotConnectedToProjectServer();
			return miscMessages.Messages;
		}

		public static decimal GetActualWorkOnAssignmentByAssignmentUid(string instanceUrl, string epmConfigPath, Guid assnUid)
		{
			var actualWork = new GetActualWorkOnAssignmentByAssignmentUidOperation(instanceUrl, epmConfigPath).Execute(assnUid);
			return actualWork;
		}
	}
}
