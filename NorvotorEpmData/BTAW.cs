// TableAdapter of the BTAW checks (budget code and OBS of a task against its timesheet actuals).
namespace Norvotor.Epm.Data.BTAW.BTAWTableAdapters
{
    using System;

    public partial class ChecksTableAdapter : TableAdapterBase
    {
        public ChecksTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>SP DoObsBudgetCodeChecks: the failed-check flags of the new and old budget code and OBS.</summary>
        public virtual int DoObsBudgetCodeChecks(int? bcChecks, int? obsChecks, string oldBc, string oldObs, string newBc, string newObs,
            Guid? projectId, Guid? taskUid, ref int? newBcResult, ref int? oldBcResult, ref int? oldObsResult, ref int? newObsResult)
        {
            object[] row = FirstRow("select * from btaw_do_obs_budget_code_checks(@p0, @p1, @p2, @p3, @p4, @p5, @p6::uuid, @p7::uuid)",
                bcChecks, obsChecks, oldBc, oldObs, newBc, newObs, projectId, taskUid);
            newBcResult = Value<int>(row[0]);
            oldBcResult = Value<int>(row[1]);
            oldObsResult = Value<int>(row[2]);
            newObsResult = Value<int>(row[3]);
            return 0;
        }

        /// <summary>Actual work on the task in timesheets, and the last day carrying some.</summary>
        public virtual int GetTsActualWorkOnTask(Guid? projectUid, Guid? taskUid, ref decimal? actualWork, ref DateTime? highDate)
        {
            object[] row = FirstRow("select coalesce(sum(actual_work), 0), max(time_by_day) from msp_timesheet_actual where proj_uid = @p0::uuid and task_uid = @p1::uuid", projectUid, taskUid);
            actualWork = Value<decimal>(row[0]);
            highDate = Value<DateTime>(row[1]);
            return 0;
        }

        /// <summary>The first day with actual work registered on the task (null when none).</summary>
        public virtual int GetLowDateOnTask(Guid? projUid, Guid? taskUid, ref DateTime? lowDate)
        {
            lowDate = Value<DateTime>(Scalar("select min(time_by_day) from msp_timesheet_actual where proj_uid = @p0::uuid and task_uid = @p1::uuid", projUid, taskUid));
            return 0;
        }

        public virtual int GetActualWorkOnAssignment(Guid? assnUid, ref decimal? actualWork)
        {
            actualWork = Value<decimal>(Scalar("select coalesce(sum(actual_work), 0) from msp_timesheet_actual where assn_uid = @p0::uuid", assnUid));
            return 0;
        }

        /// <summary>SP GetObsReorg: the OBS the existing one was reorganised into (empty when none).</summary>
        public virtual int GetObsReorg(string existingObs, string newObs, ref string obsReorg)
        {
            obsReorg = (string)Scalar("select btaw_get_obs_reorg(@p0, @p1)", existingObs, newObs);
            return 0;
        }
    }
}
