/*
 * Creates and updates enterprise resources on Project Server through the PSI web service agents,
 * mapping each source ResourcesRow onto a ResourceDataSet row plus its resource custom fields, and
 * sets or clears the resource's security group memberships. The constructor builds four service
 * agents and then InitializeData loads reference tables, the security group list and every lookup
 * table, which later lookups read without refreshing. CreateNewEPMResource and UpdateEPMResource
 * fill the resource row and then call ResourceCustomFieldHelper once per field. That helper
 * resolves the field definition through a cache filled on demand from the server and, for
 * lookup-backed fields, turns a text value into a lookup table entry id. The datasets are only
 * edited locally; sending them is left to CreateResources or UpdateResources, wrapped by
 * CheckOutResources and CheckInResource, and most failures are traced and logged and turned into
 * Guid.Empty, false or null rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Services.WebServiceCustomFields;
using Norvotor.Epm.Services.WebServiceLookupTable;
using Norvotor.Epm.Services.WebServiceResource;
using Norvotor.Epm.Services.WebServiceSecurity;
using Microsoft.Office.Project.Server.Library;
using Nirvana.Core.Common;
using ID2 = Norvotor.Epm.Entities.ID2;
using MisNORVOTOR = Norvotor.Epm.Entities.MisNORVOTOR;
using PSLibrary = Microsoft.Office.Project.Server.Library;

namespace Norvotor.Epm.Business.Resources
{
    /// <summary>
    /// One instance serves one Context. The constructor performs several network reads, so creating
    /// it is costly, and the reference tables and lookup data it loads stay as they were at
    /// construction unless a caller replaces LookupTableMultiLangDataSet or CustomFieldValueTypes
    /// through their setters.
    /// </summary>
    internal class Resource
    {
        /// <summary>
        /// Supplies the PWA URL, instance URL and config path for the agents and reference loads,
        /// and its Logger receives every user-facing error and warning written by this class.
        /// </summary>
        private Context.Context _context;

        #region Business Logic Cache
        /// <summary>
        /// Maps a source calendar id (MISKBCBaseCalendarID) to a Project Server calendar GUID; read
        /// by SetBaseCalendarUniqueId for both new and updated resources.
        /// </summary>
        private MisNORVOTOR.REF_AvailabilitySchemasDataTable _availabilitySchemasDataTable;
        /// <summary>
        /// Maps a numeric ResourceType_ID to the EPM_Name text that GetResourceType writes into the
        /// resource type custom field.
        /// </summary>
        private MisNORVOTOR.REF_ResourceTypesDataTable _resourceTypesDataTable;
        private Entities.ID2.MAPID2ProfilesToEPMProfilesDataTable _mapID2ProfilesToEPMProfilesDataTable;
        /// <summary>
        /// Users are looked up here by PersonnelNumber for domain and user id, and Roles, together
        /// with _refEpmProfilesDataTable and _securityGroupsDataSet, decide group memberships in
        /// GetEpmGoupMembershipUidList.
        /// </summary>
        internal Entities.ID2.ID2DataSet _id2DataSet;
        internal Entities.ID2.REF_EPMProfilesDataTable _refEpmProfilesDataTable;
        /// <summary>
        /// Server-side security groups read once at construction; a profile's SecurityGroupName
        /// must equal WSEC_GRP_NAME exactly for the group to be joined.
        /// </summary>
        private SecurityGroupsDataSet _securityGroupsDataSet;
        #endregion

        #region COSMOS
        /// <summary>
        /// The string constants below are custom field display names handed to
        /// ResourceCustomFieldHelper as md_prop_name. They are matched case-insensitively against
        /// the cache but by equality in the server filter, so a field renamed on the server
        /// resolves to nothing and that field is not written.
        /// </summary>
        private const string NAMESTARTSWITH = "Name starts with";


        private const string SUBJECTTOTIMEREGISTRATIONRULES = "Subject To Time Registration Rules";

        private const string LASTNAME = "Last Name";

        private const string USERPROFILESETTINGS = "userProfileSettings";

        private const string WORKINGTIMEPERWEEK = "Working Time per week";

        private const string RBS = "RBS";

        private const string ACPROFILE = "AC Profile";

        private const string ADMINISTRATIVEUNIT = "Administrative Unit";

        private const string ENTRANCEDATE = "Entrance Date";

        private const string LASTPUBLISHEDWORK = "Last Published Work";

        private const string FIRSTNAME = "First Name";

        private const string ENDDATETIMEREGISTRATIONPERIOD = "End Date Time Registration Period";

        private const string CURRENTROLE = "Current Role";

        private const string TSPROFILE = "TS Profile";

        private const string RESOURCETYPE = "Resource__Type";

        private const string EXITDATE = "Exit Date";

        private const string LASTAPPROVEDACTUALWORK = "Last Approved Actual Work";

        private const string STARTDATETIMEREGISTRATIONPERIOD = "Start Date Time Registration Period";

        private const string EMPLOYEEID = "Employee ID";

        private const string OFFICIALEMPLOYMENTPERCENTAGE = "Official Employment Percentage";

        private const string USERID = "User ID";

        #endregion

         /// <summary>
         /// Cache of resolved custom field definitions, consulted by
         /// GetCustomFieldValueTypeFromCache and appended to on a miss. This class never creates
         /// the list, so it has to be assigned before any resource is created or updated; otherwise
         /// the lookup throws inside the helper and every field is reported as not synced.
         /// </summary>
         public List<CustomFieldValueType> CustomFieldValueTypes { get; set; }

        #region Resource Web Service
        private readonly WebServiceResourceServiceAgent _webServiceResourceServiceAgent;
        #endregion

        #region LookupTables WebService
        private readonly WebServiceLookupTableServiceAgent _webServiceLookupTableServiceAgent;
        /// <summary>
        /// Holds every lookup table with its structures and values, loaded in InitializeData with
        /// an empty filter. Lookup-backed custom fields are resolved against this copy, so a value
        /// added on the server after construction is not found.
        /// </summary>
        public LookupTableMultiLangDataSet LookupTableMultiLangDataSet { get; set; }
        #endregion

        #region Security Groups WebService
        private readonly WebServiceSecurityServiceAgent _webServiceSecurityServiceAgent;
        #endregion

        #region Custom Fields WebService
        private readonly WebServiceCustomFieldsServiceAgent _webServiceCustomFieldsServiceAgent;
        #endregion

        //Details
        private string customFieldNameExceptionHelper = string.Empty;

        /// <summary>
        /// The agents are created before InitializeData runs because it calls the security and
        /// lookup table agents; all four share the same PWA URL and config path.
        /// </summary>
        public Resource(Context.Context context)
        {
            _context = context;

            _webServiceLookupTableServiceAgent = new WebServiceLookupTableServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
            _webServiceResourceServiceAgent = new WebServiceResourceServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
            _webServiceSecurityServiceAgent = new WebServiceSecurityServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
            _webServiceCustomFieldsServiceAgent = new WebServiceCustomFieldsServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);

            InitializeData();
        }

        #region Exposed functions
        /// <summary>
        /// Appends a new resource built from customDevRow to cResourceDataSet and returns its new
        /// UID, or Guid.Empty if building the row or its custom fields failed.
        /// </summary>
        internal Guid AddRow(ref ResourceDataSet cResourceDataSet, MisNORVOTOR.ResourcesRow customDevRow)
        {
            return CreateNewEPMResource(ref cResourceDataSet, customDevRow);
        }

        /// <summary>
        /// An empty filter string asks the resource agent for all resources, with no automatic
        /// checkout.
        /// </summary>
        internal ResourceDataSet ReadAllResources()
        {
            var resourceDataSet = _webServiceResourceServiceAgent.ReadResources("", false);
            
            return resourceDataSet;
        }

        internal ResourceDataSet ReadResource(string xmlFilter)
        {
            var resourceDataSet = _webServiceResourceServiceAgent.ReadResources(xmlFilter, false);
            
            return resourceDataSet;
        }

        internal ResourceDataSet ReadResource(Guid res_uid) {
            var resourceDateSet = _webServiceResourceServiceAgent.ReadResource(res_uid);
            return resourceDateSet;
        }
        /// <summary>
        /// Applies customDevRow to the first resource row of resourceDataSet, so the dataset must
        /// already hold that resource as its first row.
        /// </summary>
        internal Guid UpdateRow(ref ResourceDataSet resourceDataSet, MisNORVOTOR.ResourcesRow customDevRow)
        {
            return UpdateEPMResource(ref resourceDataSet, customDevRow);
        }

        /// <summary>
        /// Checks out one resource before it is changed. If the first checkout throws, the resource
        /// is force-checked-in and checkout is tried once more; an exception from the forced
        /// check-in or from the retry is not caught and reaches the caller.
        /// </summary>
        internal void CheckOutResources(Guid resourceUID)
        {
            Guid[] res_uids = { resourceUID };

            try
            {
                _webServiceResourceServiceAgent.CheckOutResources(res_uids);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.CheckOutResources");

                // force close
                CheckInResource(resourceUID, true);

                // retry
                _webServiceResourceServiceAgent.CheckOutResources(res_uids);
            }
        }

        /// <summary>
        /// The single UID is wrapped in an array because the agent works on lists; force is passed
        /// through unchanged.
        /// </summary>
        internal void CheckInResource(Guid resourceUID, bool force)
        {
            Guid[] res_uids = { resourceUID };
            _webServiceResourceServiceAgent.CheckInResources(res_uids, force);
        }

        /// <summary>
        /// Sends the whole dataset in one call; exceptions are not caught here.
        /// </summary>
        internal void CreateResources(ResourceDataSet resourceDataSet, bool validateOnly, bool autoCheckIn)
        {
            _webServiceResourceServiceAgent.CreateResources(resourceDataSet, validateOnly, autoCheckIn);
        }

        private CustomFieldDataSet ReadCustomFields(string xmlFilter, bool autoCheckOut)
        {
            return _webServiceCustomFieldsServiceAgent.ReadCustomFields(xmlFilter, autoCheckOut);
        }

        /// <summary>
        /// Returns null instead of throwing when the read fails, so callers must be ready for a
        /// null dataset.
        /// </summary>
        private ResourceAuthorizationDataSet ReadResourceAuthorization(Guid resourceUid)
        {
            try
            {
                return _webServiceResourceServiceAgent.ReadResourceAuthorization(resourceUid);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.ReadResourceAuthorization");
                return null;
            }
        }

        /// <summary>
        /// Sends the authorization dataset back in one call, including membership rows marked
        /// Deleted as well as newly Added ones.
        /// </summary>
        private void SetResourceAuthorization(ResourceAuthorizationDataSet resourceAuthorizationDataSet, string personnelNumber)
        {
            _webServiceResourceServiceAgent.SetResourceAuthorization(resourceAuthorizationDataSet);
        }

        private SecurityGroupsDataSet ReadGroupList()
        {
            return _webServiceSecurityServiceAgent.ReadGroupList();
        }

        /// <summary>
        /// Activation here and deactivation below forward the UID array and validateOnly flag
        /// directly, without catching failures.
        /// </summary>
        internal void ActivateResources(Guid[] resourceUIDs, bool validateOnly)
        {
            _webServiceResourceServiceAgent.ActivateResources(resourceUIDs, validateOnly);
        }

        internal void DeactivateResources(Guid[] resourceUIDs, bool validateOnly)
        {
            _webServiceResourceServiceAgent.DeactivateResources(resourceUIDs, validateOnly);
        }

        /// <summary>
        /// Uses the same recovery as CheckOutResources: on failure the tables are force-checked-in
        /// and checked out again. Unlike there, SOAP and web errors during that recovery are only
        /// logged through HandlePSIExceptions, so the method can return with the tables not checked
        /// out; other exception types still propagate.
        /// </summary>
        internal void CheckOutLookupTables(Guid[] lt_uids)
        {
            try
            {
                _webServiceLookupTableServiceAgent.CheckOutLookupTables(lt_uids);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.CheckOutLookupTables");

                // force close
                try
                {
                    _webServiceLookupTableServiceAgent.CheckInLookupTables(lt_uids, true);

                    // retry
                    _webServiceLookupTableServiceAgent.CheckOutLookupTables(lt_uids);
                }
                catch (SoapException exp)
                {
                    HandlePSIExceptions(exp);
                }
                catch (WebException exp)
                {
                    HandlePSIExceptions(exp);
                }
            }
        }

        /// <summary>
        /// SOAP and web failures are logged and swallowed, so a failed check-in shows only in the
        /// log.
        /// </summary>
        internal void CheckInLookupTables(Guid[] lt_uids, bool force)
        {
            try
            {
                _webServiceLookupTableServiceAgent.CheckInLookupTables(lt_uids, force);
            }
            catch(SoapException ex)
            {
                HandlePSIExceptions(ex);
            }
            catch (WebException ex)
            {
                HandlePSIExceptions(ex);
            }
        }

        /// <summary>
        /// Returns null when the read fails with a SOAP or web error, after logging it.
        /// </summary>
        internal LookupTableMultiLangDataSet ReadLookupTablesMultiLang(Guid[] lt_uids, bool autoCheckOut)
        {
            try
            {
                return _webServiceLookupTableServiceAgent.ReadLookupTablesMultiLang(lt_uids, autoCheckOut);
            }
            catch(SoapException ex)
            {
                HandlePSIExceptions(ex);
                return null;
            }
            catch (WebException ex)
            {
                HandlePSIExceptions(ex);
                return null;
            }
        }

        /// <summary>
        /// Errors of the two PSI kinds are logged and swallowed; the caller gets no signal that the
        /// update did not happen.
        /// </summary>
        internal void UpdateLookupTablesMultiLang(LookupTableMultiLangDataSet lookupTableMultiLangDataSet, bool validateOnly, bool autoCheckOut)
        {
            try
            {
                _webServiceLookupTableServiceAgent.UpdateLookupTablesMultiLang(lookupTableMultiLangDataSet, validateOnly, autoCheckOut);
            }
            catch(SoapException ex)
            {
                HandlePSIExceptions(ex);
            }
            catch (WebException ex)
            {
                HandlePSIExceptions(ex);
            }
        }

        /// <summary>
        /// Sends the resource dataset and returns the agent's result. On a SOAP or web error the
        /// resource is checked in without force so it is not left checked out, and the original
        /// exception is rethrown; any other exception type passes through with no check-in.
        /// </summary>
        internal ResourceDataSet UpdateResources(ResourceDataSet resourceDataSet, bool validateOnly, bool autoCheckIn, Guid resourceUID)
        {
            try
            {
                Guid[] resourceUIDs = { resourceUID };
                
                return _webServiceResourceServiceAgent.UpdateResources(resourceDataSet, validateOnly, autoCheckIn);
            }
            catch (SoapException ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.UpdateResources");

                // force close
                CheckInResource(resourceUID, false);
                
                throw ex;
            }
            catch (WebException ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.UpdateResources");

                // force close
                CheckInResource(resourceUID, false);
                
                throw ex;
            }
        }

        #endregion
        #region Platform Independent functions

        #region PSI functions

        /// <summary>
        /// Reads resources with a caller-given filter and checkout flag, returning null after
        /// logging a SOAP or web failure.
        /// </summary>
        private ResourceDataSet ReadResources(string xmlFilter, bool autoCheckOut)
        {
            try
            {
                return _webServiceResourceServiceAgent.ReadResources(xmlFilter, autoCheckOut);
            }
            catch(SoapException ex)
            {
                HandlePSIExceptions(ex);
                return null;
            }
            catch (WebException ex)
            {
                HandlePSIExceptions(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Builds a new resource row with a fresh UID, fills fixed settings, names and calendar,
        /// adds it to the dataset, then adds its custom field rows and returns the UID. If building
        /// the custom fields throws, the resource row is already in the dataset, yet Guid.Empty is
        /// returned and customDevRow gets no EPM_ResourceUID, so callers have to check the return
        /// value rather than the dataset.
        /// </summary>
        private Guid CreateNewEPMResource(ref ResourceDataSet resourceDataSet, MisNORVOTOR.ResourcesRow customDevRow)
        {
            Guid epm_ResouceUID = Guid.Empty;

            try
            {
                // add new resource
                var resourceRow = resourceDataSet.Resources.NewResourcesRow();

                epm_ResouceUID = Guid.NewGuid();
                Guid dev_EnterpriseResourceBaseDataGuid = Guid.NewGuid();

                resourceRow.RES_UID = epm_ResouceUID;

                // based on CalendarID_Calc
                SetBaseCalendarUniqueId(ref resourceRow, customDevRow);

                // constants
                resourceRow.RES_ACCRUE_AT = 3;
                resourceRow.RES_BOOKING_TYPE = 0;
                resourceRow.RES_CAN_LEVEL = true;
                // The new resource is its own default assignment owner, and a few lines below also
                // its own timesheet manager, both by the UID generated above.
                resourceRow.RES_DEF_ASSN_OWNER = epm_ResouceUID;
                resourceRow.RES_EXCHANGE_SYNC = false;
                resourceRow.RES_HAS_NOTES = false;
                resourceRow.RES_INITIALS = customDevRow.Initials_Calc;
                resourceRow.RES_IS_TEAM = false;
                resourceRow.RES_NAME = customDevRow.ResourceName_Calc;
                resourceRow.RES_TIMESHEET_MGR_UID = epm_ResouceUID;
                resourceRow.RES_TYPE = 2;

                // Only source rows that carry a UserID are flagged as Windows users here;
                // SetAuthorisations later assigns groups only when the authorization data marks a
                // Windows user.
                resourceRow.RES_IS_WINDOWS_USER = !customDevRow.IsUserIDNull();
                
                // Without an e-mail in the source row, WRES_EMAIL is left unset on the new row.
                if (!customDevRow.IsEmailNull())
                {
                    resourceRow.WRES_EMAIL = customDevRow.Email;
                }
                resourceRow.WRES_EMAIL_LANGUAGE = 1033;

                // NewResourcesRow only creates a detached row; adding it is what makes it part of
                // the dataset that is later sent.
                if (resourceRow.RowState == DataRowState.Detached)
                {
                    resourceDataSet.Resources.AddResourcesRow(resourceRow);
                }

                try
                {
                    // psiSynced starts true and is combined with each helper result using &=,
                    // which on bool evaluates both sides, so every field is still attempted after
                    // one fails; the final value tells whether all fields were written locally.
                    bool psiSynced = true;

                    var customFields = resourceDataSet.ResourceCustomFields;

                    // A null flag maps to null text and the field is skipped on creation; true
                    // becomes "Yes" and false "No", which must exist as values of the field's
                    // lookup table or the helper returns false.
                    string subject2TSRulesTrueFalse = customDevRow.IsSubject2TSRules_CalcNull() ? null : (customDevRow.Subject2TSRules_Calc ? "Yes" : "No");
                    if (!customDevRow.IsSubject2TSRules_CalcNull())
                        psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID,
                                                               SUBJECTTOTIMEREGISTRATIONRULES,
                                                               subject2TSRulesTrueFalse, true,
                                                               EPSITypeHelper.tString);

                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, LASTNAME, customDevRow.LastName, false, EPSITypeHelper.tString);

                    // Optional fields are guarded by their Is...Null checks, so on creation
                    // nothing is written for a missing value, while the required ones are always
                    // passed.
                    if (!customDevRow.IsWorkingTimePerWeekNull())
                        psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, WORKINGTIMEPERWEEK,
                                                               customDevRow.WorkingTimePerWeek, false,
                                                               EPSITypeHelper.tDecimal);

                    // RBS is set to the same fixed lookup value for every resource, resolved
                    // through the RBS field's lookup table.
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, RBS, "NORVOTOR", true, EPSITypeHelper.tString);
                    if (!customDevRow.IsAdministrativeUnitNull())
                        psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ADMINISTRATIVEUNIT, customDevRow.AdministrativeUnit, false, EPSITypeHelper.tString);
                    // Values passed as tDate must be boxed DateTime values, because the helper
                    // casts them directly into DATE_VALUE.
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ENTRANCEDATE, customDevRow.EntranceDate, false, EPSITypeHelper.tDate);
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, FIRSTNAME, customDevRow.FirstName, false, EPSITypeHelper.tString);

                    if (!customDevRow.IsCurrentRoleNull())
                        psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, CURRENTROLE, customDevRow.CurrentRole, false, EPSITypeHelper.tString);

                    // The registration period dates are stored as text, not as dates, formatted as
                    // a four-digit year, two-digit month and two-digit day joined by hyphens.
                    if (!customDevRow.IsEndDateLastTRPNull())
                        psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ENDDATETIMEREGISTRATIONPERIOD, customDevRow.EndDateLastTRP.ToString("yyyy-MM-dd"), false, EPSITypeHelper.tString);

                    // GetResourceType turns the numeric type into a lookup value name; an unknown
                    // type becomes "Default", and an error becomes null, which the helper treats
                    // as a removal.
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, RESOURCETYPE, GetResourceType(customDevRow.Type_Calc), true, EPSITypeHelper.tString);
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, EXITDATE, customDevRow.ExitDate, false, EPSITypeHelper.tDate);
                    if (!customDevRow.IsStartDateLastTRPNull())
                        psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, STARTDATETIMEREGISTRATIONPERIOD, customDevRow.StartDateLastTRP.ToString("yyyy-MM-dd"), false, EPSITypeHelper.tString);
                    
                    // EMPLOYEEID stores PersonnelNumber, the same key SetAuthorisations and
                    // RemoveAuthorisations use to find the person in the identity data.
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, EMPLOYEEID, customDevRow.PersonnelNumber, false, EPSITypeHelper.tString);
                    
                    // The percentage is converted with Convert.ToDecimal and stored in NUM_VALUE.
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, OFFICIALEMPLOYMENTPERCENTAGE, customDevRow.OfficialAssignmentPercentage, false, EPSITypeHelper.tDecimal);
                    
                    if (!customDevRow.IsUserIDNull())
                        psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, USERID, customDevRow.UserID, false, EPSITypeHelper.tString);

                    // Only reached when no step above threw: the sync flag and the new UID are
                    // written back onto the source row.
                    customDevRow.PSISyncMISKBC = psiSynced;
                    customDevRow.EPM_ResourceUID = epm_ResouceUID;
                }
                catch (Exception ex)
                {
                    // The helper catches its own errors, so this catch covers failures while
                    // reading or formatting values from customDevRow; the resource row stays in
                    // the dataset even though Guid.Empty is returned.
                    StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.CreateNewEPMResource");
                    _context.Logger.Write(ELoggingLevel.Error, "PSI: Create new Custom Fields for Resource '{0}' Failed",
                                          customDevRow.PersonnelNumber);
                    return Guid.Empty;
                }
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.CreateNewEPMResource");
                _context.Logger.Write(ELoggingLevel.Error, "PSI: Create new Resource '{0}' Failed",
                                      customDevRow.PersonnelNumber);
                return Guid.Empty;
            }
            return epm_ResouceUID;
        }

        /// <summary>
        /// Edits the first resource row of the dataset in place, keeping its UID, and rewrites
        /// every mapped custom field. Unlike creation, each optional field whose source value is
        /// null is passed as null so an existing custom field is deleted, keeping the server in
        /// step when a value is cleared. An empty dataset throws from Resources[0] before the try
        /// and reaches the caller; a failure while reading source values returns Guid.Empty.
        /// </summary>
        private Guid UpdateEPMResource(ref ResourceDataSet resourceDataSet, MisNORVOTOR.ResourcesRow customDevRow)
        {
            var resourceRow = resourceDataSet.Resources[0];

            var epm_ResouceUID = resourceRow.RES_UID;
            resourceRow.RES_INITIALS = customDevRow.Initials_Calc;
            resourceRow.RES_NAME = customDevRow.ResourceName_Calc;

            if (!customDevRow.IsEmailNull())
            {
                resourceRow.WRES_EMAIL = customDevRow.Email;
            }
            //add for "DemotoTS set to a value again: Update Base-calendar unique ID to NORVOTOR default", too for FTEs
            SetBaseCalendarUniqueId(ref resourceRow, customDevRow);

            // The base calendar is reapplied above on every update, so a changed CalendarID_Calc
            // moves the resource to the mapped calendar.
            try
            {
                bool psiSynced = true;

                var customFields = resourceDataSet.ResourceCustomFields;

                
                // As on creation the flag becomes "Yes" or "No"; here the null case still calls
                // the helper with null so a previously stored lookup value is removed.
                string subject2TSRulesTrueFalse = customDevRow.IsSubject2TSRules_CalcNull() ? null : (customDevRow.Subject2TSRules_Calc ? "Yes" : "No");
                if (!customDevRow.IsSubject2TSRules_CalcNull())
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID,
                                                           SUBJECTTOTIMEREGISTRATIONRULES,
                                                           subject2TSRulesTrueFalse, true,
                                                           EPSITypeHelper.tString);
                else
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID,
                                                           SUBJECTTOTIMEREGISTRATIONRULES,
                                                           null,
                                                           true,
                                                           EPSITypeHelper.tString);
                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, LASTNAME, customDevRow.LastName, false, EPSITypeHelper.tString);
                
                if (!customDevRow.IsWorkingTimePerWeekNull())
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, WORKINGTIMEPERWEEK,
                                                           customDevRow.WorkingTimePerWeek, false,
                                                           EPSITypeHelper.tDecimal);
                else
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, WORKINGTIMEPERWEEK,
                                                           null, false,
                                                           EPSITypeHelper.tDecimal);

                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, RBS, "NORVOTOR", true, EPSITypeHelper.tString);


                if (!customDevRow.IsAdministrativeUnitNull())
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ADMINISTRATIVEUNIT, customDevRow.AdministrativeUnit, false, EPSITypeHelper.tString);
                else
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ADMINISTRATIVEUNIT,
                                                           null, false,
                                                           EPSITypeHelper.tString);
                
                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ENTRANCEDATE, customDevRow.EntranceDate, false, EPSITypeHelper.tDate);
                
                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, FIRSTNAME, customDevRow.FirstName, false, EPSITypeHelper.tString);
                
                if (!customDevRow.IsCurrentRoleNull())
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, CURRENTROLE, customDevRow.CurrentRole, false, EPSITypeHelper.tString);
                else
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, CURRENTROLE, null, false, EPSITypeHelper.tString);

                if (!customDevRow.IsEndDateLastTRPNull())
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ENDDATETIMEREGISTRATIONPERIOD,
                                                           customDevRow.EndDateLastTRP.ToString("yyyy-MM-dd"), false, EPSITypeHelper.tString);
                else
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, ENDDATETIMEREGISTRATIONPERIOD,
                                                           null, false, EPSITypeHelper.tString);
                
                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, RESOURCETYPE, GetResourceType(customDevRow.Type_Calc), true, EPSITypeHelper.tString);
                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, EXITDATE, customDevRow.ExitDate, false, EPSITypeHelper.tDate);
                if (!customDevRow.IsStartDateLastTRPNull())
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, STARTDATETIMEREGISTRATIONPERIOD,
                                                           customDevRow.StartDateLastTRP.ToString("yyyy-MM-dd"), false, EPSITypeHelper.tString);
                else
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, STARTDATETIMEREGISTRATIONPERIOD,
                                                           null, false, EPSITypeHelper.tString);

                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, EMPLOYEEID, customDevRow.PersonnelNumber, false, EPSITypeHelper.tString);
                psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, OFFICIALEMPLOYMENTPERCENTAGE, customDevRow.OfficialAssignmentPercentage, false, EPSITypeHelper.tDecimal);
                
                if(!customDevRow.IsUserIDNull())
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, USERID, customDevRow.UserID, false, EPSITypeHelper.tString);
                else 
                    psiSynced &= ResourceCustomFieldHelper(customFields, epm_ResouceUID, USERID,
                                                           null, false, EPSITypeHelper.tString);

                // EPM_ResourceUID on the source row is left as it was; only the sync flag is
                // updated.
                customDevRow.PSISyncMISKBC = psiSynced;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.UpdateEPMResource");
                // customFieldNameExceptionHelper holds the name of the last field passed to the
                // helper, so the message names the field being processed, or the one before it
                // when the failure came from reading the next source value.
                _context.Logger.Write(ELoggingLevel.Error, "PSI: Update Failed due to Custom Field {0} for Resource '{1}' Failed",customFieldNameExceptionHelper ,customDevRow.PersonnelNumber);
                return Guid.Empty;
            }
            if (resourceRow.RowState == DataRowState.Detached)
            {
                resourceDataSet.Resources.AddResourcesRow(resourceRow);
            }

            return epm_ResouceUID;
        }

        /// <summary>
        /// Writes, replaces or removes one custom field of one resource in resourceCustomFields and
        /// returns false instead of throwing on any error. With a value and an existing row for
        /// this resource the row is overwritten; with a value and no row a new row is created; with
        /// null the field's row is deleted. hasLUT selects CODE_VALUE, a lookup entry id, instead
        /// of the typed value column, and psiType picks that column and FIELD_TYPE_ENUM.
        /// </summary>
        private bool ResourceCustomFieldHelper(ResourceDataSet.ResourceCustomFieldsDataTable resourceCustomFields, Guid res_uid, string md_prop_name, object inputValue, bool hasLUT, EPSITypeHelper? psiType)
        {
            try
            {
                // Recorded before any work so UpdateEPMResource can name this field in its error
                // log.
                customFieldNameExceptionHelper = md_prop_name;
                

                //get custom field or create new one on the fly
                var customFieldValueType = GetCustomFieldValueTypeFromCache(md_prop_name); 
                
                // Deleted rows are skipped because reading columns of a deleted DataRow throws.
                // When the definition is unknown (null) no row matches, so a non-null value then
                // goes to the create branch.
                ResourceDataSet.ResourceCustomFieldsRow resCFRow =
                    (from cf in resourceCustomFields.AsEnumerable( ) where cf.RowState != DataRowState.Deleted && customFieldValueType != null && (Guid) cf["MD_PROP_UID"] == customFieldValueType.MD_PROP_UID && (Guid) cf["RES_UID"] == res_uid 
                    select(ResourceDataSet.ResourceCustomFieldsRow) cf).DefaultIfEmpty(null).FirstOrDefault();

                // Example: Subject To Time Registration Rules with "Yes" and an existing row:
                // CODE_VALUE becomes the LT_STRUCT_UID of the "Yes" entry in the field's lookup
                // table, and FIELD_TYPE_ENUM becomes STRING.
                if (inputValue != null && resCFRow != null)
                {
                    if (hasLUT)
                    {
                        resCFRow.CODE_VALUE = ResourceCustomFieldLookupTableEntryHelper(LookupTableMultiLangDataSet,
                                                                                    customFieldValueType, inputValue,
                                                                                    psiType.Value);

                        EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldHelper:resCFRow.CODE_VALUE1:'{0}'", resCFRow.IsCODE_VALUENull() ? "null" : resCFRow.CODE_VALUE.ToString());

                        // In the lookup case only the type marker is set here; the entry id
                        // already carries the value.
                        switch (psiType.Value)
                        {
                            case EPSITypeHelper.tString:
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.STRING;
                                break;
                            case EPSITypeHelper.tDate:
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.DATE;
                                break;
                            case EPSITypeHelper.tDecimal:
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.NUMBER;
                                break;
                            case EPSITypeHelper.tBool:
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.FLAG;
                                break;
                        }
                    }
                    else
                    {
                        // Non-lookup values go into the column matching psiType: TEXT_VALUE via
                        // ToString, DATE_VALUE by cast (anything but a boxed DateTime throws),
                        // NUM_VALUE via Convert.ToDecimal, FLAG_VALUE by cast to bool. Example: a
                        // working time of 40 with tDecimal stores 40 in NUM_VALUE and NUMBER as
                        // the type.
                        switch (psiType.Value)
                        {
                            case EPSITypeHelper.tString:
                                resCFRow.TEXT_VALUE = inputValue.ToString();
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.STRING;
                                break;
                            case EPSITypeHelper.tDate:
                                resCFRow.DATE_VALUE = (DateTime) inputValue;
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.DATE;
                                break;
                            case EPSITypeHelper.tDecimal:
                                resCFRow.NUM_VALUE = Convert.ToDecimal(inputValue);
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.NUMBER;
                                break;
                            case EPSITypeHelper.tBool:
                                resCFRow.FIELD_TYPE_ENUM = (byte) PSLibrary.PSDataType.FLAG;
                                resCFRow.FLAG_VALUE = (bool) inputValue;
                                break;
                        }
                    }

                    if (resCFRow.RowState == DataRowState.Detached)
                    {
                        resourceCustomFields.AddResourceCustomFieldsRow(resCFRow);
                    }
                }
                else if(inputValue != null)
                {
                    //create customfield
                    var newCustomField = resourceCustomFields.NewResourceCustomFieldsRow();

                    // A new row needs its own CUSTOM_FIELD_UID plus both the property UID and
                    // numeric id of the definition; when the field does not exist on the server
                    // the definition is null, the access throws and the helper returns false.
                    newCustomField.CUSTOM_FIELD_UID = Guid.NewGuid();
                    newCustomField.RES_UID = res_uid;
                    newCustomField.MD_PROP_UID = customFieldValueType.MD_PROP_UID;
                    newCustomField.MD_PROP_ID = customFieldValueType.MD_PROP_ID;

                    if (hasLUT)
                    {
                        newCustomField.CODE_VALUE = ResourceCustomFieldLookupTableEntryHelper(LookupTableMultiLangDataSet,
                                                                                    customFieldValueType, inputValue,
                                                                                    psiType.Value);

                        EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldHelper:resCFRow.CODE_VALUE2:'{0}'", newCustomField.IsCODE_VALUENull() ? "null" : newCustomField.CODE_VALUE.ToString());

                        switch (psiType.Value)
                        {
                            case EPSITypeHelper.tString:
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.STRING;
                                break;
                            case EPSITypeHelper.tDate:
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.DATE;
                                break;
                            case EPSITypeHelper.tDecimal:
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.NUMBER;
                                break;
                            case EPSITypeHelper.tBool:
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.FLAG;
                                break;
                        }
                    }
                    else
                    {
                        switch (psiType.Value)
                        {
                            case EPSITypeHelper.tString:
                                newCustomField.TEXT_VALUE = inputValue.ToString();
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.STRING;
                                break;
                            case EPSITypeHelper.tDate:
                                newCustomField.DATE_VALUE = (DateTime)inputValue;
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.DATE;
                                break;
                            case EPSITypeHelper.tDecimal:
                                newCustomField.NUM_VALUE = Convert.ToDecimal(inputValue);
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.NUMBER;
                                break;
                            case EPSITypeHelper.tBool:
                                newCustomField.FLAG_VALUE = (bool)inputValue;
                                newCustomField.FIELD_TYPE_ENUM = (byte)PSLibrary.PSDataType.FLAG;
                                break;
                        }
                    }

                    // The new row stays detached, and so is not sent, until it is added here.
                    if (newCustomField.RowState == DataRowState.Detached)
                    {
                        resourceCustomFields.AddResourceCustomFieldsRow(newCustomField);
                    }
                }
                else if (inputValue == null)
                {
                    /* DateTime? is not supported by the PSI layer */
                    if (hasLUT)
                    {
                        // Null value with a lookup: the field's entry is located through a row
                        // whose CODE_VALUE is non-empty and whose MD_PROP_UID matches. First
                        // throws when no such row, lookup structure or lookup value exists, and
                        // the catch then returns false.
                        var psiLookupTableStructure =
                        LookupTableMultiLangDataSet.LookupTableStructures.AsEnumerable().
                            SelectMany(s => resourceCustomFields.AsEnumerable(),
                                       (s, rcf) => new { s, rcf }).Where(
                                           a => a.rcf["CODE_VALUE"] != null &&
                                                !string.IsNullOrEmpty(a.rcf["CODE_VALUE"].ToString()) &&
                                                (Guid) a.s["LT_STRUCT_UID"] == (Guid) a.rcf["CODE_VALUE"] &&
                                                (Guid) a.rcf["MD_PROP_UID"] == customFieldValueType.MD_PROP_UID)
                                                .Select(s => s.s).First();

                        var psiLookupTableValue =
                        LookupTableMultiLangDataSet.LookupTableValues.AsEnumerable().
                            SelectMany(
                                v => resourceCustomFields.AsEnumerable(), (v, rcf) => new {v, rcf}).Where(
                                    a => a.rcf["CODE_VALUE"] != null &&
                                         !string.IsNullOrEmpty(a.rcf["CODE_VALUE"].ToString()) &&
                                         (Guid) a.v["LT_STRUCT_UID"] == (Guid) a.rcf["CODE_VALUE"] &&
                                         (Guid) a.rcf["MD_PROP_UID"] == customFieldValueType.MD_PROP_UID).Select(v => v.v).First();

                        // Matching is on MD_PROP_UID only, not RES_UID, so the first matching row
                        // in the table is the one deleted.
                        var resourceCustomField =
                            resourceCustomFields.AsEnumerable().
                                                Where(
                                                    c =>
                                                    c["CODE_VALUE"] != null && !string.IsNullOrEmpty(c["CODE_VALUE"].ToString()) && 
                                                    (Guid) c["MD_PROP_UID"] == customFieldValueType.MD_PROP_UID).First();

                        // Delete marks a row loaded from the server as Deleted so the update
                        // removes the field there, and drops a row that had only been added
                        // locally.
                        resourceCustomField.Delete();
                    }
                    else
                    {
                        // Without a lookup, the first non-deleted row for this field is deleted if
                        // present; an absent row is not an error.
                        var customField = resourceCustomFields.AsEnumerable().Where(c => c.RowState != DataRowState.Deleted && (Guid) c["MD_PROP_UID"] == customFieldValueType.MD_PROP_UID).
                            DefaultIfEmpty(null).FirstOrDefault();

                        if (customField != null)
                        {
                            customField.Delete();
                        }
                    }
                }
                // true means the requested change was applied to the local table, not that the
                // server accepted it.
                return true;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldHelper");
                return false;
            }
        }
        
        /// <summary>
        /// Finds the lookup entry whose value equals inputValue and returns its LT_STRUCT_UID for
        /// CODE_VALUE. Entries are limited to the field's MD_LOOKUP_TABLE_UID and compared as
        /// trimmed text, ignoring case, in the column for psiType. Single requires exactly one
        /// match: none or several throw, and the catch logs and throws a new Exception naming field
        /// and value, which ResourceCustomFieldHelper turns into false.
        /// </summary>
        private Guid ResourceCustomFieldLookupTableEntryHelper(LookupTableMultiLangDataSet lookupTableMultiLangDataSet, 
                    CustomFieldValueType customFieldValueType, object inputValue, EPSITypeHelper psiType)
        {
            EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldLookupTableEntryHelper:inputValue:'{0}',psiType:{1}", inputValue==null?"null":inputValue, psiType.ToString());
            
            if(customFieldValueType == null)
                EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldLookupTableEntryHelper:customFieldValueType:null");
            else
                EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldLookupTableEntryHelper:customFieldValueType.MD_MD_PROP_NAME:{0}"
                        , customFieldValueType.MD_PROP_NAME == null ? "null" : customFieldValueType.MD_PROP_NAME);

            // Stays at its initial empty value when psiType is tBool, because the default branch
            // only logs.
            Guid lt_struct_uid = new Guid();

            try
            {
                switch (psiType)
                {
                    // Example: inputValue " yes " matches an entry whose text is "Yes", since both
                    // sides are trimmed and compared ignoring case.
                    case EPSITypeHelper.tString:
                        lt_struct_uid = lookupTableMultiLangDataSet.LookupTableValues.AsEnumerable()
                                                                   .Cast<LookupTableMultiLangDataSet.LookupTableValuesRow>()
                                                                   .AsEnumerable()
                                                                   .Where(
                                                                       lv =>
                                                                       !lv.IsLT_VALUE_TEXTNull() && string.Compare(lv.LT_VALUE_TEXT.Trim(),
                                                                                          inputValue.ToString().Trim(),
                                                                                         true) == 0
                                                                       && lv.LT_UID == customFieldValueType.MD_LOOKUP_TABLE_UID)
                                                                   .Select(lv => lv.LT_STRUCT_UID)
                                                                   .Single();
                        break;
                    // Dates and numbers are compared through their ToString forms, so both sides
                    // must format identically under the current culture to match.
                    case EPSITypeHelper.tDate:
                        lt_struct_uid = lookupTableMultiLangDataSet.LookupTableValues.AsEnumerable()
                                                                   .Cast<LookupTableMultiLangDataSet.LookupTableValuesRow>()
                                                                   .AsEnumerable()
                                                                   .Where(
                                                                       lv =>
                                                                       !lv.IsLT_VALUE_DATENull() &&
                                                                       string.Compare(
                                                                           lv.LT_VALUE_DATE.ToString(
                                                                               ).Trim(),
                                                                           inputValue.ToString().Trim(),
                                                                           true) == 0
                                                                       && lv.LT_UID == customFieldValueType.MD_LOOKUP_TABLE_UID)
                                                                   .Select(lv => lv.LT_STRUCT_UID)
                                                                   .Single();
                        break;
                    case EPSITypeHelper.tDecimal:
                        lt_struct_uid = lookupTableMultiLangDataSet.LookupTableValues.AsEnumerable()
                                                                   .Cast<LookupTableMultiLangDataSet.LookupTableValuesRow>()
                                                                   .AsEnumerable()
                                                                   .Where(
                                                                       lv =>
                                                                       !lv.IsLT_VALUE_NUMNull() &&
                                                                       string.Compare(
                                                                           lv.LT_VALUE_NUM.ToString().Trim(),
                                                                           inputValue.ToString().Trim(),
                                                                           true) == 0
                                                                       && lv.LT_UID == customFieldValueType.MD_LOOKUP_TABLE_UID)
                                                                   .Select(lv => lv.LT_STRUCT_UID)
                                                                   .Single();
                        break;
                    default:
                        _context.Logger.Write(ELoggingLevel.Error,
                                         "Could not create CustomField: '{0}' with lookupType. Value '{1}' of wrong type?",
                                         customFieldValueType.MD_PROP_NAME, inputValue);
                        break;
                }
                EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldLookupTableEntryHelper:lt_struct_uidX:{0}", lt_struct_uid.ToString());

                return lt_struct_uid;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.ResourceCustomFieldLookupTableEntryHelper");
                _context.Logger.Write(ELoggingLevel.Error, "Could not create CustomField: '{0}', with lookupType value '{1}'",
                                 customFieldValueType.MD_PROP_NAME, inputValue);
                throw new Exception(
                    String.Format("Could not create CustomField: '{0}', with lookupType value '{1}'",
                                  customFieldValueType.MD_PROP_NAME, inputValue));
            }
        }
        #endregion

        #region Authorisations

        /// <summary>
        /// Rebuilds the resource's group memberships from the identity data: reads or creates the
        /// authorization dataset with the Windows account, removes all current memberships, adds
        /// one per mapped security group and sends it. Returns false only when an exception
        /// escapes; a resource that is not a Windows user is logged as an error yet still returns
        /// true. id2Domain is only traced.
        /// </summary>
        public bool SetAuthorisations(MisNORVOTOR.ResourcesRow customDevRow, string id2Domain)
        {
            try
            {
                EpmTracing.TraceMessage(string.Format("Norvotor.Epm.Business.Resources.Resource.SetAuthorisations:customDevRow:EpmResUid:{0},nameCalc:{1}", customDevRow.EPM_ResourceUID, customDevRow.ResourceName_Calc));
                EpmTracing.TraceMessage(string.Format("Norvotor.Epm.Business.Resources.Resource.SetAuthorisations:customDevRow:id2Domain:{0}", id2Domain));

                var resourceAuthorizationDataSet = new ResourceAuthorizationDataSet();
             
                UpdateEpmUserData(ref resourceAuthorizationDataSet, customDevRow);
                EpmTracing.TraceMessage(string.Format("Norvotor.Epm.Business.Resources.Resource.SetAuthorisations:resourceAuthorizationDataSet.Resources[0].RES_IS_WINDOWS_USER:{0}", resourceAuthorizationDataSet.Resources[0].RES_IS_WINDOWS_USER));
                // Groups are only assigned to Windows users; UpdateEpmUserData sets that flag when
                // the identity user has a domain.
                if (resourceAuthorizationDataSet.Resources[0].RES_IS_WINDOWS_USER)
                {
                    // Every current membership is removed first, so after the update only groups
                    // mapped from the person's roles remain.
                    ClearAllGroupMemberships(ref resourceAuthorizationDataSet);
                    
                    var groupsGuidList = GetEpmGoupMembershipUidList(customDevRow);
                    
                    foreach (var groupMembership in groupsGuidList)
                    {
                        try
                        {
                            // A failure for one group is logged with its name and the loop moves
                            // on, so the remaining groups are still sent.
                            var groupMembershipRow = resourceAuthorizationDataSet.GroupMemberships.NewGroupMembershipsRow();
                            groupMembershipRow.RES_UID = customDevRow.EPM_ResourceUID;
                            groupMembershipRow.WSEC_GRP_UID = groupMembership.Key;

                            if (groupMembershipRow.RowState == DataRowState.Detached)
                            {
                                resourceAuthorizationDataSet.GroupMemberships.AddGroupMembershipsRow(groupMembershipRow);
                            }
                        }
                        catch (Exception ex)
                        {
                            StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.SetAuthorisations");
                            _context.Logger.Write(ELoggingLevel.Error,
                                                     "Setting Group Membership '{1}' failed for '{0}'\r\n{2}",
                                                     customDevRow.PersonnelNumber, groupMembership.Value,
                                                     ex.Message);
                        }
                    }

                    SetResourceAuthorization(resourceAuthorizationDataSet, customDevRow.PersonnelNumber);
                }
                else
                {
                    _context.Logger.Write(ELoggingLevel.Error, "Setting a Group Membership failed for '{0}'. Resource is NOT a Windows User.", customDevRow.PersonnelNumber);
                }
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.SetAuthorisations");
                _context.Logger.Write(ELoggingLevel.Error, "Set Authorizations failed for '{0}'\r\n{1}", customDevRow.PersonnelNumber, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes every group membership of a resource whose resource record marks it as a Windows
        /// user. Returns true for such a resource even when nothing is sent, and false when the
        /// source row has no EPM UID, the resource is not a Windows user, or an exception occurs.
        /// </summary>
        public bool RemoveAuthorisations(MisNORVOTOR.ResourcesRow customDevRow)
        {
            try
            {
                var resourceAuthorizationDataSet = new ResourceAuthorizationDataSet();

                string domain = _id2DataSet.Users.Where(user => user.PersonnelNumber == customDevRow.PersonnelNumber).Select(user => user.Domain).DefaultIfEmpty(String.Empty).FirstOrDefault();
                if (!customDevRow.IsEPM_ResourceUIDNull())
                {
                    var updateResourceDataSet = new ResourceDataSet();

                    var isWindowsUSer = GetUserType(updateResourceDataSet, customDevRow.EPM_ResourceUID);
                    // Check if user is a resource or a MSProjectServerUser
                    if (isWindowsUSer)
                    {
                        resourceAuthorizationDataSet = ReadResourceAuthorization(customDevRow.EPM_ResourceUID);

                        // Memberships are removed and sent only when the authorization read
                        // returned a resource flagged as Windows user; a null read throws on
                        // Resources and ends in the catch.
                        if (resourceAuthorizationDataSet.Resources.Count > 0 && resourceAuthorizationDataSet.Resources[0].RES_IS_WINDOWS_USER)
                        {
                            // Deleting from the end keeps the remaining indexes valid even when
                            // Delete removes a row from the collection outright.
                            for (int j = resourceAuthorizationDataSet.GroupMemberships.Count - 1; j >= 0; j--)
                            {
                                resourceAuthorizationDataSet.GroupMemberships[j].Delete();
                            }
                            SetResourceAuthorization(resourceAuthorizationDataSet, customDevRow.PersonnelNumber);
                        }
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.RemoveAuthorisations");
                _context.Logger.Write(ELoggingLevel.Error, "Remove Authorizations failed for '{0}'\r\n{1}", customDevRow.PersonnelNumber, ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Makes resourceAuthorizationDataSet hold one resource row for the source resource, read
        /// from the server or created when the read fails or returns no row. When the identity user
        /// has a domain, the account becomes a fixed prefix followed by domain and user id and the
        /// Windows-user flag is set; otherwise both are set to null. Single throws if the personnel
        /// number matches zero or several identity users.
        /// </summary>
        private void UpdateEpmUserData(ref ResourceAuthorizationDataSet resourceAuthorizationDataSet, MisNORVOTOR.ResourcesRow customDevRow)
        {
            // ref lets the method replace the caller's dataset, since both the read and the
            // fallback produce a new instance.
            resourceAuthorizationDataSet = ReadResourceAuthorization(customDevRow.EPM_ResourceUID);
            Entities.ID2.UsersRow id2User = _id2DataSet.Users.Single(u => u.PersonnelNumber == customDevRow.PersonnelNumber);
            if (resourceAuthorizationDataSet == null ||
                resourceAuthorizationDataSet.Resources.Count == 0)
            {
                resourceAuthorizationDataSet = new ResourceAuthorizationDataSet();
                var resourceAuthorizationRow = resourceAuthorizationDataSet.Resources.NewResourcesRow();
                // Ties the new authorization row to the source row's EPM UID, which must already
                // be set, for example by CreateNewEPMResource.
                resourceAuthorizationRow.RES_UID = customDevRow.EPM_ResourceUID;
                if (id2User != null && !string.IsNullOrEmpty(id2User.Domain))
                {
                    EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.UpdateEpmUserData: User:{0}", id2User.Domain + "\\" + id2User.UserID);
                    // Example: domain D1 and user id U1 give the fixed prefix followed by D1\U1.
                    resourceAuthorizationRow.WRES_ACCOUNT = "i:0#.w|" + id2User.Domain + "\\" + id2User.UserID;
                    resourceAuthorizationRow.RES_IS_WINDOWS_USER = true;
                }
                else
                {
                    resourceAuthorizationRow.SetWRES_ACCOUNTNull();
                    resourceAuthorizationRow.SetRES_IS_WINDOWS_USERNull();
                }
                resourceAuthorizationDataSet.Resources.AddResourcesRow(resourceAuthorizationRow);
            }
            else
            {
                try
                {
                    // An existing row is edited in place; an error here is logged and the dataset
                    // keeps whatever was changed before it.
                    ResourceAuthorizationDataSet.ResourcesRow resourceAuthorizationRow =
                        resourceAuthorizationDataSet.Resources[0];
                    resourceAuthorizationRow.RES_UID = customDevRow.EPM_ResourceUID;
                    if (id2User != null && !string.IsNullOrEmpty(id2User.Domain))
                    {
                        EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.UpdateEpmUserData: User:{0}", id2User.Domain + "\\" + id2User.UserID);
                        resourceAuthorizationRow.WRES_ACCOUNT = "i:0#.w|" + id2User.Domain + "\\" + id2User.UserID;
                        resourceAuthorizationRow.RES_IS_WINDOWS_USER = true;
                    }
                    else
                    {
                        resourceAuthorizationRow.SetWRES_ACCOUNTNull();
                        resourceAuthorizationRow.SetRES_IS_WINDOWS_USERNull();
                    }
                }
                catch (Exception ex)
                {
                    StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.UpdateEpmUserData");
                    _context.Logger.Write(ELoggingLevel.Error,
                                             "PSI: Could not read ResourceAuthorisations for Resource '{1}':\r\n{0}",
                                             ex.Message, customDevRow.PersonnelNumber);
                }
            }
        }

        /// <summary>
        /// Collects the security groups for the source person: the identity user is found by
        /// personnel number, each of that user's roles is joined to an EPM profile by RoleID equal
        /// to EPMProfileID, and the profile's SecurityGroupName to a server group by exact name.
        /// Roles or profiles without a match add nothing. Each pair holds the group UID for the
        /// membership row and its name for log messages.
        /// </summary>
        private List<KeyValuePair<Guid, string>> GetEpmGoupMembershipUidList(MisNORVOTOR.ResourcesRow customDevRow)
        {
            List<KeyValuePair<Guid, string>> epmGroups = new List<KeyValuePair<Guid, string>>();
            
            // get id2 user by PerNo
            Entities.ID2.UsersRow id2User = _id2DataSet.Users.Single(u => u.PersonnelNumber == customDevRow.PersonnelNumber);
            
            var epmSecurityGroupRows = from role in _id2DataSet.Roles
                                       join epmProfile in _refEpmProfilesDataTable on role.RoleID equals epmProfile.EPMProfileID
                                       join SecurityGroupsDataSet.SecurityGroupsRow securityGroup in _securityGroupsDataSet.SecurityGroups on epmProfile.SecurityGroupName equals securityGroup.WSEC_GRP_NAME
                                       where role.UserID == id2User.UserID
                                       select securityGroup;

            foreach (var securityGroup in epmSecurityGroupRows)
            {
                epmGroups.Add(new KeyValuePair<Guid, string>(securityGroup.WSEC_GRP_UID, securityGroup.WSEC_GRP_NAME));
            }
            return epmGroups;
        }

        /// <summary>
        /// Marks every loaded membership for deletion; rows added afterwards are in Added state, so
        /// the server receives removals and additions in one call.
        /// </summary>
        private void ClearAllGroupMemberships(ref ResourceAuthorizationDataSet resourceAuthorizationDataSet)
        {
            for (int j = resourceAuthorizationDataSet.GroupMemberships.Count - 1; j >= 0; j--)
            {
                resourceAuthorizationDataSet.GroupMemberships[j].Delete();
            }
        }

        /// <summary>
        /// Reads the resource by UID and returns its Windows-user flag when exactly one row comes
        /// back, otherwise false.
        /// </summary>
        private bool GetUserType(ResourceDataSet updateResourceDataSet, Guid epmResourceUID)
        {
            var updateResourceDataSet1 = ReadResource(epmResourceUID);
            if (updateResourceDataSet1.Resources.Count == 1)
            {
                bool isWindowsUSer = updateResourceDataSet1.Resources[0].RES_IS_WINDOWS_USER;
                int i = updateResourceDataSet1.Resources[0].RES_TYPE;
                return isWindowsUSer;
            }
            return false;
        }
        #endregion

        #endregion
        /// <summary>
        /// Builds a PSI XML filter on the CustomFields table that returns only UID, numeric id,
        /// name, type and lookup table UID for rows whose MD_PROP_NAME equals customFieldName; the
        /// new CustomFieldDataSet only supplies table and column names.
        /// </summary>
        private string CreateCustomFieldsXmlFilter(string customFieldName)
        {
            var customFieldDataSet = new CustomFieldDataSet();

            var filter = new Filter
                             {
                                 FilterTableName = customFieldDataSet.CustomFields.TableName
                             };

            filter.Fields.Add(new Filter.Field(customFieldDataSet.CustomFields.TableName, customFieldDataSet.CustomFields.MD_PROP_UIDColumn.ColumnName, Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Filter.Field(customFieldDataSet.CustomFields.TableName, customFieldDataSet.CustomFields.MD_PROP_IDColumn.ColumnName, Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Filter.Field(customFieldDataSet.CustomFields.TableName, customFieldDataSet.CustomFields.MD_PROP_NAMEColumn.ColumnName, Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Filter.Field(customFieldDataSet.CustomFields.TableName, customFieldDataSet.CustomFields.MD_PROP_TYPE_ENUMColumn.ColumnName, Filter.SortOrderTypeEnum.None));
            filter.Fields.Add(new Filter.Field(customFieldDataSet.CustomFields.TableName, customFieldDataSet.CustomFields.MD_LOOKUP_TABLE_UIDColumn.ColumnName, Filter.SortOrderTypeEnum.None));
            
            filter.Criteria = new Filter.FieldOperator(Filter.FieldOperationType.Equal, "MD_PROP_NAME", customFieldName);
            return filter.GetXml();
        }

        /// <summary>
        /// Returns the definition row only when the name matches exactly one custom field; zero or
        /// several matches give null.
        /// </summary>
        private CustomFieldDataSet.CustomFieldsRow GetCustomFieldPropertyUid(string customFieldName)
        {
            var filterXml = CreateCustomFieldsXmlFilter(customFieldName);
            var customFieldsDataSet = ReadCustomFields(filterXml, false);
            if (customFieldsDataSet.CustomFields.Count == 1)
            {
                return customFieldsDataSet.CustomFields[0];
            }
            else
            {
                
                return null;
            }
        }

        /// <summary>
        /// Resolves a field name to its definition, first in CustomFieldValueTypes ignoring case,
        /// then from the server, caching what it finds. A name not found on the server is logged as
        /// a warning and returns null without being cached, so each later use of that name queries
        /// the server again.
        /// </summary>
        private CustomFieldValueType GetCustomFieldValueTypeFromCache(string md_prop_name)
        {
            CustomFieldValueType result = null;
            var cachedCustomFieldValueType =
                CustomFieldValueTypes.Where(cf => string.Compare(cf.MD_PROP_NAME, md_prop_name, true) == 0).DefaultIfEmpty(
                    null).FirstOrDefault();

            if(cachedCustomFieldValueType==null)
            {
                var customFieldsRow = GetCustomFieldPropertyUid(md_prop_name);

                if (customFieldsRow != null)
                {
                    // MD_LOOKUP_TABLE_UID is null for fields without a lookup table; reading the
                    // typed column while null would throw, so the check comes first and null is
                    // passed instead.
                    if (customFieldsRow.IsMD_LOOKUP_TABLE_UIDNull())
                        result = new CustomFieldValueType(customFieldsRow.MD_PROP_UID, customFieldsRow.MD_PROP_ID,
                                                        customFieldsRow.MD_PROP_NAME,
                                                        customFieldsRow.MD_PROP_TYPE_ENUM, null);
                    else
                        result = new CustomFieldValueType(customFieldsRow.MD_PROP_UID, customFieldsRow.MD_PROP_ID,
                                                        customFieldsRow.MD_PROP_NAME,
                                                        customFieldsRow.MD_PROP_TYPE_ENUM,
                                                        customFieldsRow.MD_LOOKUP_TABLE_UID);

                    CustomFieldValueTypes.Add(result);
                }
                else
                {
                    _context.Logger.Write(ELoggingLevel.Warning, "PSI: Custom Field does not exist: '{0}'",
                        md_prop_name);
                }
            }
            else
            {
                result = cachedCustomFieldValueType;
            }

            return result;
        }

        /// <summary>
        /// Maps a numeric type id to its EPM name. Example: an id with no row in the reference
        /// table is logged and gives "Default"; an exception gives null, so the resource type field
        /// is then removed rather than set.
        /// </summary>
        private string GetResourceType(decimal resouceType)
        {
            try
            {
                var resourceType = _resourceTypesDataTable.Where(t => t.ResourceType_ID == resouceType).
                                       Select(t => t.EPM_Name).
                                       DefaultIfEmpty(null).FirstOrDefault();

                if (resourceType == null)
                {
                    _context.Logger.Write(ELoggingLevel.Information, "Unknown Resrouce Type {0} set to 'Default'.", resouceType);
                    return "Default";
                }
                return resourceType; 
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.GetResourceType");
                _context.Logger.Write(ELoggingLevel.Error, "Could not set Resrouce Type {0}.", resouceType);
                return null;
            }
        }

        /// <summary>
        /// Logs a SOAP failure from the PSI without rethrowing. The text after "LastError=" up to "
        /// Instructions" is taken as the error kind; for example a message "... LastError=ABC
        /// Instructions: ..." logs ABC. Without the marker a generic warning is logged.
        /// </summary>
        private void HandlePSIExceptions(SoapException ex)
        {
            StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.HandlePSIExceptions:SoapException");            
            Tracing.NewTraceInputs(ex);
            
            string lastError = "LastError=";
            int indexLastErr = ex.Message.IndexOf(lastError);
            if (indexLastErr >= 0)
            {
                // When " Instructions" is missing, the rest of the message after the marker is
                // kept in full.
                lastError = ex.Message.Substring(indexLastErr + lastError.Length);
                var indexSearch = lastError.IndexOf(" Instructions");
                if (indexSearch >= 0)
                    lastError= lastError.Substring(0, indexSearch);
                _context.Logger.Write(ELoggingLevel.Warning, "Update Project Server Failed due to inconsistent data processing: Exception type: '{0}'", lastError);
            }
            else
            {
                _context.Logger.Write(ELoggingLevel.Warning, "Update Project Server Failed due to inconsistent data processing, Unknown Exception");
            }
        }

        /// <summary>
        /// Logs a transport failure without rethrowing: with an inner exception both messages are
        /// logged, otherwise the resource agent's URL and the message are logged, whichever agent
        /// actually failed.
        /// </summary>
        private void HandlePSIExceptions(WebException ex)
        {
            StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.HandlePSIExceptions:WebException");            
            Tracing.NewTraceInputs(ex);
            if(ex.InnerException != null)
            {
                string uri = _webServiceResourceServiceAgent.GetURI();
                string innerException = ex.InnerException.Message;
                _context.Logger.Write(ELoggingLevel.Warning, "Update Project Server Failed due to Client/Server communication error(s): '{0}'\r\nInnerException:'{1}'", ex.Message, innerException);
            }
            else
            {
                string url = _webServiceResourceServiceAgent.GetURI();
                _context.Logger.Write(ELoggingLevel.Warning, "Update Project Server Failed due to Client/Server communication error(s): URL: '{0}' \r\n '{1}'",url, ex.Message);   
            }
        }

        /// <summary>
        /// Loads, once per instance, the reference data the other methods read later: identity
        /// users and roles, calendar mapping, resource types, profile mappings, EPM profiles,
        /// server security groups and all lookup tables. Nothing here catches exceptions, so a
        /// failing load ends the constructor with that exception. The lookup dataset is also traced
        /// in full.
        /// </summary>
        private void InitializeData()
        {
            //Load on the fly
            _id2DataSet = ResourcesFacade.LoadID2Data(_context.InstanceUrl, _context.EpmConfigPath);
            
            _availabilitySchemasDataTable = ResourcesFacade.GetRefAvailabilitySchemasDataTable(_context.InstanceUrl, _context.EpmConfigPath);

            _resourceTypesDataTable = ResourcesFacade.GetRefResourceTypesDataTable(_context.InstanceUrl, _context.EpmConfigPath);
            _mapID2ProfilesToEPMProfilesDataTable = ResourcesFacade.GetMAPID2ProfilesToEPMProfilesDataTable(_context.InstanceUrl, _context.EpmConfigPath);
            _refEpmProfilesDataTable = ResourcesFacade.GetRefEPMProfiles(_context.InstanceUrl, _context.EpmConfigPath);

            _securityGroupsDataSet = ReadGroupList();
            
            //CustomFields
            LookupTableMultiLangDataSet = _webServiceLookupTableServiceAgent.ReadLookupTablesMultiLang(String.Empty, false);
            EpmTracing.TraceMessage("Norvotor.Epm.Business.Resources.Resource.InitializeData:LookupTableMultiLangDataSet");
            EpmTracing.TraceDataSet(LookupTableMultiLangDataSet);


        }

        /// <summary>
        /// Sets the base calendar from the first availability schema whose source calendar id
        /// equals CalendarID_Calc. With no match First throws, the error is logged and the row's
        /// calendar is left unchanged, so creation and update carry on.
        /// </summary>
        private void SetBaseCalendarUniqueId(ref ResourceDataSet.ResourcesRow newRow, MisNORVOTOR.ResourcesRow customDevRow)
        {
            try
            {
                var baseCalendarUniqueId = _availabilitySchemasDataTable.Where(c => c.MISKBCBaseCalendarID == customDevRow.CalendarID_Calc).Select(c => c.EPMCalendarGUID).First();
                newRow.BaseCalendarUniqueId = baseCalendarUniqueId;
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Resources.Resource.SetBaseCalendarUniqueId");
                _context.Logger.Write(ELoggingLevel.Error, "Existing Resource '{0}' has no Calendar on Project server.", customDevRow.PersonnelNumber);
            }
        }
    }
}
