/*
 * Fetches the column layout of one ID2 flat file type through a table adapter for this instance.
 */
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Common.Enumerables;

namespace Norvotor.Epm.Business.ID2 {
	internal class GetFlatFileLayoutOperation : Operation {
		public GetFlatFileLayoutOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

		public FlatFileLayoutDataTable Execute(EID2FlatFile flatFileType) {

			var adapter = new FlatFileLayoutTableAdapter(InstanceUrl, EpmConfigPath);

			// The enum's integer value is the key the adapter's query filters on.
			return adapter.GetFlatFileLayout((int)flatFileType);
		}
	}
}
