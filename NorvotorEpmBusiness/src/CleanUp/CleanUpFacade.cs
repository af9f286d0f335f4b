/*
 * Runs the two cleanup jobs, each inside a trace scope that records its inputs. The database
 * message cleanup runs in its own transaction, while the archived file cleanup runs with no
 * transaction scope.
 */
using System;
using System.Transactions;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Context;
using Nirvana.Core.Common;
using Nirvana.Core.Interception;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.CleanUp
{
	public static class CleanUpFacade
	{
		public static void CleanDorbenorMessagesOlderThen(Context.Context context, DateTime oldestDate)
		{
			using (Tracing.NewTraceInputs(context, oldestDate))
			{
				// RequiresNew always opens a fresh transaction, so the deletes commit on their own
				// and are not rolled back if the caller's surrounding transaction fails.
				using (TransactionScope scope = new TransactionScope(
					TransactionScopeOption.RequiresNew,
					new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout))
				{
					new CleanUpDorbenorMessagesOlderThenOperation(context).Execute(oldestDate);
					scope.Complete();
				}
			}
		}

		public static void CleanUpArchivedFiles(Context.Context context, string includedPathParameters, string excludedModuleNames, DateTime oldestDate)
		{
			using (Tracing.NewTraceInputs(context, includedPathParameters, excludedModuleNames, oldestDate))
			{
				new CleanUpArchivedFilesOperation(context).Execute(includedPathParameters, excludedModuleNames, oldestDate);
			}
		}
	}
}
