/*
 * Writes a configuration table back through ConfigurationTableAdapter.Update in a single call.
 * Unlike SaveConfigurationOperation, there is no duplicate check and no per-row handling.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class SavePOFDateOperation : Operation
    {
        public SavePOFDateOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// Executes operation.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="table">The table.</param>
        public void Execute(Context.Context context, ConfigurationDataTable table)
        {
            using (var configurationAdapter = new ConfigurationTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                // The whole table, in whatever row states it holds, goes to Update at once.
                // GeneralFacade.SavePOFDate commits its transaction afterwards.
                configurationAdapter.Update(table);
            }
        }
    }
}
