/*
 * Returns the stored registration periods. It reads them through a registration-periods adapter
 * built from the base operation's instance URL and configuration path.
 */
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Business.AuthenticationAndAuthorization;

namespace Norvotor.Epm.Business.Resources
{
    internal class GetRegistrationPeriodsOperation : Operation
    {
        public GetRegistrationPeriodsOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }      

        public RegistrationPeriodsDataTable Execute()
        {
            var adapter = new RegistrationPeriodsTableAdapter(InstanceUrl, EpmConfigPath);
            // The adapter's result goes straight back to the caller, with no filtering and no
            // checks.
            return adapter.GetRegistrationPeriods();
        }
    }
}
