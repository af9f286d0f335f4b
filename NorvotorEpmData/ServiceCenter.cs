// TableAdapters of the Service Center actual-work export (SP_PER_* as functions per_sc_*): approved hours per Peregrine object,
// the delta not yet exported, its transfer to the processed actuals and their acceptance.
namespace Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters
{
    using System;

    public partial class QueryTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// The constructor opens no connection; each query below opens it just for its own
        /// statement and closes it again, unless the connection is already open.
        /// </summary>
        public QueryTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>
        /// Calls the database function for one session and instance. The int returned is the value
        /// ExecuteNonQuery gives for that select, not the function's own result. A null sessionUid
        /// is sent as DBNull, so the uuid cast passes a null to the function.
        /// </summary>
        public virtual int SP_PER_ApprovedTS_Temp_Candidates_Fill(Guid? sessionUid, string instance) { return Execute("select per_sc_approved_candidates_fill(@p0::uuid, @p1)", sessionUid, instance); }
        public virtual int SP_PER_ProcessedActuals_Temp_Vmax_Fill(Guid? sessionUid) { return Execute("select per_sc_processed_actuals_vmax_fill(@p0::uuid)", sessionUid); }
        public virtual int SP_PER_ProcessedActuals_Temp_ToExport_Fill(Guid? sessionUid, string instance) { return Execute("select per_sc_temp_toexport_fill(@p0::uuid, @p1)", sessionUid, instance); }
        /// <summary>
        /// Takes no session or instance arguments. The distribution lines it fills are the rows
        /// that the two deletes below then reduce.
        /// </summary>
        public virtual int SP_PER_AutoDist_DistributionLines_Fill() { return Execute("select per_sc_autodist_lines_fill()"); }
        /// <summary>Team leads' lines without hours are not distributed.</summary>
        public virtual int SP_PER_AutoDist_TeamLeadEcars_Fill() { return Execute("delete from sc_autodist_lines where hours = 0"); }
        /// <summary>Team members' hours are those of the session's candidates (filled before); nothing to keep when there are none.</summary>
        public virtual int SP_PER_AutoDist_TeamMemberData_Fill() { return Execute("delete from sc_autodist_lines where not exists (select 1 from sc_approved_temp_candidates)"); }
        public virtual int SP_PER_AutoDist_CreateRedistributions(Guid? sessionUid, string instance) { return Execute("select per_sc_autodist_create_redistributions(@p0::uuid, @p1)", sessionUid, instance); }
        public virtual int SP_PER_Export_Transfer_TempToExport2ProcessedActuals(Guid? sessionUid, string instance)
        {
            // Copies this session's and instance's rows from sc_temp_toexport into
            // sc_processed_actuals with status E. A second call for the same pair inserts the same
            // rows again.
            return Execute("insert into sc_processed_actuals (sessionuid, instance, peregrineid, objecttype, hours, status) select sessionuid, instance, peregrineid, objecttype, hours, 'E' from sc_temp_toexport where sessionuid = @p0::uuid and instance = @p1", sessionUid, instance);
        }
        public virtual int SP_PER_Export_UpdateStatus2A(Guid? sessionUid, string instance)
        {
            // Only rows still at E in this session and instance become A, so it has an effect only
            // after the transfer. Rows already at A are left alone, so repeating the call changes
            // nothing more.
            return Execute("update sc_processed_actuals set status = 'A' where sessionuid = @p0::uuid and instance = @p1 and status = 'E'", sessionUid, instance);
        }
    }

    public partial class DataForExportFileTableAdapter : TableAdapterBase
    {
        public DataForExportFileTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        /// <summary>
        /// The aliases give the column names of the data table. Both queries append their clauses
        /// after the from, so a where clause must come before group by. Neither query filters on
        /// session or instance.
        /// </summary>
        private const string Select = "select peregrineid as peregrineobjectnumber, objecttype as peregrineobjecttype, sum(hours) as hours from sc_temp_toexport";
        /// <summary>
        /// Sums the hours per object number and type, and orders by type and then number. For
        /// example, two rows for the same object and type with 1.5 and 2 hours give one line of
        /// 3.5.
        /// </summary>
        public virtual ServiceCenterData.DataForExportFileDataTable GetData() { return Fill(new ServiceCenterData.DataForExportFileDataTable(), Select + " group by 1, 2 order by 2, 1"); }
        /// <summary>
        /// Filters by type before grouping. Because the type is then fixed, the lines are ordered
        /// only by object number.
        /// </summary>
        public virtual ServiceCenterData.DataForExportFileDataTable GetDataByType(string objectType) { return Fill(new ServiceCenterData.DataForExportFileDataTable(), Select + " where objecttype = @p0 group by 1, 2 order by 1", objectType); }
    }

    public partial class PeregrineObjectTypesTableAdapter : TableAdapterBase
    {
        public PeregrineObjectTypesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ServiceCenterData.PeregrineObjectTypesDataTable GetPeregrineObjectTypes()
        {
            // Each type that occurs in the to-export rows appears once, sorted. These values can
            // be passed to GetDataByType to get one result set per type.
            return Fill(new ServiceCenterData.PeregrineObjectTypesDataTable(), "select distinct objecttype as peregrineobjecttype from sc_temp_toexport order by 1");
        }
    }
}
