/*
 * Writes the whole tactical file type table back through its table adapter in batches of at most
 * 2000 rows. Any exception is logged as Critical and thrown again, so the caller sees the failure.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;
using System;
using System.Linq;

namespace Norvotor.Epm.Business.FileTypeObs
{
    internal class SaveTacticalFileTypesOperation : Operation
    {
        public SaveTacticalFileTypesOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(Norvotor.Epm.Context.Context context, TacticalFileTypeDataTable dataTable)
        {
            var tfTypeTableAdapter = new
                TacticalFileTypeTableAdapter(InstanceUrl, EpmConfigPath);

            try
            {
                var batchRowCount = 2000;
                // Integer division gives the number of full batches, and the next line adds one
                // for a remainder. For example, 2000 rows give exactly 1 batch and 2001 rows give
                // 2, the second holding one row.
                var batches = (int)Math.Floor((decimal)(dataTable.Rows.Count / batchRowCount));
                batches = (dataTable.Rows.Count % batchRowCount) == 0 ? batches : batches + 1;

                for (int i = 0; i < batches; i++)
                {
                    // Each batch takes the next 2000 rows in table order and passes them to the
                    // adapter as an array.
                    var rows = dataTable.Skip(i * batchRowCount).Take(batchRowCount).ToArray();
                    tfTypeTableAdapter.Update(rows);
                }
            }
            catch (Exception excp)
            {
                context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Critical,
                    "Save TacticalFileType failed:\r\n{0}", excp.Message);
                throw excp;
            }
        }
    }
}
