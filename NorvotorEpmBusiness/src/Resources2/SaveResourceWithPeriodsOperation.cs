/*
 * Writes an in-memory resource record back to the custom database, first the resource row and then
 * its registration periods, but only when the record reports changes.
 */
using System.Data;
using System.Linq;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;

namespace Norvotor.Epm.Business.Resources2
{
    public class SaveResourceWithPeriodsOperation : Operation
    {
        public SaveResourceWithPeriodsOperation(Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        { }


        public void Execute(DbIndividualResourceData resourceData)
        {
            if (resourceData.HasChanges)
            {
                using (ResourcesTableAdapter adapter = new ResourcesTableAdapter(InstanceUrl, EpmConfigPath))
                {
                    adapter.Update(resourceData.Resource);
                }

                using (RegistrationPeriodsTableAdapter adapter = new RegistrationPeriodsTableAdapter(InstanceUrl, EpmConfigPath))
                {
                    // Deleted period rows are sent before added ones, and only rows in those two
                    // states are passed to the adapter.
                    adapter.Update(resourceData.Periods.Where(x=>x.RowState == DataRowState.Deleted).ToArray());
                    adapter.Update(resourceData.Periods.Where(x => x.RowState == DataRowState.Added).ToArray());
                 }
            }
        }
    }
}
