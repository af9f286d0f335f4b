/*
 * Returns the log detail rows recorded for one request ID, read through a LogDetailTableAdapter
 * that is disposed once the table has been fetched.
 */
namespace Norvotor.Epm.Business.Logging
{
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;

    internal class GetLogDetailListByRequestId : Operation
    {
        public GetLogDetailListByRequestId(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public LogDetailDataTable Execute(decimal requestId)
        {
            using (LogDetailTableAdapter logDetailTableAdapter = new LogDetailTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return logDetailTableAdapter.GetLogDetailListByRequestId(requestId);
            }
        }
    }
}
