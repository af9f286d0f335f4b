/*
 * Loads the reference list of EPM profiles and returns it to the caller. The adapter is built from
 * the instance URL and configuration path the constructor hands to the base operation.
 */
using Microsoft.ProjectServer.Client;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Resources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Business.AuthenticationAndAuthorization;

namespace Norvotor.Epm.Business.Resources
{
    internal class GetRefEPMProfilesOperation : Operation
    {
        public GetRefEPMProfilesOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }

        public REF_EPMProfilesDataTable Execute()
        {
            REF_EPMProfilesTableAdapter adapter = new REF_EPMProfilesTableAdapter(InstanceUrl, EpmConfigPath);
            // The table from the adapter's query is returned unchanged, and an empty result gives
            // an empty table.
            REF_EPMProfilesDataTable refEPMProfiles = adapter.GetEPMProfiles();
            return refEPMProfiles;
        }
    }
}
