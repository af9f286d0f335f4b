/*
 * Closes a logging request in one adapter call, updating its record with the end time, a status
 * code and message, and the counts of informational, warning, error and critical entries.
 */
namespace Norvotor.Epm.Business.Logging
{
    using System;
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;

    internal class FinalizeLoggingRequestOperation : Operation
    {
        public FinalizeLoggingRequestOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(decimal requestID, DateTime end, int statusCode, string statusMessage, int informationals, int warnings, int errors, int criticals)
        {
            LogRequestTableAdapter logRequestTableAdapter = new LogRequestTableAdapter(InstanceUrl, EpmConfigPath);
            logRequestTableAdapter.UpdateRequest(requestID, end, statusCode, statusMessage, informationals, warnings, errors, criticals);
        }
    }
}
