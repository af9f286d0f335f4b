/*
 * Keeps a resource's project-server logon and group memberships in line with its Id2 user and
 * roles. Execute first runs a check against the preloaded authorization table and reads the
 * server's authorization set only when something may have changed. The base helpers then edit that
 * set, and SetAuthorizationsInProject sends it only when an edit happened and the resource has an
 * account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Services.WebServiceResource;
using System.Web.Services.Protocols;
using Norvotor.Epm.Services.WebServiceResource.ResourceAuthorizationDataSetTableAdapters;
using Norvotor.Epm.Common.Enumerables.Logging;

namespace Norvotor.Epm.Business.Resources2
{
    class UpdateResourceAuthorizationsInProjectOperation : ResourceAuthorizationsInProjectsBase
    {
        public UpdateResourceAuthorizationsInProjectOperation(Context.Context context)
            : base(context)
        { }


        internal void Execute(DbIndividualResourceData resourceDbData, List<RolesRow> roles, ImportResourcesSupportData resourcesSupportData)
        {
            // only update when the id2userid or the authorizations have changed
            if (resourceDbData.Id2UserHasChanged || this.AuthorizationsHaveChanged(resourceDbData.Resource.EPM_ResourceUID, roles, resourcesSupportData.ExistingAuthorizationsTable))
            {                
                bool update = false;

                ResourceAuthorizationDataSet resourceAuthorizationDataSet = _webServiceResourceServiceAgent.ReadResourceAuthorization(resourceDbData.Resource.EPM_ResourceUID);
                
                if (resourceAuthorizationDataSet.Resources.Count > 0)
                {
                    if (!string.IsNullOrEmpty(resourceDbData.Id2UserId))
                    {
                        // Both helpers always run because |= does not short-circuit; with no Id2
                        // user, update stays false and nothing is sent.
                        update = FillUser(resourceDbData, resourceAuthorizationDataSet.Resources[0]);
                        update |= CreateRoles(resourceDbData.Resource.EPM_ResourceUID, roles, resourcesSupportData, resourceAuthorizationDataSet.GroupMemberships);
                    }
                                                                   
                    // A resource without an account is not written here, even if its memberships
                    // changed.
                    if (!resourceAuthorizationDataSet.Resources[0].IsWRES_ACCOUNTNull())
                    {
                        if (update)
                        SetAuthorizationsInProject(resourceAuthorizationDataSet, resourceDbData);
                     
                    }
                }
            }

            
        }


        /// <summary>
        /// Turns known SOAP failures into warnings. A missing Windows account is only logged. An
        /// account already in use is cleared and the set is sent once more without it. Any other
        /// SoapException is rethrown with its stack intact.
        /// </summary>
        private void SetAuthorizationsInProject(ResourceAuthorizationDataSet resourceAuthorizationDataSet, DbIndividualResourceData resourceDbData)
        {
                try
                {
                    _webServiceResourceServiceAgent.SetResourceAuthorization(resourceAuthorizationDataSet);
                }
                catch (SoapException se)
                {
                    if (se.Message.Contains("AdminNTAccountNotFound"))
                    {
                        _context.Logger.Write(ELoggingLevel.Warning, "Resource with personnelnumber '{0}' was imported but not with logon, because the windows user '{1}' was deleted/disabled or does not exist", resourceDbData.Resource.PersonnelNumber, !resourceAuthorizationDataSet.Resources[0].IsWRES_ACCOUNTNull() ? resourceAuthorizationDataSet.Resources[0].WRES_ACCOUNT : string.Empty);
                    }
                    else if (se.Message.Contains("ResourceNTAccountAlreadyInUse"))
                    {
                        _context.Logger.Write(ELoggingLevel.Warning, "Resource with personnelnumber '{0}' was imported but not with logon, because the windows user '{1}' was already in use", resourceDbData.Resource.PersonnelNumber, !resourceAuthorizationDataSet.Resources[0].IsWRES_ACCOUNTNull() ? resourceAuthorizationDataSet.Resources[0].WRES_ACCOUNT : string.Empty);
                        
                        resourceAuthorizationDataSet.Resources[0].SetWRES_ACCOUNTNull();
                        // A failure of this second call is not caught and propagates to the
                        // caller.
                        _webServiceResourceServiceAgent.SetResourceAuthorization(resourceAuthorizationDataSet);
                    }
                    else
                    {
                        throw;
                    }                    
                }
            
        }
        
        private void DeleteCurrentRoles(ResourceAuthorizationDataSet.GroupMembershipsDataTable groupMembershipTable)
        {
            // Counts down because deleting an Added row removes it from the table and would shift
            // the indices of a forward loop.
            for (System.Int32 i = groupMembershipTable.Count - 1; i >= 0; i--)
            {
                groupMembershipTable[i].Delete();
            }
        }

        /// <summary>
        /// Compares role IDs with existing profile IDs after sorting both, so order does not matter
        /// but duplicates do: [5,3] against [3,5] is unchanged, while [3] against [3,3] is changed.
        /// </summary>
        private bool AuthorizationsHaveChanged(Guid resourceUid, List<RolesRow> roles, ExistingProjectAuthorizationDataDataTable existingAuthorizations)
        {
            var originalRoles = existingAuthorizations.Where(x => x.ResourceUid == resourceUid).OrderBy(x => x.EpmProfileID).ToList();
            var existingRoles = roles.OrderBy(x => x.RoleID).ToList();

            if (originalRoles.Count != existingRoles.Count)
                return true;
            else
            {
                for (int i = 0; i<existingRoles.Count; i++)
                {
                    if (existingRoles[i].RoleID != originalRoles[i].EpmProfileID)
                        return true;
                }

                return false;
            }            
        }


    }
}
