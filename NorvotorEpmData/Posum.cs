// TableAdapter of POSUM (project owner status manager): the owner of a project and whether he is in its team.
namespace Norvotor.Epm.Data.Posum.PosumTableAdapters
{
    using System;
    using Norvotor.Epm.Entities.Posum;

    public partial class OwnerandMembershipTableAdapter : TableAdapterBase
    {
        public OwnerandMembershipTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual OwnerandMembershipDataTable GetOwnerAndMemberShip(Guid projectUid)
        {
            return Fill(new OwnerandMembershipDataTable(), "select r.res_id, r.res_name, case when exists (select 1 from msp_project_resources t where t.proj_uid = p.proj_uid and t.res_uid = r.res_uid) then 1 else 0 end as teammember from msp_projects p join msp_resources r on r.res_uid = p.wres_uid where p.proj_uid = @p0", projectUid);
        }
    }
}
