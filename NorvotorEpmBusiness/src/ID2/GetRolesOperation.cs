/*
 * Loads all rows the roles adapter's query returns for this instance and config path, and hands
 * that table straight back.
 */
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;

namespace Norvotor.Epm.Business.ID2 {
	internal class GetRolesOperation : Operation {

		public GetRolesOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

		public RolesDataTable Execute() {

			var adapter = new RolesTableAdapter(InstanceUrl, EpmConfigPath);
			var rolesTable = adapter.GetRoles();

			return rolesTable;
		}

	}
}
