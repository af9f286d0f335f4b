/*
 * Loads the users table through a users adapter built from the inherited instance URL and config
 * path, returning it as the adapter gives it.
 */
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;

namespace Norvotor.Epm.Business.ID2 {
	internal class GetUsersOperation : Operation {

		public GetUsersOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

		public UsersDataTable Execute() {
			
			var adapter = new UsersTableAdapter(InstanceUrl, EpmConfigPath);
			var usersTable = adapter.GetUsers();

			return usersTable;
		}

	}
}
