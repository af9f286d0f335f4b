/*
 * Checks a user name and password by running the adapter's ValidateUser query and reading the
 * first column of its result.
 */
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class ValidateUserOperation : Operation
    {
        public ValidateUserOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {

        }
        public bool Execute(string userName, string password)
        {
            using (var adapter = new UserTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result = new UserDataTable();
                result = adapter.ValidateUser(userName, password);
                // True is returned only when there is exactly one row whose first column parses to
                // 1. Zero rows, several rows or any other number give false. A non-numeric value
                // makes int.Parse throw.
                if (result.Rows.Count == 1)
                {
                    if (int.Parse(result.Rows[0][0].ToString()) == 1)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
