/*
 * Writes a table of OBS rows through the OBS table adapter in slices of at most 2000 rows; an
 * exception from any slice is logged as an error with its message and rethrown, leaving later
 * slices unsent.
 */
using System;
using System.Linq;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Obs
{
    internal class SaveObsOperation : Operation
    {
        public SaveObsOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public void Execute(Context.Context context, ObsDataTable dataTable)
        {
            var adapter = new ObsTableAdapter(InstanceUrl, EpmConfigPath);
            try
            {
                var batchSize = 2000;
                // Integer division already floors, and the next line adds one for a remainder:
                // 4500 rows give 2 plus 1, so 3 slices; 0 rows give no call to Update.
                var batchAmount = (int) Math.Floor((decimal) (dataTable.Rows.Count/batchSize));
                batchAmount = dataTable.Rows.Count%batchSize == 0 ? batchAmount : batchAmount + 1;
                for (var batch = 0; batch < batchAmount; batch++)
                {
                    var importRows = dataTable.Skip(batch*batchSize).Take(batchSize).ToArray();
                    adapter.Update(importRows);
                }
            }
            catch (Exception e)
            {
                context.Logger.Write(ELoggingLevel.Error, "Save Obs failed:\r\n{0}", new object[] {e.Message});
                throw e;
            }
        }
    }
}
