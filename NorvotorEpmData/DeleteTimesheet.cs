// TableAdapters of the timesheet deletion: the EPM copy of a timesheet's actuals, and the members of the security group allowed to delete.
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
        public UserInGroupDeleteTimesheetTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual DeleteTimesheet.UserInGroupDeleteTimesheetDataTable GetUserInformationByAccount(string account)
        {
            return Fill(new DeleteTimesheet.UserInGroupDeleteTimesheetDataTable(),
                "select wres_account, wsec_grp_name from ts_delete_timesheet_group where lower(wres_account) = lower(@p0)", account);
        }
    }
}
