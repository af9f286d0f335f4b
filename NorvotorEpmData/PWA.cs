// TableAdapter of the PWA rules' user details (SP_PWA_Rules_GetUserDetails): business user, validation type, working time, capacity.
namespace Norvotor.Epm.Data.PWA.PWATableAdapters
{
    using System;

    public partial class SP_PWA_Rules_GetUserDetailsTableAdapter : TableAdapterBase
    {
        public SP_PWA_Rules_GetUserDetailsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual PWA.SP_PWA_Rules_GetUserDetailsDataTable GetData(Guid? resUid, DateTime? date)
        {
            return Fill(new PWA.SP_PWA_Rules_GetUserDetailsDataTable(), "select isbusinessuser, timesheetvalidationtype, workingtimeperweek::int, capacityusage from ts_resource_settings where res_uid = @p0::uuid and @p1::timestamp is not null", resUid, date);
        }
    }
}
