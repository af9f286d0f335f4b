/*
 * Fetches the timesheet actual work and high date for a project and task through
 * ChecksTableAdapter and returns both in one ActualWorkOnTask.
 */
using System;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.Data.BTAW.BTAWTableAdapters;

namespace Norvotor.Epm.Business.Btaw
{
    internal class GetTsActualWorkOnTaskOperation : Operation
    {
        public GetTsActualWorkOnTaskOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        public ActualWorkOnTask Execute(Guid? projectUid, Guid? taskUid)
        {
            // ActualWork and HighDate are passed by ref, so they must be fields rather than
            // properties, and the adapter fills the returned object directly; any value the
            // adapter leaves unassigned keeps its default.
            ActualWorkOnTask actualWorkOnTask = new ActualWorkOnTask();
            using (ChecksTableAdapter adapter = new ChecksTableAdapter(InstanceUrl, EpmConfigPath))
            {
                adapter.GetTsActualWorkOnTask(projectUid, taskUid, ref actualWorkOnTask.ActualWork,
                    ref actualWorkOnTask.HighDate);
            }
            return actualWorkOnTask;
        }
    }
}
