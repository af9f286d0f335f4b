/*
 * Loads the ribbon buttons belonging to one group of one ribbon for a locale identifier; the
 * ribbon and group ids go straight to the adapter query, and the adapter lives only for this call.
 */
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.MSPro.MSProTableAdapters;
using Norvotor.Epm.Entities.MSPro;

namespace Norvotor.Epm.Business.MSPro
{
    internal class GetButtonsByRibbonIdGroupIdAndLcIdOperation : Operation
    {
        public GetButtonsByRibbonIdGroupIdAndLcIdOperation(string instanceUrl, string epmConfigPath)
            :base(instanceUrl, epmConfigPath)
        {
        }

        public RibbonButtonDataTable Execute(string ribbonId, string groupId, decimal lcId)
        {
            using (RibbonButtonTableAdapter ribbonButtonTableAdapter = new RibbonButtonTableAdapter(InstanceUrl, EpmConfigPath))
                return ribbonButtonTableAdapter.GetButtonsByRibbonIdGroupIdLcId(ribbonId, groupId, lcId);
        }
    }
}
