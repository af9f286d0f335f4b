// TableAdapters of the timesheet and approval validation rules (SP_PWA_Rules_* as functions pwa_rules_*): rules per resource,
// assignment details, budget code / OBS / tactical budget information, gaps, rejected lines, orphans, settings, labels, and the
// EPM copy of submitted and approved actuals. Assignment tables (table-valued parameters) are passed as uuid arrays.
namespace Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Norvotor.Epm.Entities.TsValidationChecks;

    internal static class Uids
    {
        internal static Guid[] Of(DataTable table) { return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => (Guid)r[0]).ToArray(); }
    }

    public partial class RulesInfoTableAdapter : TableAdapterBase
    {
        public RulesInfoTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual RulesInfoDataTable GetRulesByResourceUid(Guid? resUid, string source)
        {
            // source is passed as text next to the resource uuid. The function determines the
            // columns of the rules table.
            return Fill(new RulesInfoDataTable(), "select * from pwa_rules_get_rules(@p0::uuid, @p1)", resUid, source);
        }
    }

    public partial class ResourceSettingsTableAdapter : TableAdapterBase
    {
        public ResourceSettingsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        /// <summary>The resource's hour settings; the defaults when it has none.</summary>
        public virtual ResourceSettingsDataTable GetByResourceUid(Guid? resUid)
        {
            // The left join keeps the resource when it has no settings row. coalesce works column
            // by column, so a settings row with one null column gets only that column's default: 0
            // and 10 hours per day, 50 per week, 40 working hours and 100 percent. An unknown
            // resUid gives an empty table.
            return Fill(new ResourceSettingsDataTable(), "select r.res_name as resourcename, coalesce(s.minhoursperday, 0) as minhoursperday, coalesce(s.maxhoursperday, 10) as maxhoursperday, coalesce(s.maxhoursperweek, 50) as maxhoursperweek, coalesce(s.workingtimeperweek, 40) as workingtimeperweek, coalesce(s.assignmentpercentage, 100) as assignmentpercentage from msp_resources r left join ts_resource_settings s using (res_uid) where r.res_uid = @p0::uuid", resUid);
        }
    }

    public partial class PreviousTimeSheetsTableAdapter : TableAdapterBase
    {
        public PreviousTimeSheetsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        /// <summary>The actuals of the timesheet as submitted before.</summary>
        public virtual PreviousTimeSheetsDataTable GetByTimeSheetid(Guid? tsUid)
        {
            // Returns one row per assignment and day as stored for that timesheet. An unknown
            // tsUid gives an empty table.
            return Fill(new PreviousTimeSheetsDataTable(), "select assn_uid, day, actual_work_total from ts_submitted_actuals where ts_uid = @p0::uuid", tsUid);
        }
    }

    public partial class AssignmentDataTableAdapter : TableAdapterBase
    {
        public AssignmentDataTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        /// <summary>The actual work per day of the assignments (Project Server timesheet actuals).</summary>
        public virtual AssignmentDataDataTable GetAssignmentDataByAssignmentsUids(AssignmentUidsDataTable assignments)
        {
            // The Guid array is sent as the single parameter @p0 and compared with any. Actuals
            // are summed per assignment, resource and day: two rows for the same assignment and
            // day with 2 and 3 hours give one row of 5.
            return Fill(new AssignmentDataDataTable(), "select assn_uid, res_uid, time_by_day as date, sum(actual_work) as actualwork from msp_timesheet_actual where assn_uid = any(@p0) group by 1, 2, 3 order by 1, 3", (object)Uids.Of(assignments));
        }
    }

    public partial class GetProjUIDs_ByAssnUIDtableTableAdapter : TableAdapterBase
    {
        public GetProjUIDs_ByAssnUIDtableTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable GetProjUIDsByAssnUIDs(AssignmentUidsDataTable assignments)
        {
            // Assignments that are not found simply do not appear in the result. There is no order
            // by, so the row order is not fixed.
            return Fill(new SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable(), "select assn_uid, proj_uid from msp_assignments where assn_uid = any(@p0)", (object)Uids.Of(assignments));
        }
    }

    public partial class SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableTableAdapter : TableAdapterBase
    {
        public SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable SP_PWA_Rules_GetAssnDetails_ByAssnUIDtable(AssignmentUidsDataTable assignments)
        {
            // Like GetProjUIDsByAssnUIDs, but it also returns the resource of each assignment that
            // is found.
            return Fill(new SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable(), "select assn_uid, proj_uid, res_uid from msp_assignments where assn_uid = any(@p0)", (object)Uids.Of(assignments));
        }
    }

    public partial class ResourceUidByAssnUidTableAdapter : TableAdapterBase
    {
        public ResourceUidByAssnUidTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ResourceUidByAssnUidDataTable GetResourceUidByAssnUid(Guid? assnUid)
        {
            // Gives the resource of one assignment, or an empty table when the assignment does not
            // exist.
            return Fill(new ResourceUidByAssnUidDataTable(), "select res_uid from msp_assignments where assn_uid = @p0::uuid", assnUid);
        }
    }

    public partial class ResourceUidByUserAccountTableAdapter : TableAdapterBase
    {
        public ResourceUidByUserAccountTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ResourceUidByUserAccountDataTable GetResourceUidByUserAccount(string account)
        {
            // Compares the account without regard to case, since both sides are lowered. A null
            // account matches no row.
            return Fill(new ResourceUidByUserAccountDataTable(), "select res_uid from msp_resources where lower(wres_account) = lower(@p0)", account);
        }
    }

    public partial class BudgetCodeInfoTableAdapter : TableAdapterBase
    {
        public BudgetCodeInfoTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual BudgetCodeInfoDataTable GetByAssignmentUidTable(AssignmentTableDataTable assignments, Guid? resUid)
        {
            // Uids.Of is passed without an object cast. A Guid[] is not an object[], because array
            // covariance does not cover value types, so params still sends it as the single
            // argument @p0.
            return Fill(new BudgetCodeInfoDataTable(), "select * from pwa_rules_budget_code_info(@p0, @p1::uuid)", Uids.Of(assignments), resUid);
        }
    }

    public partial class ObsInfoTableAdapter : TableAdapterBase
    {
        public ObsInfoTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ObsInfoDataTable GetByAssignmentUidTable(AssignmentTableDataTable assignments, Guid? resUid, Guid? tsUid)
        {
            // Sends the uuid array, then the resource and the timesheet. The columns come from the
            // function.
            return Fill(new ObsInfoDataTable(), "select * from pwa_rules_obs_info(@p0, @p1::uuid, @p2::uuid)", Uids.Of(assignments), resUid, tsUid);
        }
    }

    public partial class TacticalBudgetAndTacticalFileTypeObsTableAdapter : TableAdapterBase
    {
        public TacticalBudgetAndTacticalFileTypeObsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual TacticalBudgetAndTacticalFileTypeObsDataTable GetByAssignmentUidTable(AssignmentTableDataTable assignments, Guid? resUid)
        {
            // Sends the uuid array and the resource, in that order, to the function.
            return Fill(new TacticalBudgetAndTacticalFileTypeObsDataTable(), "select * from pwa_rules_tactical_info(@p0, @p1::uuid)", Uids.Of(assignments), resUid);
        }
    }

    public partial class ResourceAssignmentsInfoTableAdapter : TableAdapterBase
    {
        public ResourceAssignmentsInfoTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ResourceAssignmentsInfoDataTable GetByAssignmentUidTableAndResourceUid(AssignmentTableDataTable assignments, Guid? resUid, Guid? tsUid)
        {
            // Sends the uuid array, then the resource and the timesheet, in the same order as the
            // OBS information query.
            return Fill(new ResourceAssignmentsInfoDataTable(), "select * from pwa_rules_resource_assignments_info(@p0, @p1::uuid, @p2::uuid)", Uids.Of(assignments), resUid, tsUid);
        }
    }

    public partial class ResourceRegistrationsPeriodsInfoTableAdapter : TableAdapterBase
    {
        public ResourceRegistrationsPeriodsInfoTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ResourceRegistrationsPeriodsInfoDataTable GetResourceRegistrationPeriodsInfoByResUid(Guid? resUid)
        {
            // The aliases rename the resource's period bounds to the column names the data table
            // uses.
            return Fill(new ResourceRegistrationsPeriodsInfoDataTable(), "select startdate as startdate_trp, enddate as enddate_trp from ts_registration_periods where res_uid = @p0::uuid", resUid);
        }
    }

    public partial class MissingTimesheetsTableAdapter : TableAdapterBase
    {
        public MissingTimesheetsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual MissingTimesheetsDataTable GetByResourceUidAndTimeSheetUid(Guid? resUid, Guid? tsUid)
        {
            // The resource comes first and the timesheet second, which is the reverse of the
            // orphans query.
            return Fill(new MissingTimesheetsDataTable(), "select * from pwa_rules_get_missing_timesheets(@p0::uuid, @p1::uuid)", resUid, tsUid);
        }
    }

    public partial class OrphansTableAdapter : TableAdapterBase
    {
        public OrphansTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual OrphansDataTable GetPerviousAndCurrentOrphansByResUidAndTsUid(Guid? tsUid, Guid? resUid)
        {
            // Here the timesheet is @p0 and the resource @p1, the opposite of the method's
            // neighbours. The call passes the values in that order.
            return Fill(new OrphansDataTable(), "select * from pwa_rules_get_orphans(@p0::uuid, @p1::uuid)", tsUid, resUid);
        }
    }

    public partial class RejectedLinesTableAdapter : TableAdapterBase
    {
        public RejectedLinesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual RejectedLinesDataTable GetByResourceUidAndTimeSheetUid(Guid? resUid, Guid? tsUid)
        {
            // The resource comes first and the timesheet second, as in the missing-timesheets
            // query.
            return Fill(new RejectedLinesDataTable(), "select * from pwa_rules_get_rejected_lines(@p0::uuid, @p1::uuid)", resUid, tsUid);
        }
    }

    public partial class TaskAssignmentInfoTableAdapter : TableAdapterBase
    {
        public TaskAssignmentInfoTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual TaskAssignmentInfoDataTable GetAssignmentInfoByTsUidAndAssnUidTable(Guid? tsUid, AssignmentTableDataTable assignments)
        {
            // msp_assignments is joined with a comma, without a condition, so each listed
            // assignment is paired with the period name of the one given timesheet, whether or not
            // it is on that timesheet. An unknown tsUid gives no rows.
            return Fill(new TaskAssignmentInfoDataTable(), "select a.assn_uid, a.task_name, p.wprd_name from msp_assignments a, msp_timesheets t join msp_timesheet_periods p using (wprd_uid) where t.ts_uid = @p0::uuid and a.assn_uid = any(@p1)", tsUid, Uids.Of(assignments));
        }
    }

    public partial class HrPrefixOBSTableAdapter : TableAdapterBase
    {
        public HrPrefixOBSTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual HrPrefixOBSDataTable GetHrPrefixOBSByResUID(Guid? resUid)
        {
            // Returns all OBS and HR prefix rows of the resource, with their excluded flag.
            return Fill(new HrPrefixOBSDataTable(), "select obsname, hrprefix, excluded from ts_hr_prefix_obs where res_uid = @p0::uuid", resUid);
        }
    }

    public partial class SP_PWA_Rules_CheckEngagementTableAdapter : TableAdapterBase
    {
        public SP_PWA_Rules_CheckEngagementTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        /// <summary>The engagement of the resource on the project; fails when the resource has none there.</summary>
        public virtual int SP_PWA_Rules_CheckEngagement(Guid? projUid, Guid? resUid, DateTime? start, DateTime? finish, ref string engagementName,
            ref string projectManagerName, ref decimal? totEngagementHours, ref decimal? engagementHoursForProject, ref bool? statusApplChargeAccount)
        {
            // The function is expected to return one row whose five columns fill the ref
            // parameters below.
            object[] row = FirstRow("select * from pwa_rules_check_engagement(@p0::uuid, @p1::uuid, @p2::timestamp, @p3::timestamp)", projUid, resUid, start, finish);
            // A null engagement name counts as no engagement. The DataException names both uids,
            // and the ref parameters keep their values from before the call.
            if (row[0] is DBNull) throw new DataException(string.Format("No engagement of resource {0} on project {1}", resUid, projUid));
            engagementName = (string)row[0];
            projectManagerName = (string)row[1];
            // Value<decimal> turns DBNull into null. The hours and the flag that follow can
            // therefore come back null.
            totEngagementHours = Value<decimal>(row[2]);
            engagementHoursForProject = Value<decimal>(row[3]);
            statusApplChargeAccount = Value<bool>(row[4]);
            // The result is carried only in the ref parameters; the return value is always 0.
            return 0;
        }
    }

    public partial class UserSettingsTableAdapter : RowTableAdapterBase
    {
        /// <summary>
        /// Id is passed as the key column, together with the list of the settings columns that are
        /// written.
        /// </summary>
        public UserSettingsTableAdapter(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath, "ts_user_settings", "Id", "Id,ResourceUid,TimesheetAutomaticallyCloseTheScreen,TimesheetShowOnlyWarningsAndErrors,ApprovalCenterAutomaticallyCloseTheScreen,ApprovalCenterShowOnlyWarningsAndErrors") { }
        public virtual UserSettingsDataTable GetDataByResourceUid(Guid? resUid)
        {
            // select * takes the columns as the table defines them. All of the resource's rows are
            // returned, whether there are none or several.
            return Fill(new UserSettingsDataTable(), "select * from ts_user_settings where resourceuid = @p0::uuid", resUid);
        }
        /// <summary>
        /// Passes every row of the table, in any row state, to UpdateRows.
        /// </summary>
        public virtual int Update(UserSettingsDataTable table) { return UpdateRows(table.Rows.Cast<DataRow>()); }
    }

    public partial class ValidationLabelTableAdapter : TableAdapterBase
    {
        public ValidationLabelTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual ValidationLabelDataTable GetByLcId(int? lcId)
        {
            // There is no fallback language, so an lcid without labels gives an empty table.
            return Fill(new ValidationLabelDataTable(), "select name, lcid, caption from ts_validation_label where lcid = @p0", lcId);
        }
    }

    public partial class TimesheetStatusFromQueueTableAdapter : TableAdapterBase
    {
        public TimesheetStatusFromQueueTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        /// <summary>The timesheet's jobs in the Project Server queue, newest first: 1 when a submit job.</summary>
        public virtual TimesheetStatusFromQueueDataTable GetTimesheetStatusFromQueueByTsUid(Guid? tsUid)
        {
            // Returns one row per queue job. Because the newest comes first, the first row tells
            // whether the latest job was a submit (1) or not (0). A null msg_type gives null.
            return Fill(new TimesheetStatusFromQueueDataTable(), "select (msg_type = 'TimesheetSubmit')::int as timesheetsubmitted from msp_queue_jobs where ts_uid = @p0::uuid order by created desc", tsUid);
        }
    }

    public partial class UpdateSubmittedTimesheetTableTableAdapter : TableAdapterBase
    {
        public UpdateSubmittedTimesheetTableTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual int UpdateSubmittedTimesheet(Guid? tsUid, JsGridTableTypeDataTable actuals, ref int? tsCount, ref int? tsLinesCount, ref int? tsActualsCount)
        {
            // The timesheet uuid is placed in front of the three arrays from Columns, so the
            // result is @p0 to @p3. As a ready object[] it becomes the params array itself.
            object[] row = FirstRow("select * from pwa_update_submitted_timesheet(@p0::uuid, @p1, @p2, @p3)", new object[] { tsUid }.Concat(Columns(actuals)).ToArray());
            // Reads the timesheet, line and actuals counts from the function's first row. DBNull
            // gives null.
            tsCount = Value<int>(row[0]); tsLinesCount = Value<int>(row[1]); tsActualsCount = Value<int>(row[2]);
            return 0;
        }
        internal static object[] Columns(JsGridTableTypeDataTable actuals)
        {
            // Builds three parallel arrays in the table's row order: the assignment, the date and
            // the work of row i are all found at index i.
            return new object[] { actuals.Select(a => a.ASSN_UID).ToArray(), actuals.Select(a => a.Date).ToArray(), actuals.Select(a => a.Work).ToArray() };
        }
    }

    public partial class UpdateApprovedTimesheetTableTableAdapter : TableAdapterBase
    {
        public UpdateApprovedTimesheetTableTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }
        public virtual int UpdateApprovedTimesheet(JsGridTableTypeDataTable actuals, ref int? tsCount, ref int? tsLinesCount, ref int? tsActualsCount)
        {
            // Columns' object[] becomes the params array itself, so the three arrays are @p0 to
            // @p2. No timesheet uuid is sent.
            object[] row = FirstRow("select * from pwa_update_approved_timesheet(@p0, @p1, @p2)", UpdateSubmittedTimesheetTableTableAdapter.Columns(actuals));
            tsCount = Value<int>(row[0]); tsLinesCount = Value<int>(row[1]); tsActualsCount = Value<int>(row[2]);
            // The counts are returned only in the ref parameters; the return value is always 0.
            return 0;
        }
    }
}
