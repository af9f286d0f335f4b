/*
 * Returns the date that ChecksTableAdapter.GetLowDateOnTask writes for one project and task, using
 * a new adapter for each call.
 */
using System;
using Norvotor.Epm.Data.BTAW.BTAWTableAdapters;

namespace Norvotor.Epm.Business.Btaw
{
    
    internal class GetFristRegistrationDateOnTaskOperation : Operation
    {
        public GetFristRegistrationDateOnTaskOperation(string instanceUrl, string epmConfigPath): base(instanceUrl, epmConfigPath){}
        public DateTime? Execute(Guid projUid, Guid taskUid)
        {
            // Starts as null, so the method returns null when the adapter assigns no date.
            DateTime? firstRegistrationDate = null;
            using (ChecksTableAdapter adapter = new ChecksTableAdapter(InstanceUrl, EpmConfigPath))
            {
                adapter.GetLowDateOnTask(projUid, taskUid, ref firstRegistrationDate);
            }
            return firstRegistrationDate;
        }
    }
}
