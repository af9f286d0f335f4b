/*
 * Looks up grid layouts by grid name and optional lcid through
 * GridLayoutsTableAdapter.SelectByGridName; a null lcid is forwarded unchanged, and the adapter is
 * disposed after the call.
 */
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetGridLayoutsOperation : Operation
    {
        public GetGridLayoutsOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath) { }

        public GridLayoutsDataTable Execute(int? lcid, string gridName)
        {
            using (var adpt = new GridLayoutsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return adpt.SelectByGridName(lcid, gridName);
            }
        }
    }
}
