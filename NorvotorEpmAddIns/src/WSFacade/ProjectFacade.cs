/*
 * Reads the project ownership list for an instance through the shared facade; an unreadable reply
 * yields an empty table rather than an error.
 */
using Norvotor.Epm.Entities.ProjectData;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class ProjectFacade : WSFacadeBase
    {
        public static ProjectOwnershipListDataTable GetProjectOwnershipList(string instanceUrl)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Project_GetProjectOwnershipList(instanceUrl);
            return WSHelper.DataDeserialize<ProjectOwnershipListDataTable>(data);
        }
    }
}
