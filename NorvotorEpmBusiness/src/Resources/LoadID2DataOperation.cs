/*
 * Loads user and role data into one new ID2DataSet: Execute creates a Users and a Roles table
 * adapter from the instance URL and EPM config path handed to the base, fills the set's Users
 * table and then its Roles table, and returns the set.
 */
using Norvotor.Epm.Entities;


namespace Norvotor.Epm.Business.Resources
{
    internal class LoadID2DataOperation : Operation
    {
        public LoadID2DataOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public Entities.ID2.ID2DataSet Execute()
        {
            Entities.ID2.ID2DataSet lobjID2 = new Entities.ID2.ID2DataSet();
            Data.ID2.ID2TableAdapters.UsersTableAdapter tblUsers = new Data.ID2.ID2TableAdapters.UsersTableAdapter(InstanceUrl, EpmConfigPath);
            Data.ID2.ID2TableAdapters.RolesTableAdapter tblRoles = new Data.ID2.ID2TableAdapters.RolesTableAdapter(InstanceUrl, EpmConfigPath);
            tblUsers.FillUsers(lobjID2.Users);
            tblRoles.FillRoles(lobjID2.Roles);
            return lobjID2;
        }

    }
}
