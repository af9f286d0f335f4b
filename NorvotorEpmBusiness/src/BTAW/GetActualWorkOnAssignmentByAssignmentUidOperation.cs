/*
 * Reads the actual work recorded on one assignment through ChecksTableAdapter, creating and
 * disposing an adapter on each call.
 */
using System;
using Norvotor.Epm.Data.BTAW.BTAWTableAdapters;

namespace Norvotor.Epm.Business.Btaw
{
    internal class GetActualWorkOnAssignmentByAssignmentUidOperation : Operation
    {
        public GetActualWorkOnAssignmentByAssignmentUidOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public decimal Execute(Guid assnUid)
        {
            // Starts at 0, so the method returns 0 if the adapter leaves the value untouched; if
            // the adapter sets it to null, .Value throws InvalidOperationException.
            decimal? actualWork = 0;


            using (ChecksTableAdapter adapter = new ChecksTableAdapter(InstanceUrl, EpmConfigPath))
            {
                adapter.GetActualWorkOnAssignment(assnUid, ref actualWork);
            }
                
            return actualWork.Value;
        }
    }
}
