// TableAdapters of the resources of MIS NORVOTOR (custom development): resources and their time-registration periods, resource
// assignments to OBS, reference data (resource types, availability schemas) and what Project Server holds of them (resources
// with their employee id, logon accounts, security-group authorizations, timesheet actuals).
namespace Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters
{
    using System;
    using System.Linq;
    using Norvotor.Epm.Entities.MisNORVOTOR;

    public partial class ResourcesTableAdapter : RowTableAdapterBase
    {
        /// <summary>
        /// This one list is both the select list of GetResources and the column list the base
        /// writes, keyed on personnelnumber.
        /// </summary>
        private const string Columns = "personnelnumber,epm_resourceuid,userid,resourcename_calc,initials_calc,lastname,firstname,email,administrativeunit," +
            "currentrole,entrancedate,exitdate,type,type_calc,workingtimeperweek,calendarid_calc,officialassignmentpercentage,tsprofileid_calc,acprofileid_calc," +
            "startdatelasttrp,enddatelasttrp,subject2tsrules_calc,nolongerinterfaced,manualepmuser,psisyncmiskbc,psisyncid2,created,modified";

        public ResourcesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "resources", "personnelnumber", Columns) { }

        /// <summary>
        /// Every resource, sorted by personnel number.
        /// </summary>
        public virtual ResourcesDataTable GetResources() { return Fill(new ResourcesDataTable(), "select " + Columns + " from resources order by personnelnumber"); }

        public virtual int Update(ResourcesDataTable dataTable) { return UpdateRows(dataTable.Rows.Cast<ResourcesRow>()); }

        /// <summary>
        /// params lets a caller write a single row as Update(row), as well as an array.
        /// </summary>
        public virtual int Update(params ResourcesRow[] rows) { return UpdateRows(rows); }
    }

    public partial class RegistrationPeriodsTableAdapter : RowTableAdapterBase
    {
        private const string Columns = "personnelnumber,sequencenumber,startdatetrp,enddatetrp,created,modified";

        /// <summary>
        /// Keyed on personnel number plus sequence number, so one resource can hold several
        /// registration periods.
        /// </summary>
        public RegistrationPeriodsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "registration_periods", "personnelnumber,sequencenumber", Columns) { }

        public virtual RegistrationPeriodsDataTable GetRegistrationPeriods()
        {
            return Fill(new RegistrationPeriodsDataTable(), "select " + Columns + " from registration_periods order by personnelnumber, sequencenumber");
        }

        /// <summary>
        /// There is no filter, so every period of every resource is removed.
        /// </summary>
        public virtual int DeleteRegistrationPeriods() { return Execute("delete from registration_periods"); }

        public virtual int Update(RegistrationPeriodsDataTable dataTable) { return UpdateRows(dataTable.Rows.Cast<RegistrationPeriodsRow>()); }

        public virtual int Update(params RegistrationPeriodsRow[] rows) { return UpdateRows(rows); }
    }

    public partial class ResourceAssignmentsTableAdapter : RowTableAdapterBase
    {
        private const string Columns = "personnelnumber,obsname,startdate,enddate,resourceuid,created";

        /// <summary>
        /// startdate is part of the key, so the same resource and OBS can have several assignments
        /// with different start dates.
        /// </summary>
        public ResourceAssignmentsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "resource_assignments", "personnelnumber,obsname,startdate", Columns) { }

        public virtual ResourceAssignmentsDataTable GetResourceAssignments()
        {
            return Fill(new ResourceAssignmentsDataTable(), "select " + Columns + " from resource_assignments order by personnelnumber, obsname, startdate");
        }

        /// <summary>
        /// There is no filter, so every assignment is removed.
        /// </summary>
        public virtual int ResourceAssignmentsDeleteAll() { return Execute("delete from resource_assignments"); }

        public virtual int Update(ResourceAssignmentsRow[] rows) { return UpdateRows(rows); }
    }

    public partial class REF_ResourceTypesTableAdapter : TableAdapterBase
    {
        public REF_ResourceTypesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual REF_ResourceTypesDataTable GetREF_ResourceTypes()
        {
            // Returns every resource type, sorted by resourcetype_id.
            return Fill(new REF_ResourceTypesDataTable(), "select resourcetype_id, miskbc_name, epm_name, defaulttsprofileid, defaultacprofileid, epm_defaultbasecalendar, " +
                "defaultworkingtimeperweek from ref_resource_types order by resourcetype_id");
        }
    }

    public partial class REF_AvailabilitySchemasTableAdapter : TableAdapterBase
    {
        public REF_AvailabilitySchemasTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual REF_AvailabilitySchemasDataTable GetREF_AvailabilitySchemas()
        {
            // Returns every availability schema, sorted by calendarid.
            return Fill(new REF_AvailabilitySchemasDataTable(), "select calendarid, miskbcbasecalendarid, epmcalendarname, epmcalendarguid from ref_availability_schemas order by calendarid");
        }
    }

    public partial class ScalarTableAdapter : TableAdapterBase
    {
        public ScalarTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The point-of-view date of the instance (configuration parameter 'POV Date'); null when not set.</summary>
        public virtual DateTime? GetPovDate()
        {
            // The parameter is found by its name. With no order by, limit 1 takes one row if
            // several match, and which one is unspecified. When no row matches, the result is
            // null.
            return Value<DateTime>(Scalar("select c.valuedate from configuration c join parameter p on p.parameterid = c.parameterid where p.parametername = 'POV Date' limit 1"));
        }
    }

    /// <summary>Timesheet actuals per resource in Project Server, by the resource's MIS NORVOTOR personnel number.</summary>
    public partial class ResourceTSActualsCountTableAdapter : TableAdapterBase
    {
        public ResourceTSActualsCountTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ResourceTSActualsCountDataTable GetResourcesTSActualsCount()
        {
            // The left join keeps resources with no actuals or no Project Server link.
            // count(a.res_uid) counts only non-null matches, so such resources get 0, while a
            // resource with three actual rows gets 3. count returns bigint, hence the ::int cast.
            return Fill(new ResourceTSActualsCountDataTable(), "select r.personnelnumber, count(a.res_uid)::int as count from resources r " +
                "left join msp_timesheet_actual a on a.res_uid = r.epm_resourceuid group by r.personnelnumber order by r.personnelnumber");
        }
    }

    public partial class ProjectServerSecurityTableAdapter : TableAdapterBase
    {
        public ProjectServerSecurityTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The logon account in Project Server of each MIS NORVOTOR resource that has one.</summary>
        public virtual ProjectServerSecurityDataTable GetProjectServerSecurityData()
        {
            return Fill(new ProjectServerSecurityDataTable(), "select r.personnelnumber, m.res_uid as resourceuid, m.wres_account, regexp_replace(m.wres_account, '^.*[\\\\|]', '') as userid from resources r " +
                "join msp_resources m on m.res_uid = r.epm_resourceuid where m.wres_account is not null order by r.personnelnumber");
        }
    }

    public partial class Id2ToSecurityGroupDataTableAdapter : TableAdapterBase
    {
        public Id2ToSecurityGroupDataTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The Project Server security group (its uid: md5 of 'group:'+name, as the PSI stand-in) of each EPM profile.</summary>
        public virtual Id2ToSecurityGroupDataDataTable GetId2ToSecurityGroupData()
        {
            // md5 yields 32 hex digits, which cast directly to a uuid, so the same group name
            // always maps to the same groupguid. Profiles without a security group name are left
            // out, and epmprofileid is returned under the name id2profileid.
            return Fill(new Id2ToSecurityGroupDataDataTable(), "select p.epmprofileid as id2profileid, md5('group:' || p.securitygroupname)::uuid as groupguid, " +
                "p.securitygroupname as groupname from ref_epm_profiles p where p.securitygroupname is not null order by 1");
        }
    }

    public partial class ExistingProjectAuthorizationDataTableAdapter : TableAdapterBase
    {
        public ExistingProjectAuthorizationDataTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The EPM profiles each Project Server resource has through its security-group memberships.</summary>
        public virtual ExistingProjectAuthorizationDataDataTable GetExistingAuthorizationData()
        {
            // A resource gets one row per membership whose group name matches a profile.
            // Memberships in groups that no profile names drop out of the inner join. Results are
            // sorted by resource, then profile.
            return Fill(new ExistingProjectAuthorizationDataDataTable(), "select g.res_uid as resourceuid, p.epmprofileid from msp_security_group_members g " +
                "join ref_epm_profiles p on p.securitygroupname = g.wsec_grp_name order by 1, 2");
        }
    }

    public partial class ProjectResourcesTableAdapter : TableAdapterBase
    {
        public ProjectResourcesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>Project Server's resources that carry an employee id, with the MIS NORVOTOR resource of that personnel number.</summary>
        public virtual ProjectResourcesDataTable GetResources()
        {
            // The inner join on Employee ID keeps only Project Server resources that have one. The
            // left join to resources leaves customdevpersonnelnumber and manualepmuser null when
            // no MIS NORVOTOR resource has that personnel number.
            return Fill(new ProjectResourcesDataTable(), "select m.res_uid as resourceguid, m.res_name as resourcename, v.text_value as personnelnumber, " +
                "r.personnelnumber as customdevpersonnelnumber, r.manualepmuser from msp_resources m join msp_resource_custom_field_values v " +
                "on v.res_uid = m.res_uid and v.md_prop_uid = (select md_prop_uid from msp_custom_fields where md_prop_name = 'Employee ID') " +
                "left join resources r on r.personnelnumber = v.text_value order by m.res_name");
        }
    }
}

namespace Norvotor.Epm.Data.ID2.ID2TableAdapters
{
    using Norvotor.Epm.Entities.ID2;

    public partial class SecurityGroupMembershipsTableAdapter : TableAdapterBase
    {
        public SecurityGroupMembershipsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The security groups the ID2 users get through their roles (EPM profiles).</summary>
        public virtual SecurityGroupMembershipsDataTable GetSecurityGroupMemberships()
        {
            // Roles are matched to profiles where roleid equals epmprofileid. distinct collapses
            // several roles of a user that lead to the same group. The result is sorted by
            // personnel number, then group name.
            return Fill(new SecurityGroupMembershipsDataTable(), "select distinct u.personnelnumber, u.userid, p.securitygroupname from id2_users u " +
                "join id2_roles r on r.userid = u.userid join ref_epm_profiles p on p.epmprofileid = r.roleid where p.securitygroupname is not null order by 1, 3");
        }
    }
}
