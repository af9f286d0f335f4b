/*
 * Deletes the custom-table data of one timesheet, identified by its GUID, through a timesheet
 * table adapter. The timesheet UID is traced before the delete runs.
 */
using System;
using System.Security.Principal;
using Norvotor.Epm.Common.Factories;
using Norvotor.Epm.Common.Logging;
using Norvotor.Epm.Common.Security;
using Nirvana.Core.Common;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.DeleteTimesheet.DeleteTimesheetTableAdapters;

namespace Norvotor.Epm.Business.DeleteTimesheet
{
    internal class DeleteTimesheetFromCutomTablesOperation : Operation
    {
        public DeleteTimesheetFromCutomTablesOperation(string instanceUrl, string epmConfigPath) :
        base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(Guid timesheetUid)
        {
            EpmTracing.TraceMessage("DeleteTimesheetFromCutomTablesOperation.Execute:timesheetUid:{0}", timesheetUid);
			using (TimesheetsTableAdapter adapter = new TimesheetsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // The adapter is disposed by the using block as soon as this single delete call
                // returns or throws.
                adapter.DeleteTimesheetByTsUid(timesheetUid);
            }
        }
    }
}
