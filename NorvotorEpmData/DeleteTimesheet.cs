// TableAdapters of the timesheet deletion: the EPM copy of a timesheet's actuals, and the members of Project Server's security group allowed to delete.
namespace Norvotor.Epm.Data.DeleteTimesheet.DeleteTimesheetTableAdapters
{
    using System;

    public partial class TimesheetsTableAdapter : TableAdapterBase
    {
        public TimesheetsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual int DeleteTimesheetByTsUid(Guid? tsUid)
        {
            return Execute("delete from ts_submitted_actuals where ts_uid = @p0::uuid", tsUid);
        }
    }

    public partial class UserInGroupDeleteTimesheetTableAdapter : TableAdapterBase
    {
        /// <summary>Project Server's security group whose members may delete timesheets.</summary>
        public const string DeleteTimesheetGroup = "Delete Timesheets";

        public UserInGroupDeleteTimesheetTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual DeleteTimesheet.UserInGroupDeleteTimesheetDataTable GetUserInformationByAccount(string account)
        {
            return Fill(new DeleteTimesheet.UserInGroupDeleteTimesheetDataTable(), "select r.wres_account, g.wsec_grp_name from msp_security_group_members g " +
                "join msp_resources r on r.res_uid = g.res_uid where g.wsec_grp_name = @p1 and lower(r.wres_account) = lower(@p0)", account, DeleteTimesheetGroup);
        }
    }
}
