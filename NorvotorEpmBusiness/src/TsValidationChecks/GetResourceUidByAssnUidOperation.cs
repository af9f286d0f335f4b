/*
 * Finds the resource behind a timesheet from the resource UID of its first assignment; any later
 * assignments are not consulted.
 */
using System;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class GetResourceUidByAssnUidOperation:Operation
    {
        public GetResourceUidByAssnUidOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {}

        public Guid Execute(TimeSheet timesheet)
        {
            // A timesheet with no assignments returns Guid.Empty without querying.
            if (timesheet.Assignments.Length < 1)
                return Guid.Empty;
            using (var adapter = new ResourceUidByAssnUidTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var result = adapter.GetResourceUidByAssnUid(timesheet.Assignments[0].AssignmentId);
                return result[0].RES_UID;
            }
        }
    }
}
