/*
 * Runs the FillApprovedTSTempCandidates database query for one session uid after logging a start
 * message with the current time. Nothing is returned, and any exception reaches the caller once
 * the adapter has been disposed.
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
	internal class FillApprovedTsTempCandidatesOperation : Operation
	{
		public FillApprovedTsTempCandidatesOperation(ISession session) : base(session)
		{
		}

		internal void Execute(Guid sessionUiId, Context.Context context)
		{
			using (var qta = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath))
			{
                context.Logger.Write(ELoggingLevel.Information, "STARTING 'Collect valid time registrations for export' at {0}", DateTime.Now);

				qta.FillApprovedTSTempCandidates(sessionUiId);
			}
		}
	}
}
