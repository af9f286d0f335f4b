/*
 * Reads the table that maps ID2 profiles to EPM profiles and hands it back to the caller. The
 * adapter points at the instance URL and configuration path given to the constructor, which passes
 * them on to the base operation.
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
    internal class GetMAPID2ProfilesToEPMProfilesDataTableOperation : Operation
    {
        public GetMAPID2ProfilesToEPMProfilesDataTableOperation(string instanceUrl, string epmConfigPath) :
			base(instanceUrl, epmConfigPath) { }

        public MAPID2ProfilesToEPMProfilesDataTable Execute()
        {
            MAPID2ProfilesToEPMProfilesTableAdapter adapter = new MAPID2ProfilesToEPMProfilesTableAdapter(InstanceUrl, EpmConfigPath);
            // The rows the adapter's query returns, including none, are returned as they are, with
            // no filtering or copying here.
            MAPID2ProfilesToEPMProfilesDataTable mapID2ProfilesToEPMProfiles = adapter.GetMapID2ProfilesToEPMProfiles();
            return mapID2ProfilesToEPMProfiles;
        }
    }
}
