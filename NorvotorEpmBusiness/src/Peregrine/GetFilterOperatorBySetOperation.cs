/*
 * Reads the filter operator rows that match a locale id and a set name through the table adapter,
 * and returns the filled table after the adapter is disposed.
 */
using Norvotor.Epm.Entities.Peregrine;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetFilterOperatorBySetOperation : Operation
    {
        public GetFilterOperatorBySetOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public FilterOperatorsDataTable Execute(int lcid, string set)
        {
            using(var tableAdapter = new FilterOperatorsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return tableAdapter.SelectBySet(lcid, set);
            }
        }
    }
}
