/*
 * Runs the parameterless FillProcessedActualsTempVmax database query after logging a start message
 * with the current time. It takes no session uid, returns nothing, and lets exceptions propagate
 * once the adapter is disposed.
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
	internal class FillProcessedActualsTempVmaxOperation : Operation
	{
		public FillProcessedActualsTempVmaxOperation(ISession session) : base(session)
		{
		}

		internal void Execute(Context.Context context)
		{
			context.Logger.Write(ELoggingLevel.Information, "STARTING 'Collect valid processed actuals' at {0}", DateTime.Now);

			using (var qta = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath))
			{
				qta.FillProcessedActualsTempVmax();
			}
		}
	}
}
