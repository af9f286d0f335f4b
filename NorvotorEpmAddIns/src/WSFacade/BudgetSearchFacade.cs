/*
 * Client-side wrappers for the budget-code search calls of the web service reached through
 * EpmApplication.FacadeBase.Client. Each method forwards its arguments to the matching
 * BudgetSearch_ service method and turns the reply into a typed DataTable with
 * WSHelper.DataDeserialize. Settings, labels and grid layout are fetched per call, the last two
 * for a given language id.
 */
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Entities.BudgetSearch;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class BudgetSearchFacade : WSFacadeBase
    {
        public static SettingsDataTable GetSettings(string instanceUrl)
        {
            var wschool = EpmApplication.FacadeBase;
            var result = wschool.Client.BudgetSearch_GetSettings(instanceUrl);

            return WSHelper.DataDeserialize<SettingsDataTable>(result);
        }

        public static LabelsDataTable GetLabelsByLcId(string instanceUrl, decimal lcId)
        {
            var wschool = EpmApplication.FacadeBase;
            var result = wschool.Client.BudgetSearch_GetLabelsByLcId(instanceUrl, lcId);

            return WSHelper.DataDeserialize<LabelsDataTable>(result);
        }

        public static GridLayoutDataTable GetGridLayoutByLcId(string instanceUrl, decimal lcId)
        {
            var wschool = EpmApplication.FacadeBase;
            var result = wschool.Client.BudgetSearch_GetGridLayoutByLcId(instanceUrl, lcId);

            return WSHelper.DataDeserialize<GridLayoutDataTable>(result);
        }

        /// <summary>
        /// maxResults, onlyOpen and every filter string are passed to the service in this exact
        /// order; the filtering itself happens on the server.
        /// </summary>
        public static BudgetCodeDataTable SearchBudgetCodes(string instanceUrl, int maxResults, bool onlyOpen, string staCombination, string strategic, string tactical, string activity, string tacticalDescription, string strategicDescription, string responsiblePlanner, string responsiblePerson)
        {
            var wschool = EpmApplication.FacadeBase;
            var result = wschool.Client.BudgetSearch_SearchBudgetCodes(instanceUrl, maxResults, onlyOpen, staCombination, strategic, tactical, activity, tacticalDescription, strategicDescription, responsiblePlanner, responsiblePerson);

            return WSHelper.DataDeserialize<BudgetCodeDataTable>(result);
        }
    }
}
