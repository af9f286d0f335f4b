/*
 * Reads the filter-field rows for a locale id through the table adapter and returns the filled
 * table; a null lcid is passed to the adapter's select as it is.
 */
using Norvotor.Epm.Entities.Peregrine;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetFilterFieldsByLcidOperation : Operation
    {
        public GetFilterFieldsByLcidOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public FilterFieldsDataTable Execute(int? lcid)
        {
            using(var tableAdapter = new FilterFieldsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return tableAdapter.SelectByLcid(lcid);
            }
        }
    }
}
