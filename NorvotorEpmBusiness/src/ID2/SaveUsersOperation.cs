/*
 * Saves user rows through a users table adapter in batches of 2000 rows, logging any failure at
 * Error level with its message before rethrowing it.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Common.Enumerables;

namespace Norvotor.Epm.Business.ID2
{
    internal class SaveUsersOperation : Operation
    {
        public SaveUsersOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public void Execute(Context.Context context, UsersDataTable userDataTable)
        {
                UsersTableAdapter usersTableAdapter = new UsersTableAdapter(InstanceUrl, EpmConfigPath);
                try
                {
                    int bulklines = 2000;
                    int rest = userDataTable.Rows.Count;
                    int count = (int)Math.Floor((decimal)(rest / bulklines));
                    // Rounds up to cover a partial last batch: 2000 rows give exactly 1 batch,
                    // while 2001 rows give 2 (2000, then 1).
                    count = userDataTable.Rows.Count % bulklines == 0 ? count : count + 1;
                    UsersRow[] tmp;

                    for (int i = 0; i < count; i++)
                    {
                        // Skip/Take walks the table in row order, so batch i covers rows i*2000
                        // through i*2000+1999.
                        tmp = userDataTable.Skip(i * bulklines).Take(bulklines).ToArray();
                        usersTableAdapter.Update(tmp);
                    }
                }
                catch (Exception e)
                {
                    context.Logger.Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "Save ID2 Users failed:\r\n{0}", e.Message);

                    throw e;
                }
        }
    }
}
