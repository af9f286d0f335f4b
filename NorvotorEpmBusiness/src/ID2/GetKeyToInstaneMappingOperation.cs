/*
 * Returns the mapping of ID2 keys to EPM instances, read through a table adapter for the inherited
 * instance URL and config path; the result is the table that adapter's query produces.
 */
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;

namespace Norvotor.Epm.Business.ID2 {
	internal class GetKeyToInstaneMappingOperation : Operation {

		public GetKeyToInstaneMappingOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

		public MapID2KeytoEPMInstanceDataTable Execute() {

			MapID2KeytoEPMInstanceDataTable table = new MapID2KeytoEPMInstanceDataTable();
			Data.ID2.ID2TableAdapters.MapID2KeytoEPMInstanceTableAdapter adapter = new Data.ID2.ID2TableAdapters.MapID2KeytoEPMInstanceTableAdapter(InstanceUrl, EpmConfigPath);
			return adapter.GetMapID2KeytoEPMinstance();
		}

	}
}
