/*
 * Distributes actuals for one session. It first computes the cutoff date with
 * CalculateAutoDistPovDateOperation, which throws and stops everything if no pov date exists. It
 * then loads the team-leader distributed bookings for that date and session, and passes each row
 * to TimeRegistrationsFacade.ProcessSingleAutomaticActualDistribution.
 */
using System;
using Norvotor.Epm.Business.Utils;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
	internal class ProcessAutomaticActualDistributionOperation : Operation
	{
		public ProcessAutomaticActualDistributionOperation(ISession session) : base(session)
		{
		}

		public void Execute(Context.Context context, Guid sessionUid, decimal autoDistributePovDateDays)
		{
			var povDate = new CalculateAutoDistPovDateOperation(Session).Execute(context, autoDistributePovDateDays);

			//Get specific timeregistrations (in this case: all teamleader managers bookings)
			ExportTimeRegistrationData.AutomaticDictributionTeamLeaderDataTable dt = new AutomaticDictributionTeamLeaderTableAdapter(context.InstanceUrl, context.EpmConfigPath).
                GetDataTeamLeadDistributedBookings(povDate, sessionUid);

			//Processing all rows one by one
			foreach (ExportTimeRegistrationData.AutomaticDictributionTeamLeaderRow registration in dt)
			{
				// A failing row is logged twice: the exception goes through the shared exception
				// logger, and an error names the person, organization unit, budget code and
				// period. The loop then continues, so one bad line does not stop the rest.
				try
				{
					TimeRegistrationsFacade.ProcessSingleAutomaticActualDistribution(registration, context, sessionUid);
				}
				catch (Exception ex)
				{
					ExceptionToDorbenorLogger.LogException(ex, context);
					context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error, "Erorr while processing distribution line {0} - {1} - {2} - {3}. Manual action needed. Change distributed line status to 'P' to recalculate it in the next run."
						, registration.personnelnumber, registration.obsname, registration.BudgetCodeName, registration.PeriodName);
				}
			}
		}
	}
}
