/*
 * Returns the per-resource timesheet actuals counts from a single adapter query. The adapter uses
 * the instance URL and configuration path the constructor passes to the base operation.
 */
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Business.AuthenticationAndAuthorization;

namespace Norvotor.Epm.Business.Resources
{
    internal class GetResourceTSActualsCountOperation : Operation
    {
        public GetResourceTSActualsCountOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }
        public ResourceTSActualsCountDataTable Execute()
        {
            var adapter = new ResourceTSActualsCountTableAdapter(InstanceUrl, EpmConfigPath);
            // The query result is returned as is, with no filtering, and an empty result gives an
            // empty table.
            return adapter.GetResourcesTSActualsCount();
        }
    }
}
