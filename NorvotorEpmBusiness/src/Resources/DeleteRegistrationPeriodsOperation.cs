/*
 * Deletes the stored registration periods. It builds a registration-periods table adapter from the
 * instance URL and configuration path held by the base operation, then runs the adapter's delete
 * query.
 */
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Business.AuthenticationAndAuthorization;

namespace Norvotor.Epm.Business.Resources
{
    internal class DeleteRegistrationPeriodsOperation : Operation
    {
        public DeleteRegistrationPeriodsOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }

        public void Execute(Context.Context context)
        {
            // A new adapter is built on each call from the settings the constructor passed to the
            // base operation.
            var adapter = new RegistrationPeriodsTableAdapter(InstanceUrl, EpmConfigPath);
            adapter.DeleteRegistrationPeriods();
        }
    }
}
