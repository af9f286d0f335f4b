// TableAdapters of the timesheet population: the lines a resource's timesheet must show, its orphaned lines, the resource of a timesheet.
namespace Norvotor.Epm.Data.TsPopulation.TsPopulationTableAdapters
{
    using System;
    using Norvotor.Epm.Entities.TsPopulation;

    public partial class PopulationTableAdapter : TableAdapterBase
    {
        public PopulationTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>SP PER_TS_Population_AllLines.</summary>
        public virtual PopulationDataTable GetAllLines(Guid? resUid)
        {
            // The function's result columns fill PopulationDataTable. A null resUid reaches the
            // function as a null uuid.
            return Fill(new PopulationDataTable(), "select * from per_ts_population_all_lines(@p0::uuid)", resUid);
        }
    }

    public partial class OrphansTableAdapter : TableAdapterBase
    {
        public OrphansTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual OrphansDataTable GetOrphansByResUid(Guid? resUid)
        {
            // Looks at timesheet lines on any of the resource's timesheets whose assignment no
            // longer exists in msp_assignments. Distinct lists an assignment once, even when it
            // appears on several lines or timesheets.
            return Fill(new OrphansDataTable(), "select distinct l.assn_uid from msp_timesheet_lines l join msp_timesheets t using (ts_uid) where t.res_uid = @p0::uuid and not exists (select 1 from msp_assignments a where a.assn_uid = l.assn_uid)", resUid);
        }
    }

    public partial class ResourceForTimeSheetTableAdapter : TableAdapterBase
    {
        public ResourceForTimeSheetTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ResourceForTimeSheetDataTable GetResourceForTimeSheet(Guid? tsUid)
        {
            // res_is_windows_user is true exactly when wres_account is not null. Because of the
            // inner join, a timesheet with no matching resource gives an empty table.
            return Fill(new ResourceForTimeSheetDataTable(), "select r.res_uid, r.wres_account, r.wres_account is not null as res_is_windows_user from msp_timesheets t join msp_resources r using (res_uid) where t.ts_uid = @p0::uuid", tsUid);
        }
    }
}
