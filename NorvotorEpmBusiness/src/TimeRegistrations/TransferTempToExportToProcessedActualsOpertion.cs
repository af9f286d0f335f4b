/*
 * Logs a verbose start message stamped with the current time, then runs the
 * TransferTempToExportToProcessedActuals query through a QueriesTableAdapter built from the
 * context's instance URL and config path and disposed afterwards.
 */
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;
using System;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
    internal class TransferTempToExportToProcessedActualsOpertion : Operation
    {
        public TransferTempToExportToProcessedActualsOpertion(ISession session)
            : base(session)
        {
        }


        internal void Execute(Context.Context context)
        {
            using (var queries = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath))
            {
                context.Logger.Write(ELoggingLevel.Verbose, "STARTING 'Transfer temp tables to processed actuals' at {0}", new Object[]{DateTime.Now});

                queries.TransferTempToExportToProcessedActuals();
            }
        }
    }
}
