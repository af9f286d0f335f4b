/*
 * Loads the validation rules for a resource through the rules adapter, choosing the rule set by
 * assignment source.
 */
using System;
using System.Collections.Generic;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    class GetRulesInfoByResourceIdOperation : Operation
    {

        public GetRulesInfoByResourceIdOperation(string instanceUrl, string epmConfigPath):base(instanceUrl, epmConfigPath)
        {
        }


        /// <summary>Generate list of rules for validation</summary>
        /// <returns>Return list List<RulesInfoRow></returns>
        public IEnumerable<RulesInfoRow> Execute(Guid resourceUid, SourceOfAssignments type)
        {
            using (var adapter = new RulesInfoTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // Timesheet maps to the code "TS" and every other SourceOfAssignments value maps
                // to "AC"; the adapter is disposed as the method returns.
                return adapter.GetRulesByResourceUid(resourceUid, type == SourceOfAssignments.Timesheet ? "TS" : "AC");
            }
        }
    }
}
