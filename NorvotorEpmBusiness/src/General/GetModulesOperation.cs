/*
 * Reads all modules through a ModulesTableAdapter built from the instance URL and config path held
 * by the base Operation. The table is handed back to GeneralFacade.GetModules.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class GetModulesOperation : Operation
    {
        public GetModulesOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
            
        }
        public ModulesDataTable Execute()
        {
            using (var adapter = new ModulesTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result = new ModulesDataTable();
                // The adapter's table takes the place of the empty one created on the line above.
                result = adapter.GetModules();
                return result;
            }
        }
    }
}
