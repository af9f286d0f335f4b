/*
 * Nullable counts of updated timesheets, lines and actuals; null is distinct from zero.
 */
using System;

namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{

    public class UpdateActualsResult
    {
        public Nullable<int> updatedTimesheets;
        public Nullable<int> updatedLines;
        public Nullable<int> updatedActuals;
    }
}
