/*
 * Lists the logging requests that match a criteria object by passing its start date, end date and
 * module ID, in that order, to the list adapter's search query.
 */
namespace Norvotor.Epm.Business.Logging
{
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;
    using Norvotor.Epm.Entities.Logging;

    internal class GetLogRequestListBySearchCriteriaOperation : Operation
    {
        public GetLogRequestListBySearchCriteriaOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public LogRequestListDataTable Execute(LoggingSearchCriteria loggingSearchCriteria)
        {
            using (LogRequestListTableAdapter logRequestListTableAdapter = new LogRequestListTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // A null criteria object throws here, before any query runs.
                return logRequestListTableAdapter.GetLogRequestListBySearchCriteria(loggingSearchCriteria.StartDate, loggingSearchCriteria.EndDate, loggingSearchCriteria.ModuleId);
            }
        }
    }
}
