// Stand-in for Norvotor.Epm.Services.WebServiceCustomFields.WebServiceCustomFieldsServiceAgent, the project's wrapper over Project
// Server's PSI CustomFields service: reads the enterprise custom field definitions (all, or those a filter selects).
using ProjectServerPsi;

namespace Norvotor.Epm.Services.WebServiceCustomFields
{
    public class WebServiceCustomFieldsServiceAgent
    {
        private readonly ProjectServerStore _store;

        public WebServiceCustomFieldsServiceAgent(string pwaUrl, string epmConfigPath) { _store = ProjectServerStore.For(pwaUrl); }

        public CustomFieldDataSet ReadCustomFields(string xmlFilter, bool autoCheckOut)
        {
            lock (_store)
            {
                var result = new CustomFieldDataSet();
                ProjectServerStore.CopyInto(result.CustomFields, ProjectServerStore.Select(_store.CustomFields.CustomFields, xmlFilter));
                return result;
            }
        }
    }
}
