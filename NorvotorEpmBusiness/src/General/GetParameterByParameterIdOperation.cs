/*
 * Fetches the parameter rows for one parameter ID via
 * ParametersTableAdapter.GetParameterByParameterID, for GeneralFacade.GetParameterByParameterId.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Business.General
{
    internal class GetParameterByParameterIdOperation : Operation
    {
        public GetParameterByParameterIdOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {

        }
        public ParametersDataTable Execute(decimal parameterId)
        {
            using (var adapter = new ParametersTableAdapter(this.InstanceUrl, this.EpmConfigPath))
            {
                var result = new ParametersDataTable();
                // SaveParameterOperation makes this same query and treats any returned row as a
                // duplicate ID. An empty table here therefore means the ID is free.
                result = adapter.GetParameterByParameterID(parameterId);
                return result;
            }
        }
    }
}
