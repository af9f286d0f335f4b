/*
 * Removes DORBENOR logging requests older than a given date through three adapter deletes run in a
 * fixed order: request details, then request parameters, then the requests themselves. The
 * caller's transaction scope makes the three deletes commit or roll back together.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.CleanUp.CleanUpDataTableAdapters;

namespace Norvotor.Epm.Business.CleanUp
{
	public class CleanUpDorbenorMessagesOlderThenOperation: Operation
	{
		private Norvotor.Epm.Context.Context _context;

		public CleanUpDorbenorMessagesOlderThenOperation(Norvotor.Epm.Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath)
		{
			_context = context;
		}

		public void Execute(DateTime oldestDate)
		{
			using (QueriesTableAdapter adapter = new QueriesTableAdapter(InstanceUrl, EpmConfigPath))
			{
				_context.Logger.Write(ELoggingLevel.Information, "STARTING Cleanup of DORBENOR logging requests at {0}", DateTime.Now);
				adapter.DeleteOldRequestDetails(oldestDate);
				adapter.DeleteOldRequestParameters(oldestDate);
				int deletedRequests = adapter.DeleteOldRequests(oldestDate);
				// deletedRequests is only the row count returned by DeleteOldRequests; rows
				// removed from the details and parameters tables are not included.
				_context.Logger.Write(ELoggingLevel.Information, "{0} DORBENOR logging requests were deleted at {1}", deletedRequests, DateTime.Now);
			}
		}
	}
}
