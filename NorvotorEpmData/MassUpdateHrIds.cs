// TableAdapters of the mass HR-id update: the MIS NORVOTOR resources with their Project Server resource, Project Server's
// resources with their employee id (custom field 'Employee ID') and the published projects.
namespace Norvotor.Epm.Data.MassUpdateHrIds.MassUpdateHrIdsDataTableAdapters
{
    public partial class CustomDevResourcesTableAdapter : TableAdapterBase
    {
        public CustomDevResourcesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual MassUpdateHrIdsData.CustomDevResourcesDataTable GetData()
        {
            // Reads only resources already linked to a Project Server resource, ordered by
            // personnel number.
            return Fill(new MassUpdateHrIdsData.CustomDevResourcesDataTable(), "select personnelnumber, epm_resourceuid, firstname, lastname from resources " +
                "where epm_resourceuid is not null order by personnelnumber");
        }
    }

    public partial class ProjectResourcesTableAdapter : TableAdapterBase
    {
        public ProjectResourcesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual MassUpdateHrIdsData.ProjectResourcesDataTable GetData()
        {
            // The left join keeps resources without an Employee ID value, with personnelnumber
            // null. If no custom field has that name, the subselect yields null, so no value joins
            // and every personnelnumber is null.
            return Fill(new MassUpdateHrIdsData.ProjectResourcesDataTable(), "select r.res_uid as resourceguid, v.text_value as personnelnumber, r.res_name as resourcename " +
                "from msp_resources r left join msp_resource_custom_field_values v on v.res_uid = r.res_uid and v.md_prop_uid = " +
                "(select md_prop_uid from msp_custom_fields where md_prop_name = 'Employee ID') order by r.res_name");
        }
    }

    public partial class Published_ProjectsTableAdapter : TableAdapterBase
    {
        public Published_ProjectsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual MassUpdateHrIdsData.Published_ProjectsDataTable GetData()
        {
            // proj_published serves directly as the boolean filter, so unpublished projects are
            // left out.
            return Fill(new MassUpdateHrIdsData.Published_ProjectsDataTable(), "select proj_uid, proj_name from msp_projects where proj_published order by proj_name");
        }
    }
}
