/*
 * Runs the UpdateNVersionsInTempAfterAutomaticUpdateBooking query once through a
 * QueriesTableAdapter built from the context's instance URL and config path; the adapter is
 * disposed when the query returns.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
    internal class UpdateNversionsInTempAfterAutomaticDistributionOperation : Operation
    {
        public UpdateNversionsInTempAfterAutomaticDistributionOperation(ISession session)
            : base(session) { }

        public void Execute(Context.Context context)
        {
            using(var queries = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath))
            {
                queries.UpdateNVersionsInTempAfterAutomaticUpdateBooking();
            }
        }
    }
}
