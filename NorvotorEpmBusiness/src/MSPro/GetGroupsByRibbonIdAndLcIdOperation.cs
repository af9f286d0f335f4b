/*
 * Loads the groups of one ribbon for a locale identifier through a per-call table adapter, the
 * middle level between the tab query and the button query of the same facade.
 */
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.MSPro.MSProTableAdapters;
using Norvotor.Epm.Entities.MSPro;

namespace Norvotor.Epm.Business.MSPro
{
    internal class GetGroupsByRibbonIdAndLcIdOperation : Operation
    {
        public GetGroupsByRibbonIdAndLcIdOperation(string instanceUrl, string epmConfigPath)
            :base(instanceUrl, epmConfigPath)
        {
        }

        public RibbonGroupDataTable Execute(string ribbonId, decimal lcId)
        {
            using (RibbonGroupTableAdapter ribbonGroupTableAdapter = new RibbonGroupTableAdapter(InstanceUrl, EpmConfigPath))
                return ribbonGroupTableAdapter.GetGroupsByRibbonIdAndLcId(ribbonId, lcId);
        }
    }
}
