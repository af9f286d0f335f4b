/*
 * Reads a timesheet's submission state from the queue table and reports it as a three-way value,
 * tracing the input, the rows read and the result.
 */
using System;
using System.Linq;
using System.Security.AccessControl;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class GetTimesheetStatusFromQueueOperation : Operation
    {
        public GetTimesheetStatusFromQueueOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        {
            
        }

        public void Execute(Guid tsUid, out bool? isSubmitted)
        {
            EpmTracing.TraceMessage("GetTimesheetStatusFromQueueOperation: tsUid:{0}", tsUid);
            using (var adapter = new TimesheetStatusFromQueueTableAdapter(InstanceUrl, EpmConfigPath))
            {
               var data = adapter.GetTimesheetStatusFromQueueByTsUid(tsUid);
                EpmTracing.TraceDataTable(data);
                // Only the first row counts: a non-zero TimesheetSubmitted gives true and zero
                // gives false. No rows gives null, meaning the queue holds no status for this
                // timesheet.
                if (data.Any())
                    isSubmitted = data.First().TimesheetSubmitted != 0;
                else
                    isSubmitted = null;
                EpmTracing.TraceMessage("GetTimesheetStatusFromQueueOperation: isSubmitted:{0}", isSubmitted);
            }
        }
    }
}
