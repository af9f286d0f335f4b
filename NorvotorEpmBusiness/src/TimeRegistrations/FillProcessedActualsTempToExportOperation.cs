/*
 * Runs the stored query that fills the export temp table for one session and reports what it did.
 * The query returns seven counts through ref parameters, plus a data table of lost time
 * registrations. Each count that comes back non-null is logged as information. Each returned row
 * is logged as a warning with its personnel number, date, organization unit and budget code.
 * Nothing is returned to the caller.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
	internal class FillProcessedActualsTempToExportOperation : Operation
	{
		public FillProcessedActualsTempToExportOperation(ISession session) : base(session)
		{
		}

		internal void Execute(Guid sessionUiId, Context.Context context)
		{
            // All counts start null. A count that the query leaves null is not logged at all,
            // which is different from logging a zero.
            int? countNewEntries = null, 
				countSendagainEntries = null,
				countProcessedActualsVmaxUpdates = null,
				countProcessedActualsVmaxUpdatesSpecialCase = null,
				countSendagainEntriesSpecialCase1 = null,
				countSendagainEntriesSpecialCase2 = null,
				countLostTimeRegistrations = null;

			context.Logger.Write(ELoggingLevel.Information, "STARTING 'Collect delta between VTR and VPA' at {0}", DateTime.Now);

			using (var qta = new ProcessedActualsTempToExportTableAdapter(context.InstanceUrl, context.EpmConfigPath))
			{
				// The argument order does not follow the order the locals are declared in. The
				// special-case Vmax update count is passed third, before the plain Vmax update
				// count, so any change here must match the adapter's parameter order.
				ExportTimeRegistrationData.ProcessedActualsTempToExportDataTable dt = qta.FillProcessedActualsTempToExport(sessionUiId,
					ref countNewEntries,
					ref countSendagainEntries,
					ref countProcessedActualsVmaxUpdatesSpecialCase,
					ref countProcessedActualsVmaxUpdates,
					ref countSendagainEntriesSpecialCase1,
					ref countSendagainEntriesSpecialCase2,
					ref countLostTimeRegistrations);

				if (countNewEntries != null)
				{
					context.Logger.Write(ELoggingLevel.Information, "{0} 'New registrations to send' were processed", countNewEntries.Value);
				}

				if (countSendagainEntries != null)
				{
					context.Logger.Write(ELoggingLevel.Information, "{0} 'already sent registrations' (without special cases) were processed", countSendagainEntries.Value);
				}

				if (countProcessedActualsVmaxUpdates != null)
				{
					context.Logger.Write(ELoggingLevel.Information, "{0} status updates from Vmax to 'N' were processed (without special cases)",countProcessedActualsVmaxUpdates.Value);
				}

				if (countSendagainEntriesSpecialCase1 != null)
				{
					context.Logger.Write(ELoggingLevel.Information, "{0} 'already sent registrations' (SPECIAL CASES! Vmax+1) were processed", countSendagainEntriesSpecialCase1.Value);
				}

				if (countSendagainEntriesSpecialCase2 != null)
				{
                    context.Logger.Write(ELoggingLevel.Information, "{0} 'already sent registrations' (SPECIAL CASES! Vmax+2) were processed", countSendagainEntriesSpecialCase2.Value);
				}

				if (countProcessedActualsVmaxUpdatesSpecialCase != null)
				{
					context.Logger.Write(ELoggingLevel.Information, "{0} status updates from Vmax to 'N' were processed (SPECIAL CASES!)", countProcessedActualsVmaxUpdatesSpecialCase.Value);
				}

				if (countLostTimeRegistrations != null)
				{
                    context.Logger.Write(ELoggingLevel.Information, "{0} Lost valid time registrations were processed", countLostTimeRegistrations.Value);
				}

				//Loggging on lost time registrations
			    if (dt.Count > 0)
				{
                    foreach (var row in dt)
                    {
                        context.Logger.Write(ELoggingLevel.Warning, "Lost time registrations - Personnelnr: {0},TR-date: {1}, OBS: {2}, Budgetcode: {3}", row.PersonnelNumber, row.RegistrationDate, row.OBSname, row.BudgetCodeName);
                    }    
				    
				}


			}
		}
		
	}
}
