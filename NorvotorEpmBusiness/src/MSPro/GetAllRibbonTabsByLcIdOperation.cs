/*
 * Loads every ribbon tab for one locale identifier in a single adapter query; the adapter is
 * created per call from the inherited instance settings and disposed once the table is returned.
 */
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.MSPro.MSProTableAdapters;
using Norvotor.Epm.Entities.MSPro;

namespace Norvotor.Epm.Business.MSPro
{
    internal class GetAllRibbonTabsByLcIdOperation : Operation
    {
        public GetAllRibbonTabsByLcIdOperation(string instanceUrl, string epmConfigPath)
            :base(instanceUrl, epmConfigPath)
        {
        }

        public RibbonTabDataTable Execute(decimal lcId)
        {
            using (RibbonTabTableAdapter RibbonTabTableAdapter = new RibbonTabTableAdapter(InstanceUrl, EpmConfigPath))
                return RibbonTabTableAdapter.GetAllRibbonTabsByLcId(lcId);
        }
    }
}
