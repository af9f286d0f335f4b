/*
 * Saves a project's settings through ProjectSettingsTableAdapter: its name, default filter id,
 * milestone flag, insert position, user import and update values, dependency creation and the
 * missing flag.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class UpdateProjectSettingsOperation : Operation
    {
        public UpdateProjectSettingsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public void Execute(Guid projectId, string projectName, decimal defFilterId,
            bool milestonesOnly, int insertPosition, int importUsers, bool createDependencies,
            int updateUsers, bool missing)
        {
            using (var adpt = new ProjectSettingsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // Although this is the update operation, it calls the adapter's
                // StoredProcedureInsert, and all nine arguments are forwarded in the order
                // received.
                adpt.StoredProcedureInsert(projectId, projectName, defFilterId, milestonesOnly, insertPosition, importUsers, createDependencies, updateUsers, missing);
            }
        }
    }
}
