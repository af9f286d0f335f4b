// Stand-in for Norvotor.Epm.Services.WebServiceResource.WebServiceResourceServiceAgent, the project's wrapper over Project Server's
// PSI Resource service: reads, creates and updates enterprise resources with their custom fields, check-out/check-in,
// (de)activation and logon accounts with security-group memberships, on the in-memory Project Server (ProjectServerStore).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using ProjectServerPsi;

namespace Norvotor.Epm.Services.WebServiceResource
{
    public class WebServiceResourceServiceAgent
    {
        private readonly ProjectServerStore _store;

        public WebServiceResourceServiceAgent(string pwaUrl, string epmConfigPath) { _store = ProjectServerStore.For(pwaUrl); }

        public WebServiceResourceServiceAgent(string pwaUrl, string epmConfigPath, ICredentials credentials) : this(pwaUrl, epmConfigPath) { }

        private ResourceDataSet.ResourcesDataTable Table => _store.Resources.Resources;

        public string GetURI() { return _store.PwaUrl + "/_vti_bin/psi/Resource.asmx"; }

        /// <summary>
        /// Gives the same fixed uid whoever calls, since the credentials are not kept. The PSI
        /// method returns the uid of the resource that the calling account belongs to.
        /// </summary>
        public Guid GetCurrentUserUid() { return _store.CurrentUserUid; }

        /// <summary>
        /// autoCheckOut is not read, so the resources stay as they are. With true, the PSI would
        /// also check them out to the caller.
        /// </summary>
        public ResourceDataSet ReadResources(string xmlFilter, bool autoCheckOut)
        {
            lock (_store) return Read(ProjectServerStore.Select(Table, xmlFilter).Cast<ResourceDataSet.ResourcesRow>().Select(r => r.RES_UID).ToList());
        }

        public ResourceDataSet ReadResource(Guid resourceUid)
        {
            lock (_store) return Read(new List<Guid> { resourceUid });
        }

        private ResourceDataSet Read(ICollection<Guid> uids)
        {
            var result = new ResourceDataSet();
            var master = _store.Resources;
            ProjectServerStore.CopyInto(result.Resources, master.Resources.Cast<ResourceDataSet.ResourcesRow>().Where(r => uids.Contains(r.RES_UID)));
            ProjectServerStore.CopyInto(result.ResourceCustomFields, master.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>().Where(r => uids.Contains(r.RES_UID)));
            ProjectServerStore.CopyInto(result.ResourceAvailabilities, master.ResourceAvailabilities.Cast<ResourceDataSet.ResourceAvailabilitiesRow>().Where(r => uids.Contains(r.RES_UID)));
            return result;
        }

        public void CreateResources(ResourceDataSet resourceDataSet, bool validateOnly, bool autoCheckIn)
        {
            lock (_store)
            {
                var added = resourceDataSet.Resources.Cast<ResourceDataSet.ResourcesRow>().Where(r => r.RowState == DataRowState.Added).ToList();
                foreach (var row in added)
                {
                    if (Table.FindByRES_UID(row.RES_UID) != null) throw ProjectServerStore.Error("ResourceUIDAlreadyExists");
                    CheckName(row);
                }
                CheckCustomFields(resourceDataSet);
                if (validateOnly) return;
                foreach (var row in added)
                {
                    Table.ImportRow(row);
                    var stored = Table.FindByRES_UID(row.RES_UID);
                    if (autoCheckIn) stored.SetRES_CHECKOUTBYNull(); else stored.RES_CHECKOUTBY = _store.CurrentUserUid;
                }
                SaveCustomFields(resourceDataSet);
                foreach (var availability in resourceDataSet.ResourceAvailabilities.Cast<ResourceDataSet.ResourceAvailabilitiesRow>().Where(r => r.RowState != DataRowState.Deleted))
                    _store.Resources.ResourceAvailabilities.ImportRow(availability);
                _store.Resources.AcceptChanges();
            }
        }

        public ResourceDataSet UpdateResources(ResourceDataSet resourceDataSet, bool validateOnly, bool autoCheckIn)
        {
            lock (_store)
            {
                // Only what changed is sent (as the PSI proxy sends the DataSet's changes): changed resources and custom field values.
                var rows = resourceDataSet.Resources.Cast<ResourceDataSet.ResourcesRow>().Where(r => r.RowState == DataRowState.Added || r.RowState == DataRowState.Modified).ToList();
                var uids = new HashSet<Guid>(rows.Select(r => r.RES_UID));
                foreach (var value in resourceDataSet.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>().Where(v => v.RowState != DataRowState.Unchanged))
                    uids.Add((Guid)value[resourceDataSet.ResourceCustomFields.RES_UIDColumn, value.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                foreach (var uid in uids)
                {
                    var stored = Table.FindByRES_UID(uid) ?? throw ProjectServerStore.Error("ResourceNotFound");
                    if (stored.IsRES_CHECKOUTBYNull()) throw ProjectServerStore.Error("CICONotCheckedOut");
                }
                foreach (var row in rows) CheckName(row);
                CheckCustomFields(resourceDataSet);
                if (validateOnly) return Read(uids);
                foreach (var row in rows)
                {
                    var stored = Table.FindByRES_UID(row.RES_UID);
                    foreach (DataColumn column in Table.Columns)
                        if (column != Table.RES_CHECKOUTBYColumn && resourceDataSet.Resources.Columns.Contains(column.ColumnName))
                            stored[column] = row[column.ColumnName];
                }
                SaveCustomFields(resourceDataSet);
                if (autoCheckIn) foreach (var uid in uids) Table.FindByRES_UID(uid).SetRES_CHECKOUTBYNull();
                _store.Resources.AcceptChanges();
                return Read(uids);
            }
        }

        private void CheckName(ResourceDataSet.ResourcesRow row)
        {
            if (row.IsRES_NAMENull() || row.RES_NAME.Trim().Length == 0) throw ProjectServerStore.Error("ResourceNameInvalid");
            if (Table.Cast<ResourceDataSet.ResourcesRow>().Any(r => r.RES_UID != row.RES_UID && string.Equals(r.RES_NAME, row.RES_NAME, StringComparison.OrdinalIgnoreCase)))
                throw ProjectServerStore.Error("ResourceNameAlreadyExists");
        }

        private void CheckCustomFields(ResourceDataSet resourceDataSet)
        {
            var values = resourceDataSet.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
            foreach (var value in values)
            {
                if (_store.CustomFields.CustomFields.FindByMD_PROP_UID(value.MD_PROP_UID) == null) throw ProjectServerStore.Error("CustomFieldInvalidUID");
                if (values.Count(v => v.RES_UID == value.RES_UID && v.MD_PROP_UID == value.MD_PROP_UID) > 1)
                    throw ProjectServerStore.Error("CustomFieldRowAlreadyExists");
            }
        }

        private void SaveCustomFields(ResourceDataSet resourceDataSet)
        {
            var master = _store.Resources.ResourceCustomFields;
            foreach (var value in resourceDataSet.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>().ToList())
            {
                if (value.RowState == DataRowState.Unchanged) continue;
                var uid = (Guid)value[master.CUSTOM_FIELD_UIDColumn.ColumnName, value.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
                var stored = master.FindByCUSTOM_FIELD_UID(uid);
                if (stored != null) master.RemoveResourceCustomFieldsRow(stored);
                if (value.RowState == DataRowState.Deleted) continue;
                foreach (var other in master.Cast<ResourceDataSet.ResourceCustomFieldsRow>().Where(r => r.RES_UID == value.RES_UID && r.MD_PROP_UID == value.MD_PROP_UID).ToList())
                    master.RemoveResourceCustomFieldsRow(other);
                master.ImportRow(value);
            }
        }

        public void CheckOutResources(Guid[] resourceUids)
        {
            lock (_store)
            {
                var unknown = resourceUids.Where(uid => Table.FindByRES_UID(uid) == null).ToArray();
                if (unknown.Length > 0) throw ProjectServerStore.Error("GeneralItemDoesNotExist", unknown);
                foreach (var uid in resourceUids)
                    if (!Table.FindByRES_UID(uid).IsRES_CHECKOUTBYNull()) throw ProjectServerStore.Error("CICOAlreadyCheckedOutToYou", uid);
                foreach (var uid in resourceUids) Table.FindByRES_UID(uid).RES_CHECKOUTBY = _store.CurrentUserUid;
                Table.AcceptChanges();
            }
        }

        public void CheckInResources(Guid[] resourceUids, bool force)
        {
            lock (_store)
            {
                foreach (var uid in resourceUids)
                {
                    var stored = Table.FindByRES_UID(uid) ?? throw ProjectServerStore.Error("ResourceNotFound");
                    if (stored.IsRES_CHECKOUTBYNull() && !force) throw ProjectServerStore.Error("CICONotCheckedOut");
                }
                foreach (var uid in resourceUids) Table.FindByRES_UID(uid).SetRES_CHECKOUTBYNull();
                Table.AcceptChanges();
            }
        }

        /// <summary>An inactive resource keeps its type plus 100 (Project Server's RES_TYPE convention).</summary>
        public void ActivateResources(Guid[] resourceUids, bool validateOnly) { SetActive(resourceUids, validateOnly, true); }

        public void DeactivateResources(Guid[] resourceUids, bool validateOnly) { SetActive(resourceUids, validateOnly, false); }

        private void SetActive(Guid[] resourceUids, bool validateOnly, bool active)
        {
            lock (_store)
            {
                var rows = resourceUids.Select(uid => Table.FindByRES_UID(uid) ?? throw ProjectServerStore.Error("ResourceNotFound")).ToList();
                if (validateOnly) return;
                foreach (var row in rows)
                {
                    if (active && row.RES_TYPE >= 100) row.RES_TYPE -= 100;
                    else if (!active && row.RES_TYPE < 100) row.RES_TYPE += 100;
                }
                Table.AcceptChanges();
            }
        }

        public ResourceAuthorizationDataSet ReadResourceAuthorization(Guid resourceUid)
        {
            lock (_store)
            {
                var stored = Table.FindByRES_UID(resourceUid) ?? throw ProjectServerStore.Error("ResourceNotFound");
                var result = new ResourceAuthorizationDataSet();
                result.Resources.Rows.Add(stored.RES_UID, stored.RES_NAME, stored[Table.WRES_ACCOUNTColumn], stored[Table.RES_IS_WINDOWS_USERColumn]);
                ProjectServerStore.CopyInto(result.GroupMemberships, _store.Authorizations.GroupMemberships.Cast<ResourceAuthorizationDataSet.GroupMembershipsRow>().Where(m => m.RES_UID == resourceUid));
                result.AcceptChanges();
                return result;
            }
        }

        public void SetResourceAuthorization(ResourceAuthorizationDataSet resourceAuthorizationDataSet)
        {
            lock (_store)
            {
                var users = resourceAuthorizationDataSet.Resources.Cast<ResourceAuthorizationDataSet.ResourcesRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                var memberships = resourceAuthorizationDataSet.GroupMemberships.Cast<ResourceAuthorizationDataSet.GroupMembershipsRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                foreach (var user in users)
                {
                    if (Table.FindByRES_UID(user.RES_UID) == null) throw ProjectServerStore.Error("ResourceNotFound");
                    if (!user.IsWRES_ACCOUNTNull() && Table.Cast<ResourceDataSet.ResourcesRow>().Any(r => r.RES_UID != user.RES_UID && !r.IsWRES_ACCOUNTNull() && string.Equals(r.WRES_ACCOUNT, user.WRES_ACCOUNT, StringComparison.OrdinalIgnoreCase)))
                        throw ProjectServerStore.Error("ResourceNTAccountAlreadyInUse");
                }
                foreach (var membership in memberships)
                    if (_store.SecurityGroups.SecurityGroups.FindByWSEC_GRP_UID(membership.WSEC_GRP_UID) == null) throw ProjectServerStore.Error("SecurityGroupNotFound");
                var master = _store.Authorizations.GroupMemberships;
                foreach (var user in users)
                {
                    var stored = Table.FindByRES_UID(user.RES_UID);
                    stored[Table.WRES_ACCOUNTColumn] = user[resourceAuthorizationDataSet.Resources.WRES_ACCOUNTColumn];
                    stored[Table.RES_IS_WINDOWS_USERColumn] = user.IsWRES_ACCOUNTNull() ? (object)false : true;
                    foreach (var old in master.Cast<ResourceAuthorizationDataSet.GroupMembershipsRow>().Where(m => m.RES_UID == user.RES_UID).ToList()) master.RemoveGroupMembershipsRow(old);
                    foreach (var membership in memberships.Where(m => m.RES_UID == user.RES_UID))
                        master.Rows.Add(membership.RES_UID, membership.WSEC_GRP_UID, _store.SecurityGroups.SecurityGroups.FindByWSEC_GRP_UID(membership.WSEC_GRP_UID).WSEC_GRP_NAME);
                }
                _store.Resources.AcceptChanges();
                _store.Authorizations.AcceptChanges();
            }
        }
    }
}
