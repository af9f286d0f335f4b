/*
 * Loads one logging request by ID and returns it as a LogRequestDataTable, treating anything other
 * than exactly one row as an error.
 */
namespace Norvotor.Epm.Business.Logging
{
    using Nirvana.Core.Business;
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;

    internal class GetLogRequestById : Norvotor.Epm.Business.Operation
    {
        public GetLogRequestById(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public LogRequestDataTable Execute(decimal requestId)
        {
            using (LogRequestTableAdapter logRequestTableAdapter = new LogRequestTableAdapter(InstanceUrl, EpmConfigPath))
            {
                LogRequestDataTable logRequestDataTable = logRequestTableAdapter.GetRequestByRequestID(requestId);

                // A null table, no row, or more than one row all throw BusinessException, so a
                // caller that gets a result can rely on it holding exactly one row.
                if (logRequestDataTable == null || logRequestDataTable.Count != 1)
                {
                    throw new BusinessException("Record not found");
                }

                return logRequestDataTable;
            }
        }
    }
}
