/*
 * Builds a fresh ID2DataSet and fills two of its tables, the ID2-to-EPM profile map and the EPM
 * profile reference list, each through its own adapter for this instance and config path.
 */
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;

namespace Norvotor.Epm.Business.ID2 {
	internal class CreateEPMProfilesOperation : Operation {

		public CreateEPMProfilesOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

		public Entities.ID2.ID2DataSet Execute() {

			var outputData = new Entities.ID2.ID2DataSet();
			var map = new ID2ToEPMProfileMapTableAdapter(InstanceUrl, EpmConfigPath);
			var profiles = new REF_EPMProfilesTableAdapter (InstanceUrl, EpmConfigPath);

			map.FillID2ToEPMProfileMap(outputData.ID2ToEPMProfileMap);
			profiles.FillEPMProfiles(outputData.REF_EPMProfiles);

			return outputData;
		}

	}
}
