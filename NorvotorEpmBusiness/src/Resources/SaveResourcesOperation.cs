/*
 * Saves a ResourcesDataTable through one ResourcesTableAdapter in batches of at most 2000 rows. A
 * failure in any batch is logged and rethrown, and later batches are not attempted.
 */
using System;
using System.Linq;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Resources
{

    internal class SaveResourcesOperation : Operation
    {
        public SaveResourcesOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        { }

        public void Execute(Norvotor.Epm.Context.Context context, ResourcesDataTable dataTable)
        {
            context.Logger.Write(ELoggingLevel.Information, "Saving Resources");

            using (var resourcesTableAdapter = new ResourcesTableAdapter(InstanceUrl, EpmConfigPath))
            {
                try
                {
                    int maxResources = 2000;
                    // This is the ceiling of rows / 2000. For 4500 rows the floor is 2 and the
                    // remainder 500 adds a third loop. For 4000 rows it stays 2, and an empty
                    // table gives 0 loops.
                    int numberLoops = (int)Math.Floor((decimal)dataTable.Rows.Count / maxResources);
                    numberLoops = dataTable.Rows.Count % maxResources == 0 ? numberLoops : numberLoops + 1;

                    for (int i = 0; i < numberLoops; i++)
                    {
                        // Each pass takes rows i*2000 up to i*2000+1999. With 4500 rows, pass 2
                        // gets the last 500.
                        ResourcesRow[] smallResourcesRowArray = (dataTable.Skip(i * maxResources).Take(maxResources)).ToArray<ResourcesRow>();

                        resourcesTableAdapter.Update(smallResourcesRowArray);
                    }
                }

                catch (Exception ex)
                {
                    context.Logger.Write(ELoggingLevel.Error, "Save FileTypeObs failed:\r\n{0}", ex.Message);
                    throw ex;
                }
            }
        }
    }
}
