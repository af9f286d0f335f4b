/*
 * Static entry points for budget code data. Each method opens a trace scope with its inputs and a
 * session, builds an operation bound to the instance URL and config path, and returns what that
 * operation's Execute gives. Only SaveBudgetCodes adds a transaction, so a save either commits
 * whole or not at all. The two read operations at the end of the file each create a table adapter
 * for the same URL and path and return its query result unchanged.
 */
using System.Collections.Generic;
using Nirvana.Core.Common;
using Nirvana.Core.Transactions;
using System.Transactions;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Common.Helpers;
using Norvotor.Epm.Common.Configuration;

namespace Norvotor.Epm.Business.BudgetCode
{
	public static class BudgetCodeFacade
	{
		public static Entities.MisNORVOTOR.ProjectServerBudgetCodeDataTable GetBudgetCodesInUse(string instanceUrl, string epmConfigPath)
		{
			using (Tracing.NewTraceInputs())
			using (SessionManager.CreateSession())
			{
				Entities.MisNORVOTOR.ProjectServerBudgetCodeDataTable retVal=new GetBudgetCodesInUseOperation(instanceUrl, epmConfigPath)
					.Execute();
				return retVal;
			}
		}

		/// <summary>
		/// TransactionScopeOption.Required joins a transaction already open on the caller's thread
		/// and starts one only if none exists. The timeout is read from the instance configuration
		/// each time the method is called.
		/// </summary>
		public static void SaveBudgetCodes(string instanceUrl, string epmConfigPath, Context.Context context, Entities.MisNORVOTOR.BudgetCodeDataTable dataTable)
		{
			using (Tracing.NewTraceInputs(context, dataTable))
			using (SessionManager.CreateSession())
			using (TransactionScope scope = 
				new TransactionScope(
					TransactionScopeOption.Required,
					new Instance(instanceUrl, epmConfigPath).InstanceTransactionTimeout))
			{
				new SaveBudgetCodesOperation(instanceUrl, epmConfigPath)
					.Execute(context, dataTable);
					// Complete is reached only if Execute returns without throwing; leaving the
					// using block without it rolls the transaction back.
					scope.Complete();
			}
		}

		public static Entities.MisNORVOTOR.BudgetCodeDataTable GetBudgetCodes(string instanceUrl, string epmConfigPath)
		{
			using (Tracing.NewTraceInputs())
			using (SessionManager.CreateSession())
			{
				Entities.MisNORVOTOR.BudgetCodeDataTable retVal = new GetBudgetCodesOperation(instanceUrl, epmConfigPath)
					.Execute();
				return retVal;
			}
		}

		public static Entities.MisNORVOTOR.BudgetCodeDataTable ValidateBudgetCodes(
			string instanceUrl, string epmConfigPath, Context.Context context, Entities.MisNORVOTOR.BudgetCodeDataTable inputDataTable, Common.Enumerables.Batch.EBudgetCodeKey budgetCodeKey)
		{
			using (Tracing.NewTraceInputs(context, inputDataTable, budgetCodeKey))
			using (SessionManager.CreateSession())
			{
				Entities.MisNORVOTOR.BudgetCodeDataTable retVal = new ValidateBudgetCodesOperation(instanceUrl, epmConfigPath)
					.Execute(context, inputDataTable, budgetCodeKey);
				return retVal;
			}
		}

		/// <summary>
		/// The dictionary budgetCodesInInputFile reaches the operation but is not among the values
		/// given to the trace scope, so it will not show up in traced inputs.
		/// </summary>
		public static Entities.MisNORVOTOR.BudgetCodeDataTable ProcessBudgetCodes(
			string instanceUrl, string epmConfigPath, Context.Context context, Entities.MisNORVOTOR.BudgetCodeDataTable existingDataTable, 
			Entities.MisNORVOTOR.BudgetCodeDataTable inputDataTable, Common.Enumerables.Batch.EBudgetCodeKey budgetCodeKey,
			Dictionary<string, bool> budgetCodesInInputFile)
		{
			using (Tracing.NewTraceInputs(context, existingDataTable, inputDataTable, budgetCodeKey))
			using (SessionManager.CreateSession())
			{
				Entities.MisNORVOTOR.BudgetCodeDataTable retVal = new ProcessBudgetCodesOperation(instanceUrl, epmConfigPath)
					.Execute(context, existingDataTable, inputDataTable,  budgetCodeKey, budgetCodesInInputFile);
				return retVal;
			}
		}
	}

	class GetBudgetCodesOperation : Operation
	{
		public GetBudgetCodesOperation(string instanceUrl, string epmConfigPath): base(instanceUrl, epmConfigPath)
		{}

		public Entities.MisNORVOTOR.BudgetCodeDataTable Execute()
		{
			var adapter = new Data.MisNORVOTOR.MisNORVOTORTableAdapters.BudgetCodeTableAdapter(InstanceUrl, EpmConfigPath);
			return adapter.GetBudgetCodes();
		}
	}

	class GetBudgetCodesInUseOperation : Operation
	{
		public GetBudgetCodesInUseOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
		{
		}

		public Entities.MisNORVOTOR.ProjectServerBudgetCodeDataTable Execute()
		{
			var adapter = new Data.MisNORVOTOR.MisNORVOTORTableAdapters.ProjectServerBudgetCodeTableAdapter(InstanceUrl, EpmConfigPath);
			return adapter.GetBudgetCodesInUseFromProjectServer();
		}
	}
}
