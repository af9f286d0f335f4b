/*
 * Writes one log detail line for a logging request. It builds a new row in a fresh
 * LogDetailDataTable, adds the row to the table, and sends the table to the adapter's Update,
 * which inserts rows in the Added state.
 */
namespace Norvotor.Epm.Business.Logging
{
    using System;
    using System.Data;
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;

    internal class CreateLogDetailOperation : Operation
    {
        public CreateLogDetailOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(
            decimal requestID,
            DateTime timeStamp,
            int loggingLevel,
            string Message)
        {
            LogDetailTableAdapter logDetailTableAdapter = new LogDetailTableAdapter(InstanceUrl, EpmConfigPath);

            LogDetailDataTable logDetailDataTable = new LogDetailDataTable();
            LogDetailRow logDetailRow = logDetailDataTable.NewLogDetailRow();

            logDetailRow.RequestId = requestID;
            logDetailRow.LogId = -1;
            logDetailRow.TimeStamp = timeStamp;
            logDetailRow.LoggingLevel = loggingLevel;
            logDetailRow.Message = Message;

            // A row from NewLogDetailRow starts out Detached, so it is added here; without the
            // Add, Update would find no row to insert.
            if (logDetailRow.RowState == DataRowState.Detached)
                logDetailDataTable.Rows.Add(logDetailRow);

            logDetailTableAdapter.Update(logDetailDataTable);
        }
    }
}
