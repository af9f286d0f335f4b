using System;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
	internal class CleanupProcessedActualsOperation : Operation
	{
		public CleanupProcessedActualsOperation(ISession session) : base(session)
		{
		}

		/// <summary>
		/// Meant for the failure path after earlier steps. The success line is written only if
		/// CleanupProcessedActuals returns normally. Any exception, including one from logging, is
		/// swallowed, so the caller never sees a cleanup failure.
		/// </summary>
		internal void Execute(Context.Context context, Guid sessionUid)
		{
			try
			{
				using (var qta = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath))
				{
					context.Logger.Write(ELoggingLevel.Information, "STARTING 'Cleanup processed actuals in Db (due to a error in previous steps)' at {0}",  DateTime.Now);

					qta.CleanupProcessedActuals(sessionUid);

					context.Logger.Write(ELoggingLevel.Information, "Cleanup processed actuals succeeded' at {0}", DateTime.Now);
				}
			}
			catch (Exception)
			{
				//DONT do anything because rows could still be locked in project.
				//  HENCE DONT lett exception go, because workflow is already handling this!
			}
		}
	}
}
