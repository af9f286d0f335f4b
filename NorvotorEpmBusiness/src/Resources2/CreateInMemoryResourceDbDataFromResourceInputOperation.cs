/*
 * Turns one imported resource and its periods into in-memory ResourcesRow and
 * RegistrationPeriodsRow data, and records whether that data differs from what the support data
 * already holds. Execute stores the input, the support data and the record type in fields. It then
 * looks up the resource type, falling back to "Default", and finds or builds the db record. Next
 * it sets Id2UserId and checks it against the ProjectServerSecurity account. Last, it fills the
 * resource row and replaces the periods if they differ. The private helpers read those fields, so
 * they only work after Execute has assigned them. HasChanges starts false and is only ever set to
 * true, by the new-record branch, the Id2 user check, the row comparison or the period comparison.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
// using Norvotor.Epm.Business.BusinessEntities; (namespace not in this build; nothing of it used here)
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Business.Project.Logging;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data;
using static Norvotor.Epm.Data.ImportResources.NewDataSet;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceResource;
using Nirvana.Core.Business;
using ResourceDataSet = Norvotor.Epm.Services.WebServiceResource.ResourceDataSet;

namespace Norvotor.Epm.Business.Resources2
{
    public class CreateInMemoryResourceDbDataFromResourceInputOperation : Operation
    {
        /// <summary>
        /// Execute reassigns these three fields (not _context) on every call and the helpers read
        /// them, so a second Execute on the same instance replaces the first one's state.
        /// </summary>
        private InputIndividualResourceData _inputResourceData;
        private ImportResourcesSupportData _resourceSupportData;
        private Context.Context _context;
        private RecordType _recordType;
        
        /// <summary>
        /// The context supplies the base Operation's instance URL and config path and is kept for
        /// its Logger.
        /// </summary>
        public CreateInMemoryResourceDbDataFromResourceInputOperation(Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        /// <summary>
        /// recordType Update reuses the existing row and periods for the employeeid, and any other
        /// value builds a new row. id2User may be null, which leaves Id2UserId null. epmResourceId
        /// is written to EPM_ResourceUID.
        /// </summary>
        public DbIndividualResourceData Execute(InputIndividualResourceData inputResourceData, ImportResourcesSupportData resourceSupportData, UsersRow id2User, Guid epmResourceId, RecordType recordType)
        {
            _inputResourceData = inputResourceData;
            _resourceSupportData = resourceSupportData;
            _recordType = recordType;

            // Is het resource type wel bekend in EPM?
            REF_ResourceTypesRow resourceType = GetResourceType(inputResourceData, resourceSupportData);
            // Maak een data object aan en vul de resource met de gegevens uit de input
            DbIndividualResourceData dbResourceData = CreateDbResourceDataRecord(inputResourceData.Resource.employeeid, resourceSupportData);

            // Only the type's EPM_Name is carried on the result; the row itself gets the type's
            // ResourceType_ID in FillResourceRecord.
            dbResourceData.EpmResourceTypeName = resourceType.EPM_Name;
            dbResourceData.Id2UserId = GetId2UserId(id2User);
            
            // The new Id2 id is compared against the account held in ProjectServerSecurityTable
            // for this personnel number, not against any column of the ResourcesRow.
            if (Id2UserHasChanged(inputResourceData.Resource.employeeid, dbResourceData.Id2UserId))
            {
                dbResourceData.HasChanges = true;
                dbResourceData.Id2UserHasChanged = true;
            }

            // FillResourceRecord must run after CreateDbResourceDataRecord because it writes into
            // dbResourceData.Resource, and FillPeriodRecords compares the input against the
            // Periods loaded there.
            FillResourceRecord(resourceSupportData, epmResourceId, resourceType, dbResourceData);
            FillPeriodRecords(inputResourceData, dbResourceData);
            return dbResourceData;
        }

        private DbIndividualResourceData CreateDbResourceDataRecord(string personnelNumber, ImportResourcesSupportData resourceSupportData)
        {
            DbIndividualResourceData individualResourceData = new DbIndividualResourceData();

            Console.WriteLine($"CreateDbResourceDataRecord");

            if (_recordType == RecordType.Update)
            {
                _context.Logger.Write(ELoggingLevel.Verbose, $"CreateDbResourceDataRecord    RecordType.Update personnelNumber={personnelNumber}");
                // Rows already marked Deleted are skipped; if several rows share the personnel
                // number, the first one is used.
                individualResourceData.Resource = resourceSupportData.ExistingResourcesTable.Where(x => x.RowState != DataRowState.Deleted && x.PersonnelNumber == personnelNumber).FirstOrDefault();
                _context.Logger.Write(ELoggingLevel.Verbose, $"CreateDbResourceDataRecord s2 RecordType.Update personnelNumber={personnelNumber}");
                var registrationPeriodsDataRows = resourceSupportData.ExistingResourcePeriodsTable.Where(x => x.RowState != DataRowState.Deleted && x.PersonnelNumber == personnelNumber);
                // Ordering by SequenceNumber lets PeriodsAreDifferent compare existing and new
                // periods index by index.
                individualResourceData.Periods = registrationPeriodsDataRows.OrderBy(x => x.SequenceNumber).ToList(); ;
            }
            else
            {
                _context.Logger.Write(ELoggingLevel.Verbose, $"CreateDbResourceDataRecord else RecordType.Update personnelNumber={personnelNumber}");
                // The new row lives in its own fresh table. Adding it puts it in Added state,
                // which RecordHasChanges counts as a change and which makes FillResourceRecord set
                // Created rather than Modified. FillResourceRecord overwrites the "empty" values
                // and PSISyncMISKBC, while ManualEpmUser stays false.
                ResourcesDataTable resourcesDataTable = new ResourcesDataTable();
                individualResourceData.Resource = resourcesDataTable.NewResourcesRow();
                individualResourceData.Resource.PersonnelNumber = "empty";
                individualResourceData.Resource.ResourceName_Calc = "empty";
                individualResourceData.Resource.ManualEpmUser = false;
                individualResourceData.Resource.PSISyncMISKBC = false;
                resourcesDataTable.AddResourcesRow(individualResourceData.Resource);
                // Existing periods for the number are still loaded for a new record, so
                // FillPeriodRecords deletes them when they differ from the input.
                var registrationPeriodsDataRows = resourceSupportData.ExistingResourcePeriodsTable.Where(x => x.RowState != DataRowState.Deleted && x.PersonnelNumber == personnelNumber);
                individualResourceData.Periods = registrationPeriodsDataRows.OrderBy(x => x.SequenceNumber).ToList();
                individualResourceData.HasChanges = true;
            }

            return individualResourceData;
        }

        private void FillResourceRecord(ImportResourcesSupportData resourceSupportData, Guid epmResourceId, REF_ResourceTypesRow resourceType, DbIndividualResourceData dbResourceData)
        {
            dbResourceData.Resource.PersonnelNumber = _inputResourceData.Resource.employeeid;
            dbResourceData.Resource.EPM_ResourceUID = epmResourceId;
            // Null optional input strings become String.Empty rather than DBNull; email,
            // administrative unit and current role follow the same rule.
            dbResourceData.Resource.UserID = _inputResourceData.Resource.IsuseridNull() ? String.Empty : _inputResourceData.Resource.userid;
            
            dbResourceData.Resource.ResourceName_Calc = GetResourceName_Calc();
            dbResourceData.Resource.Initials_Calc = GetInitials_Calc();
            dbResourceData.Resource.LastName = _inputResourceData.Resource.lastname;
            dbResourceData.Resource.FirstName = _inputResourceData.Resource.firstname;
            dbResourceData.Resource.Email = _inputResourceData.Resource.IsemailNull() ? String.Empty : _inputResourceData.Resource.email;
            dbResourceData.Resource.AdministrativeUnit = _inputResourceData.Resource.IsadministrativeunitNull() ? String.Empty : _inputResourceData.Resource.administrativeunit;
            dbResourceData.Resource.CurrentRole = _inputResourceData.Resource.IscurrentroleNull() ? String.Empty : _inputResourceData.Resource.currentrole;
            // DateTime.Parse uses the current culture and throws when the text is missing or
            // unparsable. The parsed value then passes through
            // DateCalculator.RecalculateByMaxAndMinDate.
            dbResourceData.Resource.EntranceDate = DateCalculator.RecalculateByMaxAndMinDate(DateTime.Parse(_inputResourceData.Resource.entrancedate));
            dbResourceData.Resource.ExitDate = DateCalculator.RecalculateByMaxAndMinDate(DateTime.Parse(_inputResourceData.Resource.exitdate));

            dbResourceData.Resource.Type_Calc = resourceType.ResourceType_ID;
            
            // Both setters leave the column untouched when neither the input nor the type supplies
            // a value, so an updated row keeps its previous value.
            SetWorkingTimePerWeek(dbResourceData.Resource, _inputResourceData.Resource, resourceType);
            SetCalendarId_Calc(dbResourceData.Resource, _inputResourceData.Resource, resourceSupportData, resourceType);

            // With the invariant culture the dot is always the decimal separator, so "80.5" parses
            // as 80.5 on any machine. A null or non-numeric value throws.
            dbResourceData.Resource.OfficialAssignmentPercentage = decimal.Parse(_inputResourceData.Resource.officialemploymentpercentage, System.Globalization.CultureInfo.InvariantCulture);

            // Profile IDs are copied only when the type defines them; otherwise the row keeps what
            // it had.
            if (!resourceType.IsDefaultTSProfileIDNull())
            {
                dbResourceData.Resource.TSProfileID_Calc = resourceType.DefaultTSProfileID;
            }

            if (!resourceType.IsDefaultACProfileIDNull())
            {
                dbResourceData.Resource.ACProfileID_Calc = resourceType.DefaultACProfileID;
            }

            // These two setters and GetSubject2TsRules_Calc read the input periods directly, not
            // the rows built later in FillPeriodRecords.
            SetStartDateLastTrp(dbResourceData.Resource);
            SetEndDateLastTrp(dbResourceData.Resource);
            dbResourceData.Resource.Subject2TSRules_Calc = GetSubject2TsRules_Calc();

            // The resource is present in this input, so the flag is cleared on every fill.
            dbResourceData.Resource.NoLongerInterfaced = false;

            // Gewijzigd
            if (RecordHasChanges(dbResourceData.Resource))
            {
                // The change check runs before the timestamps and sync flags below are written, so
                // those writes never count as a change by themselves.
                dbResourceData.HasChanges = true;
            }

            // An existing row that took the assignments above is Modified and gets Modified. A new
            // row is Added and gets Created.
            if (dbResourceData.Resource.RowState == DataRowState.Modified)
            {
                dbResourceData.Resource.Modified = DateTime.Now;
            }
            else
            {
                dbResourceData.Resource.Created = DateTime.Now;
            }

            dbResourceData.Resource.PSISyncMISKBC = true;
            dbResourceData.Resource.PSISyncID2 = true;

        }

        /// <summary>
        /// Builds fresh period rows from the input and swaps them in only when they differ from the
        /// loaded ones. When nothing differs, the new rows are dropped and HasChanges is not
        /// touched here.
        /// </summary>
        private void FillPeriodRecords(InputIndividualResourceData inputResourceData, DbIndividualResourceData dbResourceData)
        {
            List<RegistrationPeriodsRow> newPeriods = new List<RegistrationPeriodsRow>();
            RegistrationPeriodsDataTable peroidsTable = new RegistrationPeriodsDataTable();

            // Sequence numbers restart at 1 in input order, so three input periods get 1, 2 and 3.
            int sequenceNumber = 1;
            foreach (periodRow item in inputResourceData.Periods)
            {
                RegistrationPeriodsRow period = peroidsTable.NewRegistrationPeriodsRow();
                period.PersonnelNumber = inputResourceData.Resource.employeeid;
                period.SequenceNumber = sequenceNumber;
                period.StartDateTRP = DateCalculator.RecalculateStartDate(DateTime.Parse(item.startdate));
                period.EndDateTRP = DateCalculator.RecalculateEndDate(DateTime.Parse(item.enddate));
                period.Created = DateTime.Now;
                peroidsTable.AddRegistrationPeriodsRow(period);

                newPeriods.Add(period);
                sequenceNumber++;
            }

            if (PeriodsAreDifferent(dbResourceData.Periods, newPeriods))
            {
                foreach (var period in dbResourceData.Periods)
                {
                    // Loaded rows become Deleted but stay in the list, and the replacements are
                    // appended after them, so Periods then holds both.
                    period.Delete();
                }
                dbResourceData.Periods.AddRange(newPeriods);
                dbResourceData.HasChanges = true;
            }
        }

        /// <summary>
        /// Added rows count as changed. A Modified row counts only if some column's Original and
        /// Current values differ after conversion to text. Unchanged, Deleted and Detached rows
        /// report no change.
        /// </summary>
        private bool RecordHasChanges(DataRow row)
        {
            if (row.RowState == DataRowState.Modified)
            {
                // Values are compared as strings, so a decimal 40 and 40.00 both become
                // "40.000000" and count as equal.
                for (int i = 0; i < row.ItemArray.Length; i++)
                {
                    object originalValue = row[i, DataRowVersion.Original];
                    object currentValue = row[i, DataRowVersion.Current];

                    if (ConvertObjectToString(originalValue) != ConvertObjectToString(currentValue))
                    {
                        return true;
                    }
                }
                return false;
            }
            else if (row.RowState == DataRowState.Added)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false when both sides lack an account. It also returns false when both exist and
        /// the stored WRES_ACCOUNT contains the new id, ignoring case. Every other combination
        /// counts as a change.
        /// </summary>
        private bool Id2UserHasChanged(string personnelNumber, string newId2User)
        {
            ProjectServerSecurityRow oldEpmsecUser = _resourceSupportData.ProjectServerSecurityTable.Where(x => x.PersonnelNumber == personnelNumber).FirstOrDefault();
            if (string.IsNullOrEmpty(newId2User) && oldEpmsecUser == null)
            {
                return false;
            }
            else if (!string.IsNullOrEmpty(newId2User) && oldEpmsecUser != null && oldEpmsecUser.WRES_ACCOUNT.ToLower().Contains(newId2User.ToLower()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null maps to a fixed marker text, and decimals use N6 so differing scale does not show
        /// up as a change. DBNull.Value is not null and becomes its ToString(), the empty string.
        /// </summary>
        private string ConvertObjectToString(object value)
        {
            if (value == null)
            {
                return "\\NULL\\";
            }
            else if (value is decimal)
            {
                return ((decimal)value).ToString("N6");
            }

            return value.ToString();
        }

        /// <summary>
        /// Different counts mean different periods, and two empty lists are equal. Otherwise pairs
        /// at the same index are compared on SequenceNumber, StartDateTRP and EndDateTRP, which
        /// relies on both lists being in sequence order.
        /// </summary>
        private bool PeriodsAreDifferent(List<RegistrationPeriodsRow> existingPeriods, List<RegistrationPeriodsRow> newPeriods)
        {
            if (existingPeriods.Count != newPeriods.Count)
            {
                return true;
            }

            for (int i = 0; i < newPeriods.Count; i++)
            {
                if (existingPeriods[i].SequenceNumber != newPeriods[i].SequenceNumber)
                {
                    return true;
                }

                if (existingPeriods[i].StartDateTRP != newPeriods[i].StartDateTRP)
                {
                    return true;
                }

                if (existingPeriods[i].EndDateTRP != newPeriods[i].EndDateTRP)
                {
                    return true;
                }
            }

            return false;
        }

        private string GetId2UserId(UsersRow id2User)
        {
            if (id2User != null)
            {
                if (!string.IsNullOrEmpty(id2User.Domain) && (!string.IsNullOrEmpty(id2User.UserID)))
                {
                    return id2User.Domain + "\\" + id2User.UserID;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches the input type text against MISKBC_Name and falls back to the row named
        /// "Default". Without a Default row, the method logs an error and throws BusinessException.
        /// SingleOrDefault throws if more than one row matches.
        /// </summary>
        private REF_ResourceTypesRow GetResourceType(InputIndividualResourceData inputResourceData, ImportResourcesSupportData resourceSupportData)
        {

            // Zoek of het resourcetype bekend is in EPM
            REF_ResourceTypesRow resourceType = resourceSupportData.ResourcesTypesTable.SingleOrDefault(x => !inputResourceData.Resource.IstypeNull() && x.MISKBC_Name == inputResourceData.Resource.type);
            // Het resourcetype is niet bekend in EPM, zoek dan het Default resourcetype
            if (resourceType == null)
            {
                // A null input type never matches in the first lookup, so it also lands on this
                // fallback.
                resourceType = resourceSupportData.ResourcesTypesTable.SingleOrDefault(x => x.MISKBC_Name == "Default");
                // Wanneer we de resource niet aan kunnen maken, zijn de gevolgen te groot, aangezien we dan geen foutmeldingen kunnen sturen.
                if (resourceType == null)
                {
                    _context.Logger.Write(ELoggingLevel.Error, "ResourceType 'Default' could not be found. Import of resource aborted");
                    throw new BusinessException($"ResourceType 'Default' could not be found. Import of resource aborted");
                }
            }
            return resourceType;
        }

        /// <summary>
        /// Returns true when the input has any periods. Without periods, it returns true only if
        /// the existing resource row has Subject2TSRules_Calc set and its ResourceTsActuals count
        /// is above zero; otherwise false.
        /// </summary>
        private bool GetSubject2TsRules_Calc()
        {

            if (_inputResourceData.Periods != null && _inputResourceData.Periods.Count > 0)
            {
                return true;
            }

            ResourcesRow resource = _resourceSupportData.ExistingResourcesTable.Where(x => x.PersonnelNumber == _inputResourceData.Resource.employeeid).SingleOrDefault();

            if (resource != null && !resource.IsSubject2TSRules_CalcNull() && resource.Subject2TSRules_Calc)
            {
                ResourceTSActualsCountRow ctr = _resourceSupportData.ResourceTsActualsTable.Where(x => x.PersonnelNumber == _inputResourceData.Resource.employeeid).SingleOrDefault();


                if (ctr != null && ctr.Count > 0)
                {
                    return true;
                }

                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// A keybasecalenderepm that matches a schema's MISKBCBaseCalendarID picks that schema's
        /// CalendarID. A missing or unmatched key falls back to the type's default base calendar.
        /// If neither applies, the column is left unchanged.
        /// </summary>
        private void SetCalendarId_Calc(ResourcesRow resource, resourceRow inputResource, ImportResourcesSupportData resourceSupportData, REF_ResourceTypesRow resourceType)
        {
            if (!inputResource.IskeybasecalenderepmNull())
            {
                // decimal.Parse runs in the current culture and throws on non-numeric text.
                // SingleOrDefault throws if two schemas share the ID.
                REF_AvailabilitySchemasRow availabilityScheme = resourceSupportData.AvailabilitySchemaTable.Where(x => x.MISKBCBaseCalendarID == decimal.Parse(inputResource.keybasecalenderepm)).SingleOrDefault();
                if (availabilityScheme != null)
                {
                    resource.CalendarID_Calc = availabilityScheme.CalendarID;
                }
                else
                {
                    if (!resourceType.IsEPM_DefaultBaseCalendarNull())
                    {
                        resource.CalendarID_Calc = resourceType.EPM_DefaultBaseCalendar;
                    }
                }
            }
            else
            {
                if (!resourceType.IsEPM_DefaultBaseCalendarNull())
                {
                    resource.CalendarID_Calc = resourceType.EPM_DefaultBaseCalendar;
                }
            }
        }

        /// <summary>
        /// A non-empty input value is parsed with the invariant culture; otherwise the type's
        /// default is used when it has one.
        /// </summary>
        private void SetWorkingTimePerWeek(ResourcesRow resource, resourceRow inputResource, REF_ResourceTypesRow resourceType)
        {
            if (!inputResource.IsofficialworkingtimeperweekNull() && !string.IsNullOrEmpty(inputResource.officialworkingtimeperweek))
            {
                resource.WorkingTimePerWeek = decimal.Parse(inputResource.officialworkingtimeperweek, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (!resourceType.IsDefaultWorkingTimePerWeekNull())
            {
                resource.WorkingTimePerWeek = resourceType.DefaultWorkingTimePerWeek;
            }
        }

        /// <summary>
        /// Example: lastname " Abc ", firstname "De" and employeeid "42" give "Abc De (42)". A null
        /// part throws.
        /// </summary>
        public string GetResourceName_Calc()
        {
            return $"{_inputResourceData.Resource.lastname.Trim()} {_inputResourceData.Resource.firstname.Trim()} ({_inputResourceData.Resource.employeeid.Trim()})";
        }

        /// <summary>
        /// Takes the first letter of the first name. Apostrophes in the last name become spaces
        /// before splitting into words. A one-word last name adds up to its first two letters, and
        /// several words add the first letter of the first and last word. Examples: "anna" with
        /// "van der berg" gives "AVB", and "O'Neil" adds "ON".
        /// </summary>
        public string GetInitials_Calc()
        {
            string final = (string.IsNullOrEmpty(_inputResourceData.Resource.firstname) ? String.Empty : _inputResourceData.Resource.firstname.Substring(0, 1).ToUpper());
            string[] lastn = null;

            if (!string.IsNullOrEmpty(_inputResourceData.Resource.lastname))
            {
                lastn = _inputResourceData.Resource.lastname.Replace("'", " ").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            }
            if (lastn != null && lastn.Length == 1)
            {
                final += (lastn[0].Length > 1 ? lastn[0].Substring(0, 2) : lastn[0].Substring(0, 1));
            }
            else if (lastn != null && lastn.Length > 1)
            {
                final += lastn[0].Substring(0, 1);
                final += lastn[lastn.Length - 1].Substring(0, 1);
            }

            return final.ToUpper();
        }

        /// <summary>
        /// Uses the last period in input order, the same one that gets the highest sequence number
        /// in FillPeriodRecords. With no periods the column is set to DBNull.
        /// </summary>
        public void SetStartDateLastTrp(ResourcesRow resource)
        {
            if (_inputResourceData.Periods != null && _inputResourceData.Periods.Count > 0)
            {
                resource.StartDateLastTRP = DateTime.Parse(_inputResourceData.Periods.Last().startdate);
                resource.StartDateLastTRP = DateCalculator.RecalculateStartDate(resource.StartDateLastTRP);
            }
            else
            {
                resource.SetStartDateLastTRPNull();
            }
        }
        /// <summary>
        /// Uses the same last input period as SetStartDateLastTrp, with RecalculateEndDate instead;
        /// with no periods the column is set to DBNull.
        /// </summary>
        public void SetEndDateLastTrp(ResourcesRow resource)
        {
            if (_inputResourceData.Periods != null && _inputResourceData.Periods.Count > 0)
            {
                resource.EndDateLastTRP = DateTime.Parse(_inputResourceData.Periods.Last().enddate);
                resource.EndDateLastTRP = DateCalculator.RecalculateEndDate(resource.EndDateLastTRP);
            }
            else
            {
                resource.SetEndDateLastTRPNull();
            }
        }

    }
}
