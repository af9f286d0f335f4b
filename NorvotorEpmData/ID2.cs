// TableAdapter of the ID2 users (user id, name, personnel number).
namespace Norvotor.Epm.Data.ID2.ID2TableAdapters
{
    using Norvotor.Epm.Entities.ID2;

    public partial class UsersTableAdapter : TableAdapterBase
    {
        public UsersTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual UsersDataTable GetUsers()
        {
            // Lists the same columns, in the same order, as UserColumns used by FillUsers, so
            // GetUsers and FillUsers fill UsersDataTable alike.
            return Fill(new UsersDataTable(), "select userid, name, personnelnumber, domain, languagecode, created from id2_users order by userid");
        }
    }
}
