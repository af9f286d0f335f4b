/*
 * Saves a LogDetailDataTable built by the caller in one adapter Update call, which writes each row
 * according to its row state; rows must already be in the table to be sent.
 */
namespace Norvotor.Epm.Business.Logging
{
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;

    internal class SaveBatchInfoLogsOperation : Operation
    {
        public SaveBatchInfoLogsOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(LogDetailDataTable dataTable)
        {
            LogDetailTableAdapter logDetailTableAdapter = new LogDetailTableAdapter(InstanceUrl, EpmConfigPath);

            logDetailTableAdapter.Update(dataTable);
        }
    }

}
