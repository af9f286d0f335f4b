/*
 * Records a project's last-update timestamp through
 * ObjectsInProjectTableAdapter.InsertPeregrineProjectsLastUpdate and returns the DateTime left in
 * its ref parameter.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class InsertProjectTimestampLastUpdateOperation : Operation
    {
        public InsertProjectTimestampLastUpdateOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public DateTime Execute(Guid projectId)
        {
            // The value is seeded with the local DateTime.Now, so if the adapter does not
            // overwrite it, that local time is what the method returns.
            DateTime? result = DateTime.Now;

            using (var adpt = new ObjectsInProjectTableAdapter(InstanceUrl, EpmConfigPath))
            {
                adpt.InsertPeregrineProjectsLastUpdate(projectId, ref result);
            }

            return result.Value;

        }
    }
}
