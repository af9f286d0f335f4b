/*
 * Reads the mapping of ID2 profiles to EPM profiles through a table adapter for the inherited
 * instance URL and config path and returns the resulting table unchanged.
 */
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;

namespace Norvotor.Epm.Business.ID2 {
	internal class GetMAPID2ProfilesToEPMProfilesDataTableOperation : Operation {

		public GetMAPID2ProfilesToEPMProfilesDataTableOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

		public MAPID2ProfilesToEPMProfilesDataTable Execute() {

			var adapter = new MAPID2ProfilesToEPMProfilesTableAdapter(InstanceUrl, EpmConfigPath);
			var mapID2ProfilesToEPMProfilesTable = adapter.GetMapID2ProfilesToEPMProfiles();

			return mapID2ProfilesToEPMProfilesTable;
		}

	}
}
