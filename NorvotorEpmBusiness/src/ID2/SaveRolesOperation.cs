/*
 * Saves role rows through a roles table adapter, passing them to Update in batches of 2000; any
 * failure is logged at Error level with its message and then rethrown.
 */
using System.Linq;

using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.ID2
{
    internal class SaveRolesOperation : Operation
    {
        public SaveRolesOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public void Execute(Context.Context context, RolesDataTable roleDataTable)
        {
            RolesTableAdapter rolesTableAdapter = new RolesTableAdapter(InstanceUrl, EpmConfigPath);
            try
            {
                int bulklines = 2000;
                int rest = roleDataTable.Rows.Count;
                // Integer division already drops the remainder, and the next line adds a batch for
                // a partial tail: 4500 rows give 2, then 3 batches (2000, 2000, 500). An empty
                // table gives 0 batches and no Update call.
                int count = (int)System.Math.Floor((decimal)(rest / bulklines));
                count = roleDataTable.Rows.Count % bulklines == 0 ? count : count + 1;
                RolesRow[] tmp;

                for (int i = 0; i < count; i++)
                {
                    tmp = roleDataTable.Skip(i * bulklines).Take(bulklines).ToArray();
                    rolesTableAdapter.Update(tmp);
                }
            }
            catch (System.Exception e)
            {
                context.Logger.Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "Save ID2 Roles failed:\r\n{0}", e.Message);

                throw e;
            }
        }
    }
}
