/*
 * Offers one static entry point that returns the project ownership list for an instance, opening
 * and disposing a table adapter on each call.
 */
using Norvotor.Epm.Data.Project.ProjectDataTableAdapters;
using Norvotor.Epm.Entities.ProjectData;

namespace Norvotor.Epm.Business.Project
{
    public static class ProjectFacade 
    {
        public static ProjectOwnershipListDataTable GetProjectOwnershipList(string instanceUrl, string epmConfigPath)
        {
            using (var ta = new ProjectOwnershipListTableAdapter(instanceUrl, epmConfigPath))
                return ta.GetData();
        }
    }
}
