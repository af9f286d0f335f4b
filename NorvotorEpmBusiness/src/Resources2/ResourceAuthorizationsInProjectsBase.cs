/*
 * Base for operations that write a resource's logon and security-group memberships to the project
 * server through the resource web service agent. The constructor creates the agent from the
 * instance PWA URL. The two static helpers edit a ResourceAuthorizationDataSet in place and return
 * whether they changed it, so a subclass can decide whether to send the set back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Services.WebServiceResource;
using Norvotor.Epm.Services.WebServiceResource.ResourceAuthorizationDataSetTableAdapters;

namespace Norvotor.Epm.Business.Resources2
{
    public class ResourceAuthorizationsInProjectsBase : Operation
    {
        protected Context.Context _context;
        protected WebServiceResourceServiceAgent _webServiceResourceServiceAgent;


        public ResourceAuthorizationsInProjectsBase(Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
            // Created once per operation and shared by subclasses for both reading and writing
            // authorizations.
            _webServiceResourceServiceAgent = new WebServiceResourceServiceAgent(_context.InstancePwaUrl, _context.EpmConfigPath);
        }


        /// <summary>
        /// Reconciles memberships only for groups that appear in the Id2-to-security-group mapping;
        /// memberships in unmapped groups are left untouched. Returns true when any row is added or
        /// deleted.
        /// </summary>
        protected static bool CreateRoles(Guid resourceUid, List<RolesRow> roles, ImportResourcesSupportData resourcesSupportData, ResourceAuthorizationDataSet.GroupMembershipsDataTable groupMembershipTable)
        {
            bool result = false;

            // Starts with every mapped group as a removal candidate; groups reached through one of
            // the given roles are taken out of this set below.
            Hashtable hash = new Hashtable(50);
            foreach (var role2SecurityGroup in resourcesSupportData.Id2ToSecurityGroupData)
            {
                if (!hash.ContainsKey(role2SecurityGroup.GroupGuid)) { hash.Add(role2SecurityGroup.GroupGuid, null); }                
            }
            
            foreach (var role in roles)
            {
                var role2SecurityGroupList = resourcesSupportData.Id2ToSecurityGroupData.Where(x => x.Id2ProfileId == role.RoleID).ToList();
                foreach (var role2SecurityGroup in role2SecurityGroupList)
                {
                    if (hash.ContainsKey(role2SecurityGroup.GroupGuid))
                    {
                        hash.Remove(role2SecurityGroup.GroupGuid);
                    }
                    // A membership row is added only if the resource is not yet in the group, so a
                    // repeated run adds nothing.
                    if (groupMembershipTable.FindByRES_UIDWSEC_GRP_UID(resourceUid, role2SecurityGroup.GroupGuid) == null)
                    {
                        // create new role
                        ResourceAuthorizationDataSet.GroupMembershipsRow membership = groupMembershipTable.NewGroupMembershipsRow();
                        membership.RES_UID = resourceUid;
                        membership.WSEC_GRP_UID = role2SecurityGroup.GroupGuid;
                        groupMembershipTable.AddGroupMembershipsRow(membership);
                        result = true;
                    }
                }
            }


            // The groups left here are mapped but requested by no role. For example, with mapping
            // A to G1 and B to G2 and roles [A], G2 remains and its membership row is deleted if
            // present.
            foreach (DictionaryEntry entry in hash)
            {
                var row = groupMembershipTable.FindByRES_UIDWSEC_GRP_UID(resourceUid, (Guid)entry.Key);
                if (row != null)
                {
                    result = true;
                    row.Delete();
                }
            }

            return result;
        }


        /// <summary>
        /// Copies the resource UID and the logon into the authorization row. Returns true only when
        /// a logon is set and the stored account was null or differs from it, ignoring case.
        /// </summary>
        protected static bool FillUser(DbIndividualResourceData dbResource, ResourceAuthorizationDataSet.ResourcesRow user)
        {
            bool result = false;

            user.RES_UID = dbResource.Resource.EPM_ResourceUID;

            if (!string.IsNullOrEmpty(dbResource.Id2UserId))
            {
                if (user.IsWRES_ACCOUNTNull()) { result = true; }
                else
                {
                    if (string.Compare(user.WRES_ACCOUNT, @"i:0#.w|" + dbResource.Id2UserId, true) != 0) result = true;
                }
                user.WRES_ACCOUNT = @"i:0#.w|" + dbResource.Id2UserId;
                user.RES_IS_WINDOWS_USER = true;
            }
            else
            {
                // With no Id2 user, the account and Windows-user flag are cleared, and this branch
                // always returns false.
                if (user.IsWRES_ACCOUNTNull()) result = false;

                user.SetWRES_ACCOUNTNull();
                user.SetRES_IS_WINDOWS_USERNull();
            }

            return result;
        }
    }
}
