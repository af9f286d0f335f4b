/*
 * Keeps only the ID2 users that some role row refers to by UserID, then keeps the first user per
 * personnel number, logging a warning for each later duplicate, and returns them in a new table.
 */
namespace Norvotor.Epm.Business.ID2 {
	using System.Linq;
	using Norvotor.Epm.Common.Enumerables.Logging;
	using Norvotor.Epm.Context;
	using Norvotor.Epm.Entities;
	using Norvotor.Epm.Entities.ID2;

	internal class RemoveUnusedUserIdsOperation : Operation {

		private readonly Context _context;
		public RemoveUnusedUserIdsOperation(Context context) : base(context.InstanceUrl, context.EpmConfigPath) {
			_context = context;
		}

		public UsersDataTable Execute(UsersDataTable userData, RolesDataTable roleData) {

		   // Remove all non-RoleID users
			var usedUserIDs = roleData.Select(r => r.UserID).Distinct().ToList();
			var finalUsers = userData.Join(usedUserIDs, user => user.UserID, usedUserId => usedUserId, (user, usedUserId) => user).ToList();

			// Remove all duplicate user id's
			var finalUsersTable = new UsersDataTable();
			foreach (var user in finalUsers) {
				// First row wins: with two rows for personnel number 123, the first is imported
				// and the second is only logged.
				if (finalUsersTable.Any(r => r.PersonnelNumber == user.PersonnelNumber))
					this._context.Logger.Write(ELoggingLevel.Warning, "More than one userId found for ID2 user with personnelnumber {0}", new object[] { user.PersonnelNumber });
				else
					finalUsersTable.ImportRow(user);
			}

			return finalUsersTable;
		}
	}
}
