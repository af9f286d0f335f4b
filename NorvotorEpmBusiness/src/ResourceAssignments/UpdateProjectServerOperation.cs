/*
 * Writes the OBS-MV resource custom field to Project Server through the PSI resource and custom
 * field service agents. Execute builds, for each resource in the assignment table, a
 * comma-separated list of distinct OBS names from assignments that ended less than a month ago or
 * end later. It then reads all resources, force-checks-in the affected ones that are already
 * checked out, and checks them out to the current user. Next it clears the field on resources that
 * have no current entries and sets it on the rest. Changed rows are sent in batches, and the
 * touched resources are checked in even when the update fails. Custom field definitions are read
 * once and cached, and the OBS-MV identifiers must be loaded before the clear candidates are
 * gathered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceCustomFields;
using Norvotor.Epm.Services.WebServiceResource;

namespace Norvotor.Epm.Business.ResourceAssignments
{
    using Microsoft.Office.Project.Server.Library;

    using ProjectCustomField = Services.WebServiceCustomFields.CustomFieldDataSet.CustomFieldsRow;

    /// <summary>
    /// Each instance owns one resource agent and one custom field agent, both built from the
    /// context's PWA URL and config path, and keeps the custom field definitions from its first
    /// read for its whole lifetime.
    /// </summary>
    internal class UpdateProjectServerOperation
    {
        private readonly Services.WebServiceResource.WebServiceResourceServiceAgent _webServiceResourceServiceAgent;
        private readonly Services.WebServiceCustomFields.WebServiceCustomFieldsServiceAgent _webServiceCustomFieldsServiceAgent;
        /// <summary>
        /// Lazily filled cache of every custom field definition; it stays null until
        /// getCustomFields first succeeds.
        /// </summary>
        private Services.WebServiceCustomFields.CustomFieldDataSet _dsCustomField;
        /// <summary>
        /// Supplies the logger used throughout and the connection settings passed to both agents.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;

        /// <summary>
        /// Numeric id and unique id of the OBS-MV field, set by GetObsMvPropertyUid. md_prop_uid
        /// stays Guid.Empty until then, so GetResUidToCheckoutForDeleteCfRows must run after that
        /// lookup.
        /// </summary>
        private int md_prop_id;
        private Guid md_prop_uid = Guid.Empty;
        private Guid customFieldUid = Guid.Empty;

        public UpdateProjectServerOperation(Norvotor.Epm.Context.Context context)
        {
            _context = context;
            _webServiceResourceServiceAgent = new Services.WebServiceResource.WebServiceResourceServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
            _webServiceCustomFieldsServiceAgent = new Services.WebServiceCustomFields.WebServiceCustomFieldsServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
        }

        /// <summary>
        /// Any SOAP, web or other failure is logged with the details its type offers and then
        /// rethrown unchanged. A missing OBS-MV field definition makes the whole call a no-op after
        /// the initial reads.
        /// </summary>
        public void Execute(ResourceAssignmentsDataTable assignmentsDataTable)
        {
            try
            {
                //connect with PSI
                ResourceDataSet resourceDataSet = ReadResources(string.Empty, false);

                // Identifies which resources end up checked out to this caller after the checkout
                // step. A SOAP failure here aborts the run through the wrapping exception that
                // GetCurrentUserUid throws.
                Guid currentUserUid = GetCurrentUserUid();
                var obsStrings = CreateOBSStrings(assignmentsDataTable);

                // Collects only resources that had a change staged, so the final check-in covers
                // exactly these and not every resource that was checked out.
                var modifiedResources = new HashSet<Guid>();

                if (GetObsMvPropertyUid("OBS-MV"))
                {
                    // Rows that already hold an OBS-MV value; their resources may need the value
                    // cleared when they no longer have current assignments.
                    var deleteResourceUidRows = GetResUidToCheckoutForDeleteCfRows(resourceDataSet);
                    var newResourceUidRows = obsStrings.Select(obsMv => obsMv.Key).ToList();

                    // Deduplicated union of resources to clear and resources to set, so each
                    // resource is checked out once.
                    var resUidsToCheckOut = GetResourcesAllToCheckOut(deleteResourceUidRows, newResourceUidRows);

                    _context.Logger.Write(ELoggingLevel.Verbose, "Force check in resources that are already checked out");
                    // Resources already checked out by anyone, including the current user, are
                    // force-checked-in first so that the checkout that follows starts from a
                    // checked-in state.
                    var forceCheckInGuids = GetForceCheckInResources(resourceDataSet, resUidsToCheckOut);

                    ForceCheckIn(forceCheckInGuids);
                    _context.Logger.Write(ELoggingLevel.Verbose, "Force check in done");

                    _context.Logger.Write(ELoggingLevel.Verbose, "Checking out resources");
                    CheckOutResources(resUidsToCheckOut.ToArray());
                    _context.Logger.Write(ELoggingLevel.Verbose, "Check out done");

                    // A second read is needed because the first dataset's RES_CHECKOUTBY values
                    // predate the checkout. Only this copy is used to see which checkouts
                    // succeeded; edits still go to the first dataset.
                    ResourceDataSet resourceDataSetRead = ReadResources(string.Empty, false);
                    List<Guid> checkedInResources = GetCheckedOutResources(currentUserUid, resourceDataSetRead);

                    // A resource is cleared only if it is checked out to the current user and has
                    // no entry in obsStrings. Passing a null value makes
                    // CreateResourceCustomFieldRow delete the existing row rather than write one.
                    foreach (var resUid in deleteResourceUidRows.Select(row => (Guid)row["RES_UID"]).Distinct().ToList())
                    {
                        if (checkedInResources.Contains(resUid) && !obsStrings.Any(o => o.Key == resUid))
                        {
                            CreateResourceCustomFieldRow(resourceDataSet.ResourceCustomFields, resUid, "OBS-MV", null);
                            modifiedResources.Add(resUid);
                        }
                    }

                    // A resource whose checkout did not land on the current user is silently
                    // skipped and keeps its old value.
                    foreach (KeyValuePair<Guid, string> obsMv in obsStrings)
                    {
                        if (checkedInResources.Contains(obsMv.Key))
                        {
                            // A failure while staging one resource is logged as a warning with its
                            // name and account, and the loop moves on to the next resource. The
                            // lookups use First, so a resource missing from the dataset throws out
                            // of this handler.
                            try
                            {
                                CreateResourceCustomFieldRow(resourceDataSet.ResourceCustomFields, obsMv.Key, "OBS-MV",
                                                             obsMv.Value);
                                modifiedResources.Add(obsMv.Key);
                            }
                            catch
                            {
                                string resName =
                                    resourceDataSet.Resources.AsEnumerable().Where(u => (Guid) u["RES_UID"] == obsMv.Key).Select(
                                        u => u["RES_NAME"].ToString()).First();
                                string resAcName =
                                    resourceDataSet.Resources.AsEnumerable().Where(u => (Guid) u["RES_UID"] == obsMv.Key).Select(
                                        u => u["WRES_ACCOUNT"].ToString()).First();
                                // Keeps the part after the first backslash, for example
                                // "DOMAIN\jdoe" becomes "jdoe". With no backslash IndexOf returns
                                // -1, so the start index is 0 and the whole account is kept.
                                resAcName = resAcName.Substring(resAcName.IndexOf(@"\") + 1);
                                _context.Logger.Write(ELoggingLevel.Warning, "Adding Assignment for user {0} ({1}) and OBS MV {2}", resName, resAcName, obsMv.Value);
                            }
                        }
                    }
                    // The finally block ensures checked-out resources with staged changes are
                    // released even when the update throws.
                    try
                    {
                        _context.Logger.Write(ELoggingLevel.Verbose, "Updating resources");
                        UpdateResources(resourceDataSet, false, false);
                        _context.Logger.Write(ELoggingLevel.Verbose, "Update done");
                    }
                    finally
                    {
                        _context.Logger.Write(ELoggingLevel.Verbose, "Checking in resources");
                        // Normal (non-forced) check-in of just the modified resources. Resources
                        // that were checked out but not changed are not in this set.
                        CheckInResources(modifiedResources.ToArray(), false);
                        _context.Logger.Write(ELoggingLevel.Verbose, "Check in done");
                    }
                }
            }
            catch (SoapException ex)
            {
                // The format indexes map as 0 Node, 1 Message, 2 StackTrace, 3 Data and 4 Detail.
                // The bare throw keeps the original stack trace.
                _context.Logger.Write(ELoggingLevel.Error, "Updating Assignments on Project Server has Failed:\r\nNode: {0} - Data: {3}, - Detail:{4}\r\n{1}\r\nMsg: {2}", ex.Node, ex.Message, ex.StackTrace, ex.Data, ex.Detail);
                throw;
            }
            catch (WebException ex)
            {
                // Index 4 is filled with the exception's Source, because WebException carries no
                // SOAP detail.
                _context.Logger.Write(ELoggingLevel.Error, "Updating Assignments on Project Server has Failed:\r\nTrgtSite: {0} - Data: {3}, - Detail:{4}\r\n{1}\r\nMsg: {2}", ex.TargetSite, ex.Message, ex.StackTrace, ex.Data, ex.Source);
                throw;
            }
            catch (Exception ex)
            {
                // When an inner exception exists, only its stack trace is added to the log, not
                // its message.
                if (ex.InnerException == null)
                    _context.Logger.Write(ELoggingLevel.Error, "Updating Assignments on Project Server has Failed:\r\n{0}\r\n{1}", ex.Message, ex.StackTrace);
                else _context.Logger.Write(ELoggingLevel.Error, "Updating Assignments on Project Server has Failed:\r\n{0}\r\n{1}\r\n{2}", ex.Message, ex.StackTrace, ex.InnerException.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Reads every field (null filter) on the first call and returns the cached dataset
        /// afterwards without calling the service. If the read yields null, the cache stays empty
        /// and the next call tries again.
        /// </summary>
        public CustomFieldDataSet getCustomFields()
        {
            return _dsCustomField ??
                   (_dsCustomField = _webServiceCustomFieldsServiceAgent.ReadCustomFields(null, false));
        }

        /// <summary>
        /// Builds a DataTable.Select expression by quoting the GUID's string form. Returns the
        /// first matching row, or null when there is none.
        /// </summary>
        public static CustomFieldDataSet.CustomFieldsRow getCustomField(CustomFieldDataSet cfDataSet, Guid UID)
        {
            var rows =
                (CustomFieldDataSet.CustomFieldsRow[])
                cfDataSet.CustomFields.Select(cfDataSet.CustomFields.MD_PROP_UIDColumn.ColumnName + "='" + UID + "'");
            if (rows.Length > 0)
                return rows[0];
            else return null;
        }

        /// <summary>
        /// Same as the GUID overload, but matches on MD_PROP_NAME, which makes the match exact and
        /// case-sensitive only as far as the DataTable settings allow.
        /// </summary>
        public static CustomFieldDataSet.CustomFieldsRow getCustomField(CustomFieldDataSet cfDataSet, string name)
        {
            var rows =
                (CustomFieldDataSet.CustomFieldsRow[])
                cfDataSet.CustomFields.Select(cfDataSet.CustomFields.MD_PROP_NAMEColumn.ColumnName + "='" + name + "'");
            if (rows.Length > 0)
                return rows[0];
            return null;
        }

        /// <summary>
        /// Resolves the name against the cached definitions, so it triggers the service read only
        /// on the first use.
        /// </summary>
        public CustomFieldDataSet.CustomFieldsRow getCustomField(string name)
        {
            return getCustomField(getCustomFields(), name);
        }

        /// <summary>
        /// Example: resource R has assignments for OBS A ending next week, B ending two months ago,
        /// and A again ending next year. B fails the cutoff, and A is added once, giving "A".
        /// Adding a current C would give "A, C". Resources without any current assignment get no
        /// entry, which Execute treats as a request to clear.
        /// </summary>
        private List<KeyValuePair<Guid, string>> CreateOBSStrings(ResourceAssignmentsDataTable assignmentsDataTable)
        {
            var obsMvList = new List<KeyValuePair<Guid, string>>();
            // Distinct resource ids, with rows whose RESOURCEUID is null left out.
            var resUids =
                new HashSet<Guid>(
                    assignmentsDataTable.Where(rAss => !rAss.IsRESOURCEUIDNull()).Select(rAss => rAss.RESOURCEUID).ToList());
            
            var customFieldValues = new List<string>();

            foreach (var uid in resUids)
            {
                // Rescans the whole table for each resource to gather that resource's assignments.
                List<ResourceAssignmentsRow> resAssignments =
                    assignmentsDataTable.Where(row => !row.IsRESOURCEUIDNull() && row.RESOURCEUID == uid).ToList();
                var resAssignmentsObsEntries = string.Empty;

                foreach (var resAs in resAssignments)
                {

                    // An assignment still counts for one month after its end date. For example,
                    // one that ended 20 days ago is kept, while one that ended 40 days ago is
                    // dropped.
                    if (resAs.EndDate.AddMonths(1) > DateTime.Now)
                    {
                        customFieldValues.Add(resAs.OBSName);

                        // The duplicate test splits the accumulated text on ", ". Because the text
                        // always ends with ", ", the split has a trailing empty piece, so an empty
                        // OBSName is treated as already present and is never added.
                        if (!resAssignmentsObsEntries.Split(new[] { ", " }, StringSplitOptions.None).Contains(resAs.OBSName))
                            resAssignmentsObsEntries = resAssignmentsObsEntries + resAs.OBSName + ", ";
                    }
                }
                if (!string.IsNullOrEmpty(resAssignmentsObsEntries))
                {
                    // Removes the trailing ", " that follows the last name.
                    resAssignmentsObsEntries = resAssignmentsObsEntries.Substring(0,
                                                                            resAssignmentsObsEntries.Length - 2);
                    obsMvList.Add(new KeyValuePair<Guid, string>(uid, resAssignmentsObsEntries));
                }

            }
            return obsMvList;
        }

        /// <summary>
        /// Returns false when the field is not defined, which makes Execute skip all work.
        /// Otherwise it stores the field's ids for the later row matching.
        /// </summary>
        private bool GetObsMvPropertyUid(string customFieldName)
        {
            ProjectCustomField dr = getCustomField(customFieldName);

            if (dr == null) return false;
            md_prop_uid = dr.MD_PROP_UID;
            md_prop_id = dr.MD_PROP_ID;
            return true;
        }

        /// <summary>
        /// Empty cells, including DBNull, whose string form is empty, are skipped. Any other text
        /// must parse as a GUID, or the Guid constructor throws FormatException.
        /// </summary>
        private List<Guid> DataColumnToArray(ResourceAssignmentsDataTable dataTable, string column)
        {
            var arrayList = new List<Guid>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(((dataTable).Rows[i][column]).ToString()))
                {
                    arrayList.Add(new Guid(((dataTable).Rows[i][column]).ToString()));
                }
            }
            return arrayList;
        }

        #region PSI Webservices


        /// <summary>
        /// Logs the message and stack, and for SOAP faults also the detail XML. It then recurses
        /// through the inner exception chain, bracketing each level with begin and end markers, so
        /// the log depth matches the chain length.
        /// </summary>
        private void HandleException(Exception ex)
        {
            
            _context.Logger.Write(ELoggingLevel.Error, "An unhandled Exception was thrown: {0}", ex.Message);

            _context.Logger.Write(ELoggingLevel.Error, ex.StackTrace);

            var psEx = ex as SoapException;
            if (psEx != null)
            {
                _context.Logger.Write(ELoggingLevel.Error, "SoapException");

                if (psEx.Detail != null && psEx.Detail.OuterXml != null)
                    _context.Logger.Write(ELoggingLevel.Error, "OuterXml: {0}", psEx.Detail.OuterXml);

                if (psEx.Detail != null && psEx.Detail.InnerXml != null)
                    _context.Logger.Write(ELoggingLevel.Error, "InnerXml: {0}", psEx.Detail.InnerXml);
            }

            if (ex.InnerException != null)
            {
                _context.Logger.Write(ELoggingLevel.Error, "Begin InnerException");
                HandleException(ex.InnerException);
                _context.Logger.Write(ELoggingLevel.Error, "End InnerException");
            }
        }

        /// <summary>
        /// New ids come first, then ids from the delete rows, and the HashSet removes duplicates
        /// between and within them.
        /// </summary>
        private HashSet<Guid> GetResourcesAllToCheckOut(IEnumerable<DataRow> deleteResourceUidRows, IEnumerable<Guid> newResourceUidRows)
        {

            var resources = new List<Guid>();
            resources.AddRange(newResourceUidRows);
            resources.AddRange(deleteResourceUidRows.Select(row => (Guid)row["RES_UID"]).ToList());
            var resUidsToCheckOut = new HashSet<Guid>(resources);

            return resUidsToCheckOut;
        }

        /// <summary>
        /// Joins custom field rows to resources on RES_UID and keeps those for OBS-MV. A custom
        /// field row whose resource is absent from Resources drops out of the result.
        /// </summary>
        private List<DataRow> GetResUidToCheckoutForDeleteCfRows(ResourceDataSet resourceDataSet)
        {
            return (from cf in resourceDataSet.ResourceCustomFields.AsEnumerable()
                    join res in resourceDataSet.Resources.AsEnumerable() on (Guid) cf["RES_UID"] equals (Guid) res["RES_UID"]
                    select new { cf, res }
                        into a
                        where (Guid) a.cf["MD_PROP_UID"] == md_prop_uid
                        select a.cf).ToList();
        }

        /// <summary>
        /// Keeps resources whose RES_CHECKOUTBY equals the current user. A DBNull value turns into
        /// an empty string and is filtered out before the Guid cast, so it never throws.
        /// </summary>
        private List<Guid> GetCheckedOutResources(Guid currentUserUid, ResourceDataSet resourceDataSet)
        {
            var checkedInResources =
                resourceDataSet.Resources.AsEnumerable().Where(
                    cf => cf["RES_CHECKOUTBY"] != null && !string.IsNullOrEmpty(cf["RES_CHECKOUTBY"].ToString()) &&
                          (Guid) cf["RES_CHECKOUTBY"] == currentUserUid).Select(cf => (Guid) cf["RES_UID"]).ToList();
            return checkedInResources;
        }

        /// <summary>
        /// Cross join of every resource row with every requested id, keeping matches that have any
        /// checkout owner. The work grows as resources times ids.
        /// </summary>
        private List<Guid> GetForceCheckInResources(ResourceDataSet resourceDataSet, IEnumerable<Guid> resUidsToCheckOut)
        {
            var joinResult = from r in resourceDataSet.Resources.Cast<ResourceDataSet.ResourcesRow>()
                               from uid in resUidsToCheckOut
                               select new { r, uid };

            var items = joinResult.Where(a => a.r.RES_UID.Equals(a.uid) && !a.r.IsRES_CHECKOUTBYNull()).Select(a => a.r.RES_UID);
            return items.ToList();
        }

        /// <summary>
        /// Forced check-in releases checkouts even when they belong to another user or an earlier
        /// session.
        /// </summary>
        private void ForceCheckIn(List<Guid> forceCheckInGuids)
        {
            CheckInResources(forceCheckInGuids.ToArray(), true);
        }

        /// <summary>
        /// Swallows every exception type after logging it and returns null, so callers must handle
        /// a null dataset.
        /// </summary>
        private ResourceDataSet ReadResources(string xmlFilter, bool autoCheckOut)
        {
            try
            {
                return _webServiceResourceServiceAgent.ReadResources(xmlFilter, autoCheckOut);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Sends only changed data. The first pass collects the RES_UID of each added, modified or
        /// deleted custom field row. The second pass imports each changed resource, or each
        /// resource with changed custom fields, together with all its custom field rows. ImportRow
        /// keeps each row's RowState, so PSI sees the adds, edits and deletes. Non-SOAP exceptions
        /// leave this method without being logged here.
        /// </summary>
        private void UpdateResources(ResourceDataSet resourceDataSet, bool validateOnly, bool autoCheckIn)
        {
            try
            {
                var tmpResourceDataSet = new ResourceDataSet();
                // Creates a hashtable so that only resources whose
                // hierarchical assignment data will be modified are included in the update.
                var resUidHash = new Hashtable();

                foreach (ResourceDataSet.ResourceCustomFieldsRow rAssignRow in resourceDataSet.ResourceCustomFields)
                {
                    // Checks if the row has been modified compared to the PSI read.
                    if (rAssignRow.RowState == DataRowState.Unchanged) continue;

                    // Check if the resource is already conditioned for modification.
                    // There is only one ResourceCustomFields table per resource.
                    var assignResUid = (Guid)rAssignRow["RES_UID", rAssignRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
                    // The Hashtable is used only as a set of resource ids; the values are unused.
                    if (resUidHash.ContainsKey(assignResUid)) continue;
                    resUidHash.Add(assignResUid, null);
                }

                foreach (ResourceDataSet.ResourcesRow rRow in resourceDataSet.Resources)
                {
                    // If the resource assignment is unchanged and the resource has no changed assignments...
                    if (rRow.RowState == DataRowState.Unchanged && !resUidHash.ContainsKey(rRow.RES_UID)) continue;

                    // Adds the resource to the dataset used to update PSI.
                    tmpResourceDataSet.Resources.ImportRow(rRow);

                    // Adds the resource's ResourceCustomFields to the dataset used to update PSI
                    var q = from ResourceDataSet.ResourceCustomFieldsRow r in resourceDataSet.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>()
                            where (
                            // Select the deleted assignments.
                            (r.RowState == DataRowState.Deleted &&
                            // Selects the deleted resource.
                            (Guid)r["RES_UID", DataRowVersion.Original] == rRow.RES_UID)
                            // Selects the modified assignments.
                            || (r.RowState != DataRowState.Deleted &&
                            // Selects the modified resource.
                            r.RES_UID == rRow.RES_UID))
                            select r;
                    foreach (ResourceDataSet.ResourceCustomFieldsRow rAssignRow in q)
                    {
                        tmpResourceDataSet.ResourceCustomFields.ImportRow(rAssignRow);
                    }
                    // The flush is checked only after a whole resource has been imported, so a
                    // batch goes out at 201 rows or more and can exceed that by one resource's
                    // rows. A fresh dataset then starts the next batch.
                    if (tmpResourceDataSet.ResourceCustomFields.Count > 200 || tmpResourceDataSet.Resources.Count > 200)
                    {
                        _webServiceResourceServiceAgent.UpdateResources(tmpResourceDataSet, validateOnly, autoCheckIn);
                        tmpResourceDataSet = new ResourceDataSet();
                    }
                }
                // Sends the remaining partial batch, and makes no call at all when nothing
                // changed.
                if (tmpResourceDataSet.ResourceCustomFields.Count > 0 || tmpResourceDataSet.Resources.Count > 0)
                    _webServiceResourceServiceAgent.UpdateResources(tmpResourceDataSet, validateOnly, autoCheckIn);
            }
            catch (SoapException ex)
            {
                HandleException(ex);
                throw;
            }
        }

        /// <summary>
        /// Works through the ids in batches of 100 using Take and Skip, so 250 ids give batches of
        /// 100, 100 and 50. Failures from the recovery calls inside the handler propagate.
        /// </summary>
        private void CheckOutResources(IEnumerable<Guid> resourceUids)
        {
            while (resourceUids.Any())
            {
                List<Guid> batch = resourceUids.Take(100).ToList();
                resourceUids = resourceUids.Skip(100);

                try
                {
                    _webServiceResourceServiceAgent.CheckOutResources(batch.ToArray());
                }
                catch (SoapException ex)
                {
                    // When an item is already checked out, to this user or to another, the whole
                    // batch is force-checked-in and checked out again once.
                    if (ex.Message.Contains("CICOAlreadyCheckedOutToYou") || ex.Message.Contains("CICOCheckedOutToOtherUser"))
                    {
                        CheckInResources(batch.ToArray(), true);
                        _webServiceResourceServiceAgent.CheckOutResources(batch.ToArray());
                        continue;
                    }
                    // For missing items, the ids that PSClientError reports under "Array" are
                    // logged and removed, and the rest of the batch is checked out again.
                    if (ex.Message.Contains("GeneralItemDoesNotExist "))
                    {
                        PSClientError errors = new PSClientError(ex);
                        List<Guid> erroredGuids = new List<Guid>();

                        foreach (Guid uid in batch)
                        {
                            PSErrorInfo[] psErrorInfo = errors.GetArrayItemErrors("Array", uid);

                            if (psErrorInfo != null)
                            {
                                _context.Logger.Write(ELoggingLevel.Warning, "ResUid: {0} does not exist in project server database", uid);
                                erroredGuids.Add(uid);
                            }
                        }

                        foreach (Guid erroredGuid in erroredGuids)
                        {
                            batch.Remove(erroredGuid);
                        }
                        
                        _webServiceResourceServiceAgent.CheckOutResources(batch.ToArray());
                        continue;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Skips Guid.Empty entries and sends at most 100 ids per call. An empty input makes no
        /// service call.
        /// </summary>
        private void CheckInResources(IEnumerable<Guid> resourceUids, bool force)
        {
            IEnumerable<Guid> resUids = resourceUids.Where(uid => !uid.Equals(Guid.Empty));
            while (resUids.Any())
            {
                _webServiceResourceServiceAgent.CheckInResources(resUids.Take(100).ToArray(), force);
                resUids = resUids.Skip(100);
            }
        }

        /// <summary>
        /// A SOAP failure is logged and replaced by a plain Exception whose message says the update
        /// was aborted. The original exception is not attached as its inner exception.
        /// </summary>
        private Guid GetCurrentUserUid()
        {
            try
            {
                return _webServiceResourceServiceAgent.GetCurrentUserUid();
            }
            catch (SoapException ex)
            {
                HandleException(ex);
                throw new Exception("PSI Call Failed: Cannot retrieve current user. Update PSI aborted");
            }
        }
        #endregion

        #region CustomFiels utils
        /// <summary>
        /// SOAP and web failures are logged and turned into a null result, while other exception
        /// types propagate.
        /// </summary>
        private CustomFieldDataSet ReadCustomFields(string xmlFilter, bool autoCheckOut)
        {
            try
            {
                return _webServiceCustomFieldsServiceAgent.ReadCustomFields(xmlFilter, autoCheckOut);
            }
            catch (SoapException ex)
            {
                HandleException(ex);
                return null;
            }
            catch (WebException ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds PSI filter XML over the CustomFields table that returns only the name and id
        /// columns. The criterion compares the column named by customFieldName with
        /// customFieldValue for equality.
        /// </summary>
        private string CreateCustomFieldsXmlFilter(string customFieldName, string customFieldValue)
        {
            var customFDataSet = new CustomFieldDataSet();
            Filter customFieldFilter = new Filter
            {
                FilterTableName = customFDataSet.CustomFields.TableName
            };
            customFieldFilter.Fields.Add(new Filter.Field(customFDataSet.CustomFields.TableName,
                                                       customFDataSet.CustomFields.MD_PROP_NAMEColumn.ColumnName,
                                                       Filter.SortOrderTypeEnum.None));
            customFieldFilter.Fields.Add(new Filter.Field(customFDataSet.CustomFields.TableName,
                                                       customFDataSet.CustomFields.MD_PROP_IDColumn.ColumnName,
                                                       Filter.SortOrderTypeEnum.None));

            customFieldFilter.Criteria = new Filter.FieldOperator(Filter.FieldOperationType.Equal, customFieldName, customFieldValue);
            return customFieldFilter.GetXml();
        }

        #endregion
        #region Utils


        /// <summary>
        /// First row from findResourceCustomFields, or null when no row matches.
        /// </summary>
        public ResourceDataSet.ResourceCustomFieldsRow findResourceCustomField(Guid RES_UID, ResourceDataSet.ResourceCustomFieldsDataTable dsCustomTable, CustomFieldDataSet.CustomFieldsRow cField)
        {
            var rows = findResourceCustomFields(RES_UID, dsCustomTable, cField);
            if (rows.Length > 0) return rows[0]; 
            return null;
        }

        /// <summary>
        /// Matches on both the field's MD_PROP_UID and the resource's RES_UID. DataTable.Select by
        /// default searches current rows, so rows already marked deleted are not returned.
        /// </summary>
        public ResourceDataSet.ResourceCustomFieldsRow[] findResourceCustomFields(Guid RES_UID, ResourceDataSet.ResourceCustomFieldsDataTable dsCustomTable, CustomFieldDataSet.CustomFieldsRow cField)
        {
            var rows = (ResourceDataSet.ResourceCustomFieldsRow[])dsCustomTable.Select(dsCustomTable.MD_PROP_UIDColumn.ColumnName + "='" + cField.MD_PROP_UID + "' and " + dsCustomTable.RES_UIDColumn.ColumnName + "='" + RES_UID + "'  ");
            return rows;
            
        }

        /// <summary>
        /// Deletes only the first matching row and returns true. It returns false when the resource
        /// has no value for the field.
        /// </summary>
        public bool deleteResourceCustomProperty(Guid RES_UID, ResourceDataSet.ResourceCustomFieldsDataTable dsCustomTable, CustomFieldDataSet.CustomFieldsRow field)
        {
            var rows = findResourceCustomFields(RES_UID, dsCustomTable, field);
            foreach (
                ResourceDataSet.ResourceCustomFieldsRow row in rows
                )
            {
                row.Delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stages one resource's field value in the table and reports whether anything changed. A
        /// null value deletes the existing row, and an unknown field returns false. Fields bound to
        /// a lookup table are left untouched and return false. Types other than DATE, NUMBER and
        /// TEXT also return false. For example, an existing TEXT value "A" with the new value "A,
        /// C" is overwritten and returns true, while "A" again returns false.
        /// </summary>
        protected bool CreateResourceCustomFieldRow(ResourceDataSet.ResourceCustomFieldsDataTable resourceCustomFieldTable, Guid resourceUid, string md_prop_name, object value)
        {
            var update = false;
            CustomFieldDataSet.CustomFieldsRow cField = getCustomField(md_prop_name);
            if (cField == null) return false;
            if (value == null)
                return deleteResourceCustomProperty(resourceUid, resourceCustomFieldTable, cField);
            else
            {
                ResourceDataSet.ResourceCustomFieldsRow foundRow = findResourceCustomField(resourceUid, resourceCustomFieldTable, cField);

                // Sets the necessary custom field values.
                // Only values of fields without a look-up table are set.
                if (cField.IsMD_LOOKUP_TABLE_UIDNull())
                {
                    // The new row is created up front but is added to the table only when no row
                    // exists yet. Otherwise it only carries the value for comparison.
                    var newCustomField = resourceCustomFieldTable.NewResourceCustomFieldsRow();
                    // Each added row gets a fresh CUSTOM_FIELD_UID.
                    newCustomField.CUSTOM_FIELD_UID = Guid.NewGuid();
                    newCustomField.RES_UID = resourceUid;
                    newCustomField.MD_PROP_UID = cField.MD_PROP_UID;
                    newCustomField.MD_PROP_ID = cField.MD_PROP_ID;
                    newCustomField.FIELD_TYPE_ENUM = cField.MD_PROP_TYPE_ENUM;

                    switch (cField.MD_PROP_TYPE_ENUM)
                    {
                        case (int)CustomField.Type.DATE:
                            // The value must already be the exact CLR type for the field. For
                            // example, a boxed int passed for a NUMBER field fails the decimal
                            // test and returns false.
                            if (!(value is DateTime))
                                return false;
                            var dValue = (DateTime)value;
                            newCustomField.DATE_VALUE = dValue;
                            if (foundRow == null)
                            {
                                resourceCustomFieldTable.AddResourceCustomFieldsRow(newCustomField);
                                update = true;
                            }
                            else if (foundRow.DATE_VALUE != newCustomField.DATE_VALUE)
                            {
                                foundRow.DATE_VALUE = newCustomField.DATE_VALUE;
                                update = true;
                            }
                            break;
                        case (int)CustomField.Type.NUMBER:
                            if (!(value is decimal))
                                return false;
                            newCustomField.NUM_VALUE = (decimal)value;
                            if (foundRow == null)
                            {
                                resourceCustomFieldTable.AddResourceCustomFieldsRow(newCustomField);
                                update = true;
                            }
                            else if (foundRow.NUM_VALUE != newCustomField.NUM_VALUE)
                            {
                                foundRow.NUM_VALUE = newCustomField.NUM_VALUE;
                                update = true;
                            }
                            break;
                        case (int)CustomField.Type.TEXT:
                            if (!(value is string))
                                return false;
                            newCustomField.TEXT_VALUE = (string)value;
                            if (foundRow == null)
                            {
                                resourceCustomFieldTable.AddResourceCustomFieldsRow(newCustomField);
                                update = true;
                            }
                            else if (foundRow.TEXT_VALUE != newCustomField.TEXT_VALUE)
                            {
                                foundRow.TEXT_VALUE = newCustomField.TEXT_VALUE;
                                update = true;
                            }
                            break;
                    }
                }
            }
            return update;
        }
        #endregion
    }
}
