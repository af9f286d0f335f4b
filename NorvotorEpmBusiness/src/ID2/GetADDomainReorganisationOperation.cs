/*
 * Reads the AD domain reorganisation reference table through a table adapter opened for the
 * inherited instance URL and EPM config path, and returns that table as the adapter gives it.
 */
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;

namespace Norvotor.Epm.Business.ID2 {
	internal class GetADDomainReorganisationOperation : Operation {

		public GetADDomainReorganisationOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

		public REF_ADdomainReorgDataTable Execute() {

			var adapter = new REF_ADdomainReorgTableAdapter(InstanceUrl, EpmConfigPath);
			var adDomainReorgTable = adapter.GetAdDomainReorg();
			
			return adDomainReorgTable;
		}

	}
}
