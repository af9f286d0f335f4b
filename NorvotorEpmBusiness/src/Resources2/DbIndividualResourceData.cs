using System.Collections.Generic;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Resources2
{
    public class DbIndividualResourceData
    {
        // Bevat eigenschappen personeelnr, resourcename, personeelnr, authorisatie, natuurlijke kalender, type (string instead of int but also in most cases irrelevant)
        public ResourcesRow Resource { get; set; }

        public List<RegistrationPeriodsRow> Periods { get; set; }

        // Bevat de naam van het resourcetype. Resource.Type bevat het ID van het resourcetype in shadow db
        // Het resourcetype wordt opgezocht in EPM db en enkel de naam wordt doorgegeven aan front-end, daarom dit extra veld.
        // Wanneer preview gemaakt wordt, kunnen we door deze strings te vergelijken zien of resources.type gewijzigd moet worden.
        public string EpmResourceTypeName { get; set; }

        /// <summary>
        /// Set to empty when the Windows account for the logon is not found while setting
        /// authorizations; the resource is then kept without logon.
        /// </summary>
        public string Id2UserId { get; set; }

        public bool HasChanges { get; set; }

        public bool Id2UserHasChanged { get; set; }
    }
}
