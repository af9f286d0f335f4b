/*
 * Runs the reorg query on the approved candidate registrations and logs how many it altered. The
 * count comes back through a ref parameter that starts at 0. It is logged only if the query leaves
 * it non-null, so a null result produces no count message.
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
	internal class PerformReOrgOnCandidatesOperation : Operation
	{
		public PerformReOrgOnCandidatesOperation(ISession session) : base(session)
		{
		}

		internal void Execute(Context.Context context)
		{
			using (var qta = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath))
			{
				context.Logger.Write(ELoggingLevel.Information, "STARTING 'Perform ReOrg' at {0}", DateTime.Now); 

				int? altar = 0;

				qta.ApprovedTS_Temp_Candidates_ReOrg(ref altar);

				if (altar != null)
				{
					context.Logger.Write(ELoggingLevel.Information, "{0} approved timeregistrations have been altered due to reorg", altar.Value);
				}
			}
		}
	}
}
