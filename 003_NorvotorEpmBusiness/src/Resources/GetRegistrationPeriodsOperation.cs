using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
// using Norvotor.Epm.Common.Resources; (namespace not in this build; nothing of it used here)
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
// using Norvotor.Epm.Business.AuthenticationAndAuthorization; (namespace not in this build; nothing of it used here)

namespace Norvotor.Epm.Business.Resources
{
    internal class GetRegistrationPeriodsOperation : Operation
    {
        public GetRegistrationPeriodsOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }      

        public RegistrationPeriodsDataTable Execute()
        {
            var adapter = new RegistrationPeriodsTableAdapter(InstanceUrl, EpmConfigPath);
            return adapter.GetRegistrationPeriods();
        }
    }
}
