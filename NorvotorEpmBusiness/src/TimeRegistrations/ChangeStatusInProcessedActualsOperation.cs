/*
 * Runs the SetProcessedActualsExportUpdateStatus2P database query for one session uid after
 * logging a start message with the current time. Nothing is returned, and exceptions reach the
 * caller after the using block disposes the adapter.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
	internal class ChangeStatusInProcessedActualsOperation : Operation
	{
		public ChangeStatusInProcessedActualsOperation(ISession session) : base(session)
		{
		}

		internal void Execute(Context.Context context, Guid sessionUid)
		{
			using (var qta = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath))
			{
				context.Logger.Write(ELoggingLevel.Information, "STARTING 'Update status of processed actuals to P' at {0}", DateTime.Now);
				qta.SetProcessedActualsExportUpdateStatus2P(sessionUid);
			}
		}
	}
}
