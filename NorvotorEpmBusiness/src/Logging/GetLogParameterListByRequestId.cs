/*
 * Returns the parameter rows logged for one request ID, read through a LogParameterTableAdapter
 * that the using block disposes after the query returns its table.
 */
namespace Norvotor.Epm.Business.Logging
{
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;

    internal class GetLogParameterListByRequestId : Operation
    {
        public GetLogParameterListByRequestId(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public LogParameterDataTable Execute(decimal requestId)
        {
            using (LogParameterTableAdapter logParameterTableAdapter = new LogParameterTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return logParameterTableAdapter.GetLogParameterListByRequestId(requestId);
            }
        }
    }
}
