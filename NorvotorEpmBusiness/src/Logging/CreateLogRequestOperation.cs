/*
 * Starts a logging request by inserting a request record through the adapter and returning the ID
 * it yields, cast to decimal.
 */
namespace Norvotor.Epm.Business.Logging
{
    using System;
    using Norvotor.Epm.Data.Logging.LogDataTableAdapters;

    internal class CreateLogRequestOperation : Operation
    {
        public CreateLogRequestOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public decimal Execute(int moduleID, string instance, DateTime startDate)
        {
            LogRequestTableAdapter logRequestTableAdapter = new LogRequestTableAdapter(InstanceUrl, EpmConfigPath);
            // The start date fills both date arguments, and the status text marks the run as not
            // complete.
            decimal requestID = (decimal)logRequestTableAdapter.InsertRequest(moduleID, instance, startDate, startDate, null, "Run not complete.", 0, 0, 0, 1);
            return requestID;
        }
    }
}
