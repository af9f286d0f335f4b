// TableAdapters of project data read from Project Server's tables: custom fields, lookup table values, project owners.
namespace Norvotor.Epm.Data.Project.ProjectDataTableAdapters
{
    using Norvotor.Epm.Entities.ProjectData;

    public partial class CustomFieldDataTableAdapter : TableAdapterBase
    {
        public CustomFieldDataTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual CustomFieldDataDataTable GetCustomFieldData()
        {
            return Fill(new CustomFieldDataDataTable(), "select md_prop_uid, md_prop_id, md_prop_name from msp_custom_fields order by md_prop_name");
        }
    }

    public partial class LookupTableDataTableAdapter : TableAdapterBase
    {
        public LookupTableDataTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The lookup table values of every custom field that has a lookup table.</summary>
        public virtual LookupTableDataDataTable GetLookupTableData()
        {
            return Fill(new LookupTableDataDataTable(), "select c.md_prop_name, v.lt_struct_uid, v.lt_value_text, v.lt_value_num from msp_custom_fields c join msp_lookup_table_values v on v.lt_uid = c.md_lookup_table_uid");
        }
    }

    public partial class ProjectOwnershipListTableAdapter : TableAdapterBase
    {
        public ProjectOwnershipListTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The published projects with their owner.</summary>
        public virtual ProjectOwnershipListDataTable GetData()
        {
            return Fill(new ProjectOwnershipListDataTable(), "select p.proj_uid, p.proj_name, p.wres_uid, r.res_name from msp_projects p left join msp_resources r on r.res_uid = p.wres_uid where p.proj_published order by p.proj_name");
        }
    }
}
