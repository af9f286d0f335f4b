/*
 * Pushes resource rows from a ResourcesDataTable to Project Server through PSI service agents and
 * a shared Resource helper, then records on each row whether the resource and its authorisations
 * were synced. Execute picks an action per row from its EpmRowState and the HasID2Roles and
 * WasNoLongerInterfaced columns. A failure on one row is logged and does not stop the others.
 * CreateResource and UpdateResource handle a resource they cannot create or find by searching for
 * it by calculated name and trying once more. The updateResourceDataSet field is shared state:
 * ReadResources overwrites it, and so does UpdateResource through its ref argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Entities.General;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceCustomFields;
using Norvotor.Epm.Services.WebServiceLookupTable;
using Norvotor.Epm.Services.WebServiceResource;
using Norvotor.Epm.Services.WebServiceResource.Utility;
using Microsoft.Office.Project.Server.Library;

namespace Norvotor.Epm.Business.Resources
{
    internal class UpdateProjectServerOperation
    {
        /// <summary>
        /// Supplies the logger for every warning and error this class writes, and is the context
        /// the Resource helper is built with.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;

        private const string CURRENTROLE_LOOKUPTABLE_NAME = "LUT_Current_Role";
        private const string RESOURCETYPE_LOOKUPTABLE_NAME = "LUT_Resource_Type";
        private Guid currentRoleLutUID = Guid.Empty;
        private Guid ResourceTypeRoleLutUID = Guid.Empty;

        private CustomFieldDataSet customFieldDataSet;
        private LookupTableMultiLangDataSet lookupTableDataSet;
        /// <summary>
        /// Holds the last resource data set read from Project Server. Execute passes it by ref into
        /// UpdateResource, and CreateResource's fallback replaces it, so after any call it holds
        /// the latest read.
        /// </summary>
        private ResourceDataSet updateResourceDataSet;

        /// <summary>
        /// All three agents are bound to the context's PWA URL and config path. Only the resource
        /// agent is used after construction, for reads by UID and by filter.
        /// </summary>
        private readonly WebServiceResourceServiceAgent _webServiceResourceServiceAgent;
        private readonly WebServiceLookupTableServiceAgent _webServiceLookupTableServiceAgent;
        private readonly WebServiceCustomFieldsServiceAgent _webServiceCustomFieldsServiceAgent;

        private string _ID2domain = string.Empty;

        /// <summary>
        /// Shared helper that makes every create, update, check-out/in, activation and
        /// authorisation call, for all rows.
        /// </summary>
        Resource resource = null;

        /// <summary>
        /// Builds the agents and the Resource helper and reads the custom field and lookup table
        /// data sets once. Constructing this object therefore already calls the web services and
        /// can throw before Execute runs.
        /// </summary>
        public UpdateProjectServerOperation(Norvotor.Epm.Context.Context context)
        {
            StaticHelper.AddTraceListener(context.EpmConfigPath);

            // _context must be set before the Resource helper is built from it below.
            _context = context;

            //start the Service Agent to connect to the Project Server WebServices;
            _webServiceResourceServiceAgent = new WebServiceResourceServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
            _webServiceLookupTableServiceAgent = new WebServiceLookupTableServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
            _webServiceCustomFieldsServiceAgent = new WebServiceCustomFieldsServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);

            //Initialize the Resource Object;
            resource = new Resource(_context);

            //Load CustomFieldDataSet & LookupTableDataSet DataSets 
            customFieldDataSet = _webServiceCustomFieldsServiceAgent.ReadCustomFields(string.Empty, false);
            lookupTableDataSet = _webServiceLookupTableServiceAgent.ReadLookupTablesMultiLang(string.Empty, false);
            // Starts empty; the first UpdateResource call replaces it with the data set read by
            // UID.
            updateResourceDataSet = new ResourceDataSet();

            // The helper starts with an empty list of custom field types, and nothing in this
            // class adds to it.
            resource.CustomFieldValueTypes = new List<CustomFieldValueType>();
        }

        /// <summary>
        /// Processes every row in order and returns the same table with EPM_ResourceUID,
        /// PSISyncMISKBC and PSISyncID2 updated in place. PSISyncID2 holds the result of the
        /// authorisation call. A row whose update fails keeps its earlier flags.
        /// </summary>
        public ResourcesDataTable Execute(ResourcesDataTable dataTable, string id2Domain)
        {
            // Loops through all records to be Created, Updated or Modified in Project Server 
            foreach (ResourcesRow customDevRow in dataTable)
            {
                // Both columns must hold bools. These casts run before the try, so a DBNull here
                // ends the whole loop instead of being logged for this one row.
                bool hasRoles = (bool)customDevRow["HasID2Roles"];
                bool wasNoLongerInterfaced = (bool)customDevRow["WasNoLongerInterfaced"];

                EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Execute:customDevRow:{0},hasRoles:{1},wasNoLongerInterfaced:{2}",
                                    customDevRow.ResourceName_Calc,
                                    hasRoles,
                                    wasNoLongerInterfaced);

                EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Execute:rowState:{0}",
                                    ((EEpmRowState)customDevRow["EpmRowState"]).ToString());

                try
                {
                    // New resource: create it, mark it synced and grant authorisations when it has
                    // roles. If creation returned Guid.Empty, no flag is touched.
                    if ((EEpmRowState)customDevRow["EpmRowState"] == EEpmRowState.Insert) // if this resource is new...
                    {
                        customDevRow.EPM_ResourceUID = CreateResource(customDevRow);

                        if (customDevRow.EPM_ResourceUID != Guid.Empty) // if the new resource got a unique id
                        {
                            if (hasRoles)
                            {
                                // The UID was just assigned, so this evaluates to true. The result
                                // of SetAuthorisations becomes PSISyncID2.
                                customDevRow.PSISyncMISKBC = !customDevRow.IsEPM_ResourceUIDNull();
                                customDevRow.PSISyncID2 = SetAuthorisations(customDevRow, id2Domain);
                            }
                            else
                            {
                                customDevRow.PSISyncMISKBC = !customDevRow.IsEPM_ResourceUIDNull();
                            }
                        }
                    }
                    else if ((EEpmRowState)customDevRow["EpmRowState"] == EEpmRowState.Update) //if the resource has changed...
                    {
                        // Only a successful update (true) moves on to the activation and
                        // authorisation steps. On false the row's sync flags stay as they were.
                        if (UpdateResource(ref updateResourceDataSet, customDevRow))
                        {
                            // The four branches form a matrix. A resource that was no longer
                            // interfaced is reactivated first; then rows with roles get
                            // authorisations set and rows without roles get them removed.
                            // Activation failures are only logged, so the authorisation step still
                            // runs.
                            if (hasRoles && wasNoLongerInterfaced)
                            {
                                customDevRow.PSISyncMISKBC = true;
                                ActivateResource(customDevRow);
                                customDevRow.PSISyncID2 = SetAuthorisations(customDevRow, id2Domain);
                            }
                            else if (hasRoles && !wasNoLongerInterfaced)
                            {
                                customDevRow.PSISyncMISKBC = true;
                                customDevRow.PSISyncID2 = SetAuthorisations(customDevRow, id2Domain);
                            }
                            else if (!hasRoles && wasNoLongerInterfaced)
                            {
                                customDevRow.PSISyncMISKBC = true;
                                ActivateResource(customDevRow);
                                customDevRow.PSISyncID2 = RemoveAuthorisations(customDevRow);
                            }
                            else if (!hasRoles && !wasNoLongerInterfaced)
                            {
                                customDevRow.PSISyncMISKBC = true;
                                customDevRow.PSISyncID2 = RemoveAuthorisations(customDevRow);
                            }
                        }
                    }
                    else if ((EEpmRowState)customDevRow["EpmRowState"] == EEpmRowState.UpdateStatus) // if only the status has changed...
                    {
                        // Same matrix as the Update case, but the resource data is not sent again,
                        // because only the status changed.
                        if (hasRoles && wasNoLongerInterfaced)
                        {
                            ActivateResource(customDevRow);
                            customDevRow.PSISyncMISKBC = true;
                            customDevRow.PSISyncID2 = SetAuthorisations(customDevRow, id2Domain);
                        }
                        else if (hasRoles && !wasNoLongerInterfaced)
                        {
                            customDevRow.PSISyncMISKBC = true;
                            customDevRow.PSISyncID2 = SetAuthorisations(customDevRow, id2Domain);
                        }
                        else if (!hasRoles && wasNoLongerInterfaced)
                        {
                            customDevRow.PSISyncMISKBC = true;
                            ActivateResource(customDevRow);
                            customDevRow.PSISyncID2 = RemoveAuthorisations(customDevRow);
                        }
                        else if (!hasRoles && !wasNoLongerInterfaced)
                        {
                            customDevRow.PSISyncMISKBC = true;
                            customDevRow.PSISyncID2 = RemoveAuthorisations(customDevRow);
                        }
                    }
                    else if (customDevRow.NoLongerInterfaced) //if no longer interfaced on MIS
                    {
                        if (!wasNoLongerInterfaced)
                        {
                            customDevRow.PSISyncMISKBC = true;
                            DeActivateResource(customDevRow);
                            customDevRow.PSISyncID2 = RemoveAuthorisations(customDevRow);
                        }
                        else
                        {
                            customDevRow.PSISyncMISKBC = true;
                            customDevRow.PSISyncID2 = true;
                        }
                    }
                    else
                        _context.Logger.Write(ELoggingLevel.Information, "EPM ERROR: {3} Action for Resource {0} Has Roles: {1} - Was NOL: {2}",
                             customDevRow.PersonnelNumber, hasRoles, wasNoLongerInterfaced, ((EEpmRowState)customDevRow["EpmRowState"]).ToString());
                }
                catch (Exception ex)
                {
                    // An exception that escapes the helpers for this row is logged and traced, and
                    // the loop goes on to the next row without rethrowing.
                    _context.Logger.Write(ELoggingLevel.Warning, "Could not complete action {1} for Resource {0} on EPM: \r\n {2}",
                        customDevRow.PersonnelNumber, ((EEpmRowState)customDevRow["EpmRowState"]).ToString(), ex.Message);

                    StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.CreateResource");
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Adds one row for the resource to a fresh ResourceDataSet, creates it on the server,
        /// checks it in and returns the new UID. A WebException gives Guid.Empty at once. Any other
        /// failure on the first attempt is treated as a resource that may already exist: it is
        /// looked up by calculated name and updated instead. UpdateResource is called with retry
        /// set, so it does not search again.
        /// </summary>
        private Guid CreateResource(ResourcesRow customDevRow, bool retry = false)
        { 
            try
            {
                EpmTracing.TraceMessage(String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.CreateResource:customDevRow:name:{0} {1},nameCalc:{2}",
                    customDevRow.FirstName,
                    customDevRow.LastName,
                    customDevRow.ResourceName_Calc));

                EpmTracing.TraceMessage(String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.CreateResource:retry:{0}", retry));

                ResourceDataSet rds = new ResourceDataSet();

                // AddRow fills rds from the row and returns the UID assigned to the new resource,
                // which is used for the check-in and as the result.
                Guid resUid = resource.AddRow(ref rds, customDevRow);

                resource.CreateResources(rds, false, false);

                resource.CheckInResource(resUid, false);

                rds.Dispose();

                return resUid;
            }
            catch (System.Net.WebException webException)
            {
                // Network failures are not retried. The error is logged, and Guid.Empty makes
                // Execute skip the role and sync steps for this row.
                _context.Logger.Write(ELoggingLevel.Error, "Create Resources {0} on EPM has failed. Unexpexted Error:\r\n{1}",
                                customDevRow.PersonnelNumber,
                                webException.Message);

                StaticHelper.TraceException(webException, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.CreateResource");

                return Guid.Empty;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.CreateResource");

                if (!retry)
                {

                    // Searches Project Server for a resource whose RES_Name equals the calculated
                    // name. ReadResources also stores the result in the shared
                    // updateResourceDataSet field.
                    string xmlFilter = CreateResourceXmlFilter(customDevRow.ResourceName_Calc);

                    updateResourceDataSet = ReadResources(xmlFilter, false);
                   
                    // Only a single, unambiguous match is adopted, and it is then treated as an
                    // automatic user by clearing ManualEpmUser. With zero or several matches the
                    // row keeps its existing EPM_ResourceUID.
                    if (updateResourceDataSet.Resources.Count == 1)
                    {
                        customDevRow.EPM_ResourceUID = updateResourceDataSet.Resources[0].RES_UID;
                        customDevRow.ManualEpmUser = false;
                    }
                    // The update's result is ignored and the row's UID is returned either way.
                    // Execute treats any non-empty UID as a successful create.
                    UpdateResource(ref updateResourceDataSet, customDevRow, true);
                    return customDevRow.EPM_ResourceUID;
                }
                
                // Reached only when called with retry set. The failure is logged and Guid.Empty is
                // returned.
                _context.Logger.Write(ELoggingLevel.Error, "Create Resources {0} on EPM has failed.", 
                                customDevRow.PersonnelNumber);

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Reads the resource by the row's EPM_ResourceUID, applies the row's values with
        /// UpdateRow, then checks it out, sends the update and checks it back in. It returns true
        /// only when all of that succeeds. The ref parameter shadows the field of the same name, so
        /// the caller's data set is replaced by what was read. If the UID is not found, it searches
        /// by calculated name, adopts a single match and calls itself once with retry set; that
        /// second call returns false instead of searching again.
        /// </summary>
        private bool UpdateResource(ref ResourceDataSet updateResourceDataSet, ResourcesRow customDevRow, bool retry = false)
        {
            try
            {
                EpmTracing.TraceMessage(String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource:customDevRow:name:{0} {1},nameCalc:{2}",
                    customDevRow.FirstName,
                    customDevRow.LastName,
                    customDevRow.ResourceName_Calc));

                EpmTracing.TraceMessage(String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource:retry:{0}", retry));
                                
                updateResourceDataSet = _webServiceResourceServiceAgent.ReadResource(customDevRow.EPM_ResourceUID);

                EpmTracing.TraceMessage(updateResourceDataSet == null ?
                                        String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource:updateResourceDataSet:null") :
                                        String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource:updateResourceDataSet.Resources.Count:{0}", 
                                            updateResourceDataSet.Resources.Count));
                
                // Exactly one resource must come back for the UID. Null or any other count goes to
                // the name-search branch.
                if (updateResourceDataSet != null && updateResourceDataSet.Resources.Count == 1)
                {
                    Guid updatedResUid = resource.UpdateRow(ref updateResourceDataSet, customDevRow);

                    EpmTracing.TraceMessage(String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource:updatedResUid:{0}", 
                        updatedResUid.ToString()));

                    // Guid.Empty from UpdateRow means no row could be updated. In that case the
                    // resource is checked in and false is returned without sending anything.
                    if (updatedResUid != Guid.Empty)
                    {
                        resource.CheckOutResources(updatedResUid);
                        // If the update call throws, the resource is checked in before the rethrow
                        // so it is not left checked out. The outer catch then logs and returns
                        // false.
                        try
                        {
                            resource.UpdateResources(updateResourceDataSet, false, false, updatedResUid);
                        }
                        catch
                        {
                            resource.CheckInResource(updatedResUid, true);
                            throw;
                        }
                        resource.CheckInResource(updatedResUid, false);
                        return true;
                    }

                    _context.Logger.Write(ELoggingLevel.Warning, "Update Resource {0} with Empty Unique ID on EPM has failed.",
                        customDevRow.PersonnelNumber);

                    resource.CheckInResource(updatedResUid, true);

                    return false;
                }
                else
                {
                    _context.Logger.Write(ELoggingLevel.Verbose, "Resource {0} with Unique ID {1} not found on EPM, Situation Fixed Automatically",
                            customDevRow.PersonnelNumber,
                            customDevRow.EPM_ResourceUID);
                    
                    // Runs on the first pass only. With one name match, its UID replaces the row's
                    // and the recursive call reads by that UID. With zero or several matches, the
                    // old UID is read again, fails, and the retry pass returns false.
                    if (!retry)
                    {
                        string xmlFilter = CreateResourceXmlFilter(customDevRow.ResourceName_Calc);

                        updateResourceDataSet = _webServiceResourceServiceAgent.ReadResources(xmlFilter, false);

                        EpmTracing.TraceMessage(String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource:updateResourceDataSet.Resources.Count:{0}", 
                                                updateResourceDataSet.Resources.Count));

                        if (updateResourceDataSet.Resources.Count == 1)
                        {
                            EpmTracing.TraceMessage(String.Format("Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource:updateResourceDataSet.Resources[0].RES_UID:{0}",
                                                    updateResourceDataSet.Resources[0].RES_UID.ToString()));
                            customDevRow.EPM_ResourceUID = updateResourceDataSet.Resources[0].RES_UID;
                        }

                        return UpdateResource(ref updateResourceDataSet, customDevRow, true);
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown from the update above, is traced and
                // logged and becomes false, so Execute sets no sync flags for the row.
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.UpdateResource");

                _context.Logger.Write(ELoggingLevel.Warning, "Update Resource {0} with Unique ID {1} on EPM has failed",
                    customDevRow.PersonnelNumber,
                    customDevRow.IsEPM_ResourceUIDNull() ? "DBNULL" : customDevRow.EPM_ResourceUID.ToString(),
                    GetPSIExceptionName(ex));

                return false;
            }
        }

        /// <summary>
        /// Reactivates the row's resource by passing its single UID as an array. Failures are
        /// logged as warnings and swallowed, so callers still go on to the authorisation step.
        /// </summary>
        private void ActivateResource(ResourcesRow row)
        {
            List<Guid> resource_UIDS = new List<Guid>() { row.EPM_ResourceUID };

            try
            {
                resource.ActivateResources(resource_UIDS.ToArray(), false);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.ActivateResource");

                _context.Logger.Write(ELoggingLevel.Warning, "Activate Resource {0} has failed: {1}",
                    row.PersonnelNumber,
                    ex.Message);
            }
        }

        /// <summary>
        /// Deactivates the row's resource unless ManualEpmUser is set, in which case nothing is
        /// sent. Errors are logged, not thrown.
        /// </summary>
        private void DeActivateResource(ResourcesRow row)
        {
            List<Guid> resource_UIDS = new List<Guid>() { row.EPM_ResourceUID };

            try
            {
                if (!row.ManualEpmUser)
                {
                    resource.DeactivateResources(resource_UIDS.ToArray(), false);
                }
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.DeActivateResource");

                _context.Logger.Write(ELoggingLevel.Warning, "DeActivate Resource {0} has failed: {1}",
                    row.PersonnelNumber,
                    ex.Message);
            }
        }

        /// <summary>
        /// Returns the helper's result only for rows without ManualEpmUser that have a UserID.
        /// Skipped rows and failures both return false, which Execute stores in PSISyncID2.
        /// </summary>
        private bool SetAuthorisations(ResourcesRow row, string id2Domain)
        {
            try
            {
                if (!row.ManualEpmUser && !row.IsUserIDNull())  //bij ManualEpmUser geen kick off
                {
                    return resource.SetAuthorisations(row, id2Domain);
                }

                return false;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.SetAuthorisations");

                _context.Logger.Write(ELoggingLevel.Warning, "Set Auhtorisation for Resource {0} has failed: {1}",
                    row.PersonnelNumber,
                    ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Returns true when the helper's removal call completes. It returns false when
        /// ManualEpmUser is set or the call throws, and Execute stores the result in PSISyncID2.
        /// </summary>
        private bool RemoveAuthorisations(ResourcesRow row)
        {
            try
            {
                if (!row.ManualEpmUser)
                {
                    resource.RemoveAuthorisations(row);

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.UpdateProjectServerOperation.RemoveAuthorisations");

                _context.Logger.Write(ELoggingLevel.Warning, "Remove Auhtorisation for Resource {0} has failed: {1}",
                    row.PersonnelNumber,
                    ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Returns the data set it reads and also stores it in the updateResourceDataSet field, so
        /// the shared state matches the latest read.
        /// </summary>
        private ResourceDataSet ReadResources(string xmlFilter, bool autoCheckOut)
        {
            return updateResourceDataSet = _webServiceResourceServiceAgent.ReadResources(xmlFilter, autoCheckOut);
        }

        /// <summary>
        /// Builds PSI filter XML over the Resources table that returns five columns for resources
        /// whose RES_Name equals the given name. The local data set is created only to supply table
        /// and column names.
        /// </summary>
        private string CreateResourceXmlFilter(string resourceName)
        {
            ResourceDataSet rds = new ResourceDataSet();

            Microsoft.Office.Project.Server.Library.Filter filter = new Microsoft.Office.Project.Server.Library.Filter();
            filter.FilterTableName = rds.Resources.TableName;

            filter.Fields.Add(new Microsoft.Office.Project.Server.Library.Filter.Field(rds.Resources.TableName, rds.Resources.RES_UIDColumn.ColumnName, Microsoft.Office.Project.Server.Library.Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Microsoft.Office.Project.Server.Library.Filter.Field(rds.Resources.TableName, rds.Resources.RES_INITIALSColumn.ColumnName, Microsoft.Office.Project.Server.Library.Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Microsoft.Office.Project.Server.Library.Filter.Field(rds.Resources.TableName, rds.Resources.RES_NAMEColumn.ColumnName, Microsoft.Office.Project.Server.Library.Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Microsoft.Office.Project.Server.Library.Filter.Field(rds.Resources.TableName, rds.Resources.WRES_EMAILColumn.ColumnName, Microsoft.Office.Project.Server.Library.Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Microsoft.Office.Project.Server.Library.Filter.Field(rds.Resources.TableName, rds.Resources.BaseCalendarUniqueIdColumn.ColumnName, Microsoft.Office.Project.Server.Library.Filter.SortOrderTypeEnum.None));

            filter.Criteria = new Microsoft.Office.Project.Server.Library.Filter.FieldOperator(
                Microsoft.Office.Project.Server.Library.Filter.FieldOperationType.Equal, "RES_Name", resourceName);

            return filter.GetXml();
        }

        /// <summary>
        /// Pulls the error name out of a PSI exception message: the text between "LastError=" and "
        /// Instructions". For "x LastError=Foo Instructions: y", the remainder is "Foo
        /// Instructions: y", and cutting before " Instructions" gives "Foo". Without the marker it
        /// returns an empty string. If the marker is there but " Instructions" is not, IndexOf
        /// gives -1 and Substring throws.
        /// </summary>
        private string GetPSIExceptionName(Exception ex)
        {
            string lastErrorString = "LastError=";
            int lastErrIndex = ex.Message.IndexOf(lastErrorString);
            if ((lastErrIndex) >= 0)
            {
                lastErrorString = ex.Message.Substring(lastErrIndex + lastErrorString.Length);
                int instructionsIndex = lastErrorString.IndexOf(" Instructions");
                lastErrorString = lastErrorString.Substring(0, instructionsIndex);
                return lastErrorString;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Loads the PSI module's configuration rows and builds a domain-qualified user name and a
        /// decrypted password. If the user name, domain or decrypted password is empty, both
        /// outputs are empty strings. Otherwise domain D and user U give the account D\U.
        /// </summary>
        private static void ReadPSICredentials(out string user, out string password, Norvotor.Epm.Context.Context context)
        {
            IEnumerable<ConfigurationRow> configuration;

            using (var configurationTableAdapter = new ConfigurationTableAdapter(context.InstancePwaUrl, context.EpmConfigPath))
            {
                configuration = configurationTableAdapter.GetConfigurationByModuleName("PSI");
            }

            string userName = GetParameterFromConfiguration(configuration, "UserName");
            string domain = GetParameterFromConfiguration(configuration, "Domain");
            string decryptedPassword = PwEncrypt.Decrypt(GetParameterFromConfiguration(configuration, "Password"));

            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(decryptedPassword))
            {
                user = string.Empty;
                password = string.Empty;
            }
            else
            {
                user = domain + "\\" + userName;
                password = decryptedPassword;
            }
        }

        /// <summary>
        /// Takes the first row whose ParameterName matches case-insensitively and returns its
        /// ValueString. DefaultIfEmpty makes a missing parameter return an empty string rather than
        /// null.
        /// </summary>
        private static string GetParameterFromConfiguration(IEnumerable<ConfigurationRow> configuration, string parameter)
        {
            return configuration
                .Where(c => c.ParameterName.Equals(parameter, StringComparison.OrdinalIgnoreCase))
                .Select(c => c.ValueString)
                .DefaultIfEmpty(string.Empty)
                .FirstOrDefault();
        }

    }
}
