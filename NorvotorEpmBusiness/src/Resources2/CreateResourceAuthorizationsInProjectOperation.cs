/*
 * Sends one resource's account and group memberships through the resource web service agent.
 * Execute fills a new ResourceAuthorizationDataSet with one resource row from the inherited
 * FillUser and memberships from CreateRoles, then calls SetResourceAuthorization. A SOAP fault
 * mentioning "AdminNTAccountNotFound" is logged as a warning and clears Id2UserId, so the resource
 * remains imported without a logon. Any other SOAP fault is rethrown.
 */
using Norvotor.Epm.Context;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Services.WebServiceResource;
using System.Web.Services.Protocols;

namespace Norvotor.Epm.Business.Resources2
{
    public class CreateResourceAuthorizationsInProjectOperation : ResourceAuthorizationsInProjectsBase
    {
        public CreateResourceAuthorizationsInProjectOperation(Context.Context context) : base(context) { }

        public void Execute(DbIndividualResourceData resource, List<RolesRow> roles, ImportResourcesSupportData resourcesSupportData)
        {
            ResourceAuthorizationDataSet resourceAuthorizationDataSet = new ResourceAuthorizationDataSet();
            // Use new instance because the autoset PS resource name function is called when setting EPM resource name
            ResourceAuthorizationDataSet.ResourcesRow resourcesRow = resourceAuthorizationDataSet.Resources.NewResourcesRow();
            FillUser(resource, resourcesRow);

            resourceAuthorizationDataSet.Resources.AddResourcesRow(resourcesRow);
            // Memberships are tied to the db record's EPM_ResourceUID and written into this
            // dataset's GroupMemberships table.
            CreateRoles(resource.Resource.EPM_ResourceUID, roles, resourcesSupportData, resourceAuthorizationDataSet.GroupMemberships);

            try
            {
                _webServiceResourceServiceAgent.SetResourceAuthorization(resourceAuthorizationDataSet);
            }
            catch (SoapException ex)
            {
                if (ex.Message.Contains("AdminNTAccountNotFound"))
                {
                    _context.Logger.Write(ELoggingLevel.Warning,
                        "Resource with personnelnumber '{0}' was imported but not with logon, because the windows user '{1}' was deleted/disabled or does not exist",
                        resource.Resource.PersonnelNumber,
                        !resourceAuthorizationDataSet.Resources[0].IsWRES_ACCOUNTNull() ? resourceAuthorizationDataSet.Resources[0].WRES_ACCOUNT : string.Empty);

                    // The caller's DbIndividualResourceData is changed in place, so its holder
                    // sees an empty Id2UserId afterwards.
                    resource.Id2UserId = string.Empty;
                }
                else
                {
                    throw;
                }
            }
        }


    }
}
