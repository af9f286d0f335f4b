/*
 * Stores the batch parameters of one logging request. Each dictionary entry becomes a
 * LogParameterRow holding the request ID, the key as Name and the value's string form, and one
 * Update call sends all the rows.
 */
namespace Norvotor.Epm.Business.Logging
{
    using System.Collections.Generic;
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;
    using Norvotor.Epm.Entities.LogData;

    internal class CreateLogParametersOperation : Operation
    {
        public CreateLogParametersOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(Dictionary<string, object> batchParameters, decimal requestID)
        {
            LogParameterDataTable logParameterDataTable = new LogParameterDataTable();
            LogParameterTableAdapter logParameterTableAdapter = new LogParameterTableAdapter(InstanceUrl, EpmConfigPath);

            foreach (KeyValuePair<string, object> batchParameter in batchParameters)
            {
                LogParameterRow logParameterRow = logParameterDataTable.NewLogParameterRow();
                logParameterRow.RequestId = requestID;
                logParameterRow.Name = batchParameter.Key;
                // Values are stored as text through ToString; a null value in the dictionary
                // throws here.
                logParameterRow.Value = batchParameter.Value.ToString();
                logParameterDataTable.Rows.Add(logParameterRow);
            }

            logParameterTableAdapter.Update(logParameterDataTable);
        }
    }
}
