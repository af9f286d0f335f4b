/*
 * Returns the table produced by the list adapter's GetData query, disposing the adapter once the
 * table has been returned.
 */
namespace Norvotor.Epm.Business.Logging
{
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;

    internal class GetLogRequestListOperation : Operation
    {
        public GetLogRequestListOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public LogRequestListDataTable Execute()
        {
            using (LogRequestListTableAdapter logRequestListTableAdapter = new LogRequestListTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return logRequestListTableAdapter.GetData();
            }
        }
    }
}
