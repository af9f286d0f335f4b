/*
 * Reads one project's settings with ProjectSettingsTableAdapter.SelectOne and returns the
 * resulting table.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetSettingsByProjectIdOperation : Operation
    {
        public GetSettingsByProjectIdOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath) { }

        public ProjectSettingsDataTable Execute(Guid projectId)
        {
            using (var adpt = new ProjectSettingsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // SelectOne takes a ref Guid?, seeded here with Guid.Empty; any value the adapter
                // writes back is dropped when the method returns.
                Guid? userId = Guid.Empty;
                ProjectSettingsDataTable result = adpt.SelectOne(projectId, ref userId);

                return result;
            }
        }
    }
}
