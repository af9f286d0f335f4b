/*
 * Outcome of populating a timesheet: line IDs to delete, orphan IDs, and whether anything changed.
 */
using System;



namespace Norvotor.Epm.BusinessEntities.TsPopulation
{
    public class PopulateTimeSheetResult
    {
        public Guid[] LinesToDelete;
        public Guid[] Orphans;

        public bool MadeChanges;
    }
}
