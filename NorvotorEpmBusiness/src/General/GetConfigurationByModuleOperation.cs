/*
 * Returns the configuration rows for a module looked up by its name, using a
 * ConfigurationTableAdapter. Unlike the other facade reads, GeneralFacade calls this one without
 * opening a session or tracing inputs.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class GetConfigurationByModuleOperation : Operation
    {
        public GetConfigurationByModuleOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {

        }
        public ConfigurationDataTable Execute(string moduleName)
        {
            using (var adapter = new ConfigurationTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                // The adapter's table is returned directly, with no check on the module name.
                return adapter.GetConfigurationByModuleName(moduleName);
            }
        }
    }
}
