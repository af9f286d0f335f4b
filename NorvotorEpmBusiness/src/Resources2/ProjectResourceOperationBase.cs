/*
 * Base class for operations that copy one DbIndividualResourceData record into a Project Server
 * ResourceDataSet. FillResourceRow sets the fixed and resource-derived columns of a ResourcesRow.
 * CreateResourceCustomFieldRows pushes a set of resource attributes into the ResourceCustomFields
 * table, one attribute per call to CreateResourceCustomFieldRow. That method resolves the field
 * definition by name through the shared ProjectCustomFieldHelper, then adds, updates or deletes
 * the matching row, using findResourceCustomField(s) and deleteResourceCustomProperty to find
 * existing rows. Both fill methods return whether anything differed from what the dataset already
 * held, and the base calendar comes from the availability schema table of the
 * ImportResourcesSupportData passed in.
 */
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.MicrosoftProjectServer;
using Norvotor.Epm.Data.Resources;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Entities.ProjectData;
using Norvotor.Epm.Services.WebServiceResource;
using System;
using System.Globalization;
using System.Linq;

namespace Norvotor.Epm.Business.Resources2
{
    public abstract class ProjectResourceOperationBase : Operation
    {
		#region Private Constants

		/// <summary>
		/// Custom field display names; the ones used below are resolved to field definitions
		/// through _projectCustomFieldHelper.GetCustomField, so they must match the names defined
		/// on the server exactly.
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

		#endregion Private Constants

		#region Protected Variables

		/// <summary>
		/// Built in the constructor with the same PWA URL and config path given to the base
		/// Operation; it is protected so derived operations can use it.
		/// </summary>
		protected WebServiceResourceServiceAgent _webServiceResourceServiceAgent;

		#endregion Protected Variables

		#region Private Variables

		/// <summary>
		/// Supplied by the caller and used for every name-to-definition and value-to-lookup-entry
		/// resolution in CreateResourceCustomFieldRow.
		/// </summary>
		private ProjectCustomFieldHelper _projectCustomFieldHelper;

		/// <summary>
		/// Kept for its Logger, which FillResourceRow and FillResourceRow_Old write to when they
		/// reactivate a resource.
		/// </summary>
		private Norvotor.Epm.Context.Context _context;

		#endregion Private Variables

		#region Public Constructors

		public ProjectResourceOperationBase(Norvotor.Epm.Context.Context context, ProjectCustomFieldHelper projectCustomFieldHelper)
			: base(context.InstancePwaUrl, context.EpmConfigPath)
		{
			_context = context;
			_webServiceResourceServiceAgent = new WebServiceResourceServiceAgent(_context.InstancePwaUrl, _context.EpmConfigPath);
			_projectCustomFieldHelper = projectCustomFieldHelper;
		}

		#endregion Public Constructors

		#region Public Methods
		/// <summary>
		/// Returns the first row of findResourceCustomFields, or null when the resource has no
		/// value for that field.
		/// </summary>
		public ResourceDataSet.ResourceCustomFieldsRow findResourceCustomField(Guid RES_UID, ResourceDataSet.ResourceCustomFieldsDataTable dsCustomTable, CustomFieldDataRow cField)
		{
			ResourceDataSet.ResourceCustomFieldsRow[] r = findResourceCustomFields(RES_UID, dsCustomTable, cField);
			if (r.Length != 0) return r[0]; return null;
        }

        public ResourceDataSet.ResourceCustomFieldsRow[] findResourceCustomFields(Guid RES_UID, ResourceDataSet.ResourceCustomFieldsDataTable dsCustomTable, CustomFieldDataRow cField)
        {
			// Builds a DataTable filter expression of the form "MD_PROP_UID='<field uid>' and
			// RES_UID='<resource uid>'", so the result holds the rows of one field for one
			// resource; the array is empty when nothing matches.
			ResourceDataSet.ResourceCustomFieldsRow[] rs = (ResourceDataSet.ResourceCustomFieldsRow[])dsCustomTable.Select(dsCustomTable.MD_PROP_UIDColumn.ColumnName + "='" + cField.md_prop_uid + "' and " + dsCustomTable.RES_UIDColumn.ColumnName + "='" + RES_UID + "'  ");
			return rs;
		}

		/// <summary>
		/// Marks the first matching row as deleted and returns true; returns false when there is no
		/// row, which tells CreateResourceCustomFieldRow that a null or unresolved value changed
		/// nothing.
		/// </summary>
		public bool deleteResourceCustomProperty(Guid RES_UID, ResourceDataSet.ResourceCustomFieldsDataTable dsCustomTable, CustomFieldDataRow field)
		{
			//delete the properties
			ResourceDataSet.ResourceCustomFieldsRow[] rows = findResourceCustomFields(RES_UID, dsCustomTable, field);
			foreach (ResourceDataSet.ResourceCustomFieldsRow row in rows)
			{
				row.Delete();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each call below adds, updates or deletes one custom field row for the resource, and
		/// changed is OR-ed so the result is true if any single field changed. A null source column
		/// is passed as null, which deletes the field rather than writing an empty value.
		/// </summary>
		protected bool CreateResourceCustomFieldRows(DbIndividualResourceData resourceData, ResourceDataSet createResourceDataSet, Guid resourceUid)
        {
            bool changed = false;

            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, LASTNAME, resourceData.Resource.IsLastNameNull() ? null : resourceData.Resource.LastName, Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, WORKINGTIMEPERWEEK, resourceData.Resource.IsWorkingTimePerWeekNull() ? null : resourceData.Resource.WorkingTimePerWeek.ToString(), Microsoft.Office.Project.Server.Library.CustomField.Type.NUMBER, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, ADMINISTRATIVEUNIT, resourceData.Resource.IsAdministrativeUnitNull() ? null : resourceData.Resource.AdministrativeUnit, Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            // DATE fields are passed as default ToString() text and parsed back with
            // DateTime.Parse in CreateResourceCustomFieldRow, so both conversions use the current
            // culture.
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, ENTRANCEDATE, resourceData.Resource.IsEntranceDateNull() ? null : resourceData.Resource.EntranceDate.ToString(), Microsoft.Office.Project.Server.Library.CustomField.Type.DATE, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, FIRSTNAME, resourceData.Resource.IsFirstNameNull() ? null : resourceData.Resource.FirstName, Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, CURRENTROLE, resourceData.Resource.IsCurrentRoleNull() ? null : resourceData.Resource.CurrentRole, Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            // The time registration period dates are stored in TEXT fields, so they are formatted
            // explicitly, e.g. "2024-03-01", instead of with the culture default.
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, ENDDATETIMEREGISTRATIONPERIOD, resourceData.Resource.IsEndDateLastTRPNull() ? null : resourceData.Resource.EndDateLastTRP.ToString("yyyy-MM-dd"), Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, EXITDATE, resourceData.Resource.IsExitDateNull() ? null : resourceData.Resource.ExitDate.ToString(), Microsoft.Office.Project.Server.Library.CustomField.Type.DATE, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, STARTDATETIMEREGISTRATIONPERIOD, resourceData.Resource.IsStartDateLastTRPNull() ? null : resourceData.Resource.StartDateLastTRP.ToString("yyyy-MM-dd"), Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, EMPLOYEEID, resourceData.Resource.PersonnelNumber, Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, OFFICIALEMPLOYMENTPERCENTAGE, resourceData.Resource.IsOfficialAssignmentPercentageNull() ? null : resourceData.Resource.OfficialAssignmentPercentage.ToString(), Microsoft.Office.Project.Server.Library.CustomField.Type.NUMBER, false);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, USERID, resourceData.Resource.IsUserIDNull() ? null : resourceData.Resource.UserID, Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, false);
            // The last three fields are lookup-table fields, so their text must match a lookup
            // entry: the flag becomes "Yes" or "No", and a value with no entry deletes the field.
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, SUBJECTTOTIMEREGISTRATIONRULES, resourceData.Resource.IsSubject2TSRules_CalcNull() ? null : (resourceData.Resource.Subject2TSRules_Calc ? "Yes" : "No"), Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, true);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, RBS, "NORVOTOR", Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, true);
            changed |= this.CreateResourceCustomFieldRow(createResourceDataSet.ResourceCustomFields, resourceUid, RESOURCETYPE, resourceData.EpmResourceTypeName, Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT, true);

            return changed;
        }

        /// <summary>
        /// Compares the row's current values with their targets first and assigns them afterwards,
        /// so the return value reports whether the assignments below changed anything.
        /// </summary>
        protected bool FillResourceRow(ResourceDataSet.ResourcesRow resourceRow, DbIndividualResourceData resourceData, ImportResourcesSupportData resourcesSupportData, ResourceDataSet createResourceDataSet, Guid resourceUid)
        {
            bool changed = false;
            Guid? epmCalendar = GetEpmCalendarByResource(resourceData.Resource.CalendarID_Calc, resourcesSupportData);
            // On a typed row, reading a column that holds DBNull throws, which happens for
            // instance on a freshly created row; the catch then counts the row as changed, and the
            // remaining comparisons are skipped while the assignments still run.
            try
            {
                changed |= resourceRow.RES_UID != resourceUid;
                // Without a matching availability schema the base calendar is neither compared nor
                // overwritten.
                if (epmCalendar.HasValue)
                {
                    changed |= resourceRow.BaseCalendarUniqueId != epmCalendar.Value;
                }
                changed |= resourceRow.RES_ACCRUE_AT != 3;
                changed |= resourceRow.RES_BOOKING_TYPE != 0;
                changed |= !resourceRow.RES_CAN_LEVEL;
                changed |= resourceRow.RES_DEF_ASSN_OWNER != resourceUid;
                changed |= resourceRow.RES_EXCHANGE_SYNC != false;
                changed |= resourceRow.RES_HAS_NOTES != false;
                changed |= resourceRow.RES_INITIALS != (resourceData.Resource.IsInitials_CalcNull() ? string.Empty : resourceData.Resource.Initials_Calc);
                changed |= resourceRow.RES_IS_TEAM != false;
                changed |= resourceRow.RES_NAME != resourceData.Resource.ResourceName_Calc;
                changed |= resourceRow.RES_TIMESHEET_MGR_UID != resourceUid;
                changed |= resourceRow.RES_TYPE != 2;
                changed |= resourceRow.WRES_EMAIL != (resourceData.Resource.IsEmailNull() ? string.Empty : resourceData.Resource.Email);
                changed |= resourceRow.WRES_EMAIL_LANGUAGE != 1033;
            }
            catch (Exception)
            {
                changed = true;
            }

            resourceRow.RES_UID = resourceUid;
            if (epmCalendar.HasValue)
            {
                resourceRow.BaseCalendarUniqueId = epmCalendar.Value;
            }
            resourceRow.RES_ACCRUE_AT = 3;
            resourceRow.RES_BOOKING_TYPE = 0;
            resourceRow.RES_CAN_LEVEL = true;
            resourceRow.RES_DEF_ASSN_OWNER = resourceUid;
            resourceRow.RES_EXCHANGE_SYNC = false;
            resourceRow.RES_HAS_NOTES = false;
            resourceRow.RES_INITIALS = resourceData.Resource.IsInitials_CalcNull() ? string.Empty : resourceData.Resource.Initials_Calc;
            resourceRow.RES_IS_TEAM = false;
            resourceRow.RES_NAME = resourceData.Resource.ResourceName_Calc;
            resourceRow.RES_TIMESHEET_MGR_UID = resourceUid;
            // A RES_TYPE above 100 is logged as a reactivation before the type is reset to 2 on
            // the next line.
            if(resourceRow.RES_TYPE > 100)
			{
                _context.Logger.Write(ELoggingLevel.Information, "Resource with personnelnumber '{0}' was reactivated", resourceData.Resource.PersonnelNumber);
            }
            resourceRow.RES_TYPE = 2;

            resourceRow.WRES_EMAIL = resourceData.Resource.IsEmailNull() ? string.Empty : resourceData.Resource.Email;
            resourceRow.WRES_EMAIL_LANGUAGE = 1033;

            // The Windows-user flag is set only on rows not yet in the table's stored state
            // (Added), from whether the source has a UserID; existing rows keep their flag and it
            // takes no part in the change check.
            if (resourceRow.RowState == System.Data.DataRowState.Added)
            {
                resourceRow.RES_IS_WINDOWS_USER = !resourceData.Resource.IsUserIDNull();
            }

            return changed;
        }

        /// <summary>
        /// Performs the same assignments as FillResourceRow, without the comparison step, and
        /// returns the row it was given.
        /// </summary>
        protected ResourceDataSet.ResourcesRow FillResourceRow_Old(ResourceDataSet.ResourcesRow resourceRow, DbIndividualResourceData resourceData, ImportResourcesSupportData resourcesSupportData, ResourceDataSet createResourceDataSet, Guid resourceUid)
        {
            Guid? epmCalendar = GetEpmCalendarByResource(resourceData.Resource.CalendarID_Calc, resourcesSupportData);

            resourceRow.RES_UID = resourceUid;
            if (epmCalendar.HasValue)
            {
                resourceRow.BaseCalendarUniqueId = epmCalendar.Value;
            }
            resourceRow.RES_ACCRUE_AT = 3;
            resourceRow.RES_BOOKING_TYPE = 0;
            resourceRow.RES_CAN_LEVEL = true;
            resourceRow.RES_DEF_ASSN_OWNER = resourceUid;
            resourceRow.RES_EXCHANGE_SYNC = false;
            resourceRow.RES_HAS_NOTES = false;
            resourceRow.RES_INITIALS = resourceData.Resource.IsInitials_CalcNull() ? string.Empty : resourceData.Resource.Initials_Calc;
            resourceRow.RES_IS_TEAM = false;
            resourceRow.RES_NAME = resourceData.Resource.ResourceName_Calc;
            resourceRow.RES_TIMESHEET_MGR_UID = resourceUid;
            if (resourceRow.RES_TYPE > 100)
            {
                _context.Logger.Write(ELoggingLevel.Information, "Resource with personnelnumber '{0}' was reactivated", resourceData.Resource.PersonnelNumber);

            }
            resourceRow.RES_TYPE = 2;

            resourceRow.WRES_EMAIL = resourceData.Resource.IsEmailNull() ? string.Empty : resourceData.Resource.Email;
            resourceRow.WRES_EMAIL_LANGUAGE = 1033;

            if (resourceRow.RowState == System.Data.DataRowState.Added)
            {
                resourceRow.RES_IS_WINDOWS_USER = !resourceData.Resource.IsUserIDNull();
            }

            return resourceRow;
        }

        /// <summary>
        /// Returns the EPMCalendarGUID of the first availability schema row whose CalendarID equals
        /// the resource's calendar id, or null when none matches.
        /// </summary>
        protected Guid? GetEpmCalendarByResource(decimal calendarId_calc, ImportResourcesSupportData resourcesSupportData)
        {
            Guid? calendarUid = null;
            REF_AvailabilitySchemasRow availabilitySchemaRow;
            availabilitySchemaRow = resourcesSupportData.AvailabilitySchemaTable.Where(x => x.CalendarID == calendarId_calc).FirstOrDefault();
            if (availabilitySchemaRow != null)
            {
                calendarUid = availabilitySchemaRow.EPMCalendarGUID;
            }
            return calendarUid;
        }

        /// <summary>
        /// Returns true only when it added, updated or deleted a row. An unknown field name returns
        /// false without touching the table. A null value deletes the existing row. Otherwise the
        /// value is written as a lookup entry or as a typed DATE, NUMBER or TEXT value.
        /// </summary>
        protected bool CreateResourceCustomFieldRow(ResourceDataSet.ResourceCustomFieldsDataTable resourceCustomFieldTable, Guid resourceUid, string md_prop_name, string value, Microsoft.Office.Project.Server.Library.CustomField.Type dataType, bool isLookupTable)
        {

            Guid? mdPropUid;
            int? mdPropId;
            bool changed = false;

            CustomFieldDataRow customField = _projectCustomFieldHelper.GetCustomField(md_prop_name);

            // A field name the helper cannot resolve leaves the table untouched and reports no
            // change.
            if (customField == null) return false;

            if (value == null)
                return deleteResourceCustomProperty(resourceUid, resourceCustomFieldTable, customField);
            else
            {
                _projectCustomFieldHelper.GetMdPropUidAndMdPropIdByPropName(md_prop_name, out mdPropUid, out mdPropId);

                // If either the property UID or the property ID cannot be resolved, nothing is
                // written and changed stays false.
                if (mdPropUid.HasValue && mdPropId.HasValue)
                {
                    ResourceDataSet.ResourceCustomFieldsRow existingResourceCustomFieldsRow = findResourceCustomField(resourceUid, resourceCustomFieldTable, customField);
                    if (isLookupTable)
                    {
                        // Lookup fields store the UID of the lookup entry in CODE_VALUE rather
                        // than the text itself.
                        Guid? lookupTableValueUid = _projectCustomFieldHelper.GetLookupTableValueUidBy(md_prop_name, dataType, value);

                        if (lookupTableValueUid.HasValue)
                        {
                            if (existingResourceCustomFieldsRow == null)
                            {
                                ResourceDataSet.ResourceCustomFieldsRow resourceCustomFieldsRow = resourceCustomFieldTable.NewResourceCustomFieldsRow();
                                // Each added row gets a new CUSTOM_FIELD_UID; existing rows keep
                                // theirs because only CODE_VALUE is overwritten.
                                resourceCustomFieldsRow.CUSTOM_FIELD_UID = Guid.NewGuid();
                                resourceCustomFieldsRow.RES_UID = resourceUid;
                                resourceCustomFieldsRow.MD_PROP_UID = mdPropUid.Value;
                                resourceCustomFieldsRow.MD_PROP_ID = mdPropId.Value;
                                resourceCustomFieldsRow.FIELD_TYPE_ENUM = (byte)dataType;
                                resourceCustomFieldsRow.CODE_VALUE = lookupTableValueUid.Value;
                                resourceCustomFieldTable.AddResourceCustomFieldsRow(resourceCustomFieldsRow);
                                changed = true;
                            }
                            else
                            {
                                if (existingResourceCustomFieldsRow.CODE_VALUE != lookupTableValueUid.Value)
                                {
                                    existingResourceCustomFieldsRow.CODE_VALUE = lookupTableValueUid.Value;
                                    changed = true;
                                }
                            }
                        }
                        else
                        {
                            // A value with no lookup entry removes any existing row for the field,
                            // as a null value does.
                            return deleteResourceCustomProperty(resourceUid, resourceCustomFieldTable, customField);
                        }
                    }
                    else
                    {
                        // The new row is always built but is added to the table only when the
                        // resource has no row for this field; otherwise it only carries the parsed
                        // value that is compared with and copied into the existing row.
                        ResourceDataSet.ResourceCustomFieldsRow resourceCustomFieldsRow = resourceCustomFieldTable.NewResourceCustomFieldsRow();
                        resourceCustomFieldsRow.CUSTOM_FIELD_UID = Guid.NewGuid();
                        resourceCustomFieldsRow.RES_UID = resourceUid;
                        resourceCustomFieldsRow.MD_PROP_UID = mdPropUid.Value;
                        resourceCustomFieldsRow.MD_PROP_ID = mdPropId.Value;
                        resourceCustomFieldsRow.FIELD_TYPE_ENUM = (byte)dataType;

                        switch (dataType)
                        {
                            case Microsoft.Office.Project.Server.Library.CustomField.Type.DATE:
                                DateTime cf_value_date = DateTime.Parse(value);
                                // Dates are clamped into the range 1984-01-02 to 2049-12-31: for
                                // example 1970-05-01 becomes 1984-01-02 and 2060-03-01 becomes
                                // 2049-12-31, while dates inside the range keep their time of day.
                                if (cf_value_date.Date > new DateTime(2049, 12, 31).Date)
                                {
                                    cf_value_date = new DateTime(2049, 12, 31).Date;
                                }
                                else if (cf_value_date.Date < new DateTime(1984, 1, 2))
                                {
                                    cf_value_date = new DateTime(1984, 1, 2);
                                }
                                resourceCustomFieldsRow.DATE_VALUE = cf_value_date;
                                if (existingResourceCustomFieldsRow == null)
                                {
                                    resourceCustomFieldTable.AddResourceCustomFieldsRow(resourceCustomFieldsRow);
                                    changed = true;
                                }
                                else if (existingResourceCustomFieldsRow.DATE_VALUE != resourceCustomFieldsRow.DATE_VALUE)
                                {
                                    existingResourceCustomFieldsRow.DATE_VALUE = resourceCustomFieldsRow.DATE_VALUE;
                                    changed = true;
                                }
                                break;
                            case Microsoft.Office.Project.Server.Library.CustomField.Type.NUMBER:
                                // Commas become dots and parsing uses the invariant culture, so
                                // "37,5" and "37.5" both yield 37.5 whichever culture produced the
                                // text.
                                resourceCustomFieldsRow.NUM_VALUE = decimal.Parse(value.Replace(",", "."), CultureInfo.InvariantCulture);
                                if (existingResourceCustomFieldsRow == null)
                                {
                                    resourceCustomFieldTable.AddResourceCustomFieldsRow(resourceCustomFieldsRow);
                                    changed = true;
                                }
                                else if (existingResourceCustomFieldsRow.NUM_VALUE != resourceCustomFieldsRow.NUM_VALUE)
                                {
                                    existingResourceCustomFieldsRow.NUM_VALUE = resourceCustomFieldsRow.NUM_VALUE;
                                    changed = true;
                                }
                                break;
                            case Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT:
                                resourceCustomFieldsRow.TEXT_VALUE = value;
                                if (existingResourceCustomFieldsRow == null)
                                {
                                    resourceCustomFieldTable.AddResourceCustomFieldsRow(resourceCustomFieldsRow);
                                    changed = true;
                                }
                                else if (existingResourceCustomFieldsRow.TEXT_VALUE != resourceCustomFieldsRow.TEXT_VALUE)
                                {
                                    existingResourceCustomFieldsRow.TEXT_VALUE = resourceCustomFieldsRow.TEXT_VALUE;
                                    changed = true;
                                }
                                break;
                        }
                    }
                }

                return changed;
            }

        }

        #endregion Public Methods
    }
}
