/*
 * Replaces the whole content of the resource assignments table with the given rows. The table is
 * cleared first, then the rows are written in batches of bulkBufferSize through one adapter.
 */
using System;
using System.Linq;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.ResourceAssignments
{
    internal class SaveResourceAssignmentsOperation : Operation
    {
        private int bulkBufferSize = 2000;
        private Context.Context _context;

        public SaveResourceAssignmentsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {}

        public void Execute(Context.Context context, ResourceAssignmentsDataTable dataTable)
        {
            // Must be set before ClearTable, which hands this context to the delete operation for
            // logging.
            _context = context;
            var adapter = new ResourceAssignmentsTableAdapter(InstanceUrl, EpmConfigPath);
            // Runs outside the try block, so a failing delete is logged by the delete operation
            // itself; an empty input table still clears everything.
            ClearTable(); // => Deletion of all old rows in the table already
            try
            {
                var bucketCount = (int)decimal.Floor(dataTable.Rows.Count / bulkBufferSize);
                // Rounds up: 4500 rows give 2 full buckets plus 1 for the remaining 500, covering
                // rows 0-1999, 2000-3999 and 4000-4499.
                bucketCount = ((dataTable.Rows.Count % bulkBufferSize) == 0) ? bucketCount : bucketCount + 1;
                ResourceAssignmentsRow[] bucket;

                for (var index = 0; index < bucketCount; index++)
                {
                    bucket = dataTable.Skip(index * bulkBufferSize).Take(bulkBufferSize).ToArray();
                    adapter.Update(bucket);
                }
            }
            catch (Exception ex)
            {
                _context.Logger.Write(ELoggingLevel.Critical, "Save ResourceAssignments failed:\r\n{0}", ex.Message);
                throw ex;
            }
        }

        private void ClearTable()
        {
            var deleteOperation = new DeleteResourceAssignmentsOperation(_context);
            deleteOperation.Execute();
        }
    }
}
