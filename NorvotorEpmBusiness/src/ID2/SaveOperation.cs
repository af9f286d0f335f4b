using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Context;

using Norvotor.Epm.Common.Enumerables;

namespace Norvotor.Epm.Business.ID2
{
    internal class SaveOperation : Operation
    {
        public SaveOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>
        /// Empties both ID2 tables, then saves users, then roles. If the users save throws, roles
        /// are never saved.
        /// </summary>
        public void Execute(Context.Context context, UsersDataTable userData, RolesDataTable roleData)
        {
            // Deletion runs before any save, so rows written by this call are never removed by it.
            ClearExistingData();
            new SaveUsersOperation(InstanceUrl, EpmConfigPath).Execute(context, userData);
            new SaveRolesOperation(InstanceUrl, EpmConfigPath).Execute(context, roleData);
        }

        /// <summary>
        /// Empties the existing tables.
        /// </summary>
        /// <remarks>
        /// Ideally we should only update our ID2 tables and leave the rest untouched. But to make it easy we now simply empty the whole ID2 tables.        
        /// </remarks>
        private void ClearExistingData()
        {
            using (UsersTableAdapter taUsers = new UsersTableAdapter(InstanceUrl, EpmConfigPath))
            {
                using (RolesTableAdapter taRoles = new RolesTableAdapter(InstanceUrl, EpmConfigPath))
                {
                    taUsers.DeleteAllUsers();
                    taRoles.DeleteAllRoles();
                }
            }


        }
    }
}
