/*
 * Merges a batch of incoming resource rows into the stored resources table, matched by
 * PersonnelNumber, and returns that same table with rows marked for insert, update, unchanged,
 * loaded or no-longer-interfaced handling. Execute stores the context, loads reference data into
 * instance fields, then runs Process and DoReversedProcessing in that order. Rows are compared
 * column by column. New or changed rows get derived values: working time from resource types,
 * profile IDs, the latest registration period dates and the timesheet-rules flag. A failed insert
 * or update is logged and the batch carries on with the next row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Norvotor.Epm.Common.Constants;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.Helpers;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Entities.MisNORVOTOR;
using ELoggingLevel = Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel;
using EConfigurationParameter = Norvotor.Epm.Common.Enumerables.Batch.EConfigurationParameter;
using Batch = Norvotor.Epm.Common.Constants.Batch;

namespace Norvotor.Epm.Business.Resources
{
    /// <summary>
    /// Per-run state lives in instance fields set by Execute and Initialize, so two concurrent
    /// Execute calls on one instance would share it.
    /// </summary>
    internal class ProcessResourceOperation : Operation
    {
        /// <summary>
        /// Assigned by Execute before Initialize runs; supplies the logger and the settings that
        /// Initialize reads.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;
        /// <summary>
        /// ID2 users and roles, loaded once per run and joined against resources in
        /// SetResourceHasRole.
        /// </summary>
        private Entities.ID2.ID2DataSet _id2DataSet;
        private RegistrationPeriodsDataTable _registrationPeriodsDataTable;
        /// <summary>
        /// Timesheet counts per personnel number, consulted by SetSubject2TSRules_Calc when a
        /// resource has no registration periods.
        /// </summary>
        private ResourceTSActualsCountDataTable _resourceTSActualsCountDataTable;
        /// <summary>
        /// Resource type reference rows that supply default working time and default profile IDs.
        /// </summary>
        private REF_ResourceTypesDataTable _resourceTypesDataTable;
        /// <summary>
        /// Static, so the value read by one instance's Initialize is visible to every instance and
        /// is overwritten by the next run.
        /// </summary>
        private static string _pillar;
        public ProcessResourceOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// Returns the same table object passed as existingDataTable, changed in place. Input rows
        /// may also be altered, because CheckRowsAreEqual clamps their dates into range.
        /// </summary>
        public ResourcesDataTable Execute(Norvotor.Epm.Context.Context context, ResourcesDataTable existingDataTable, ResourcesDataTable inputDataTable, RegistrationPeriodsDataTable inputPeriodsDataTable)
        {
            StaticHelper.AddTraceListener(context.EpmConfigPath);

            context.Logger.Write(ELoggingLevel.Information, "Processing Resources");
            // Must be assigned before Initialize, which reads _context.Settings.
            _context = context;

            Initialize(ref existingDataTable, ref inputDataTable);
            Process(ref existingDataTable, inputDataTable, inputPeriodsDataTable);
            // Runs last and sets NoLongerInterfaced on every existing row whose personnel number
            // is absent from the input. Rows inserted by Process carry input numbers, so they are
            // never flagged.
            DoReversedProcessing(ref existingDataTable, inputDataTable);

            return existingDataTable;
        }

        /// <summary>
        /// Process the input data (ScheduleAllInput) with the existing data (Resources)
        /// </summary>
        /// <param name="existingDataTable"></param>
        /// <param name="inputDataTable"></param>
        private void Process(ref ResourcesDataTable existingDataTable, ResourcesDataTable inputDataTable, RegistrationPeriodsDataTable inputPeriodsDataTable)
        {
            // Snapshots each row's NoLongerInterfaced into WasNoLongerInterfaced before the next
            // call and the loop below change the flag.
            SetWasNoLongerInterfaced(ref existingDataTable);
            // Flags rows whose personnel number is absent from the input. The loop below only
            // reaches existing rows that do appear in the input.
            SetEpmRowStateForNoLongerInterfacedRows(ref existingDataTable, inputDataTable);

            foreach (var inputRow in inputDataTable)
            {
                // Direct unboxing: a DBNull EpmRowState on an input row throws
                // InvalidCastException and stops the whole run.
                if ((EEpmRowState)inputRow["EpmRowState"] != EEpmRowState.Loaded)
                {
                    // Deleted period rows are excluded because reading their columns would throw.
                    // The list is reused for the TRP dates and the timesheet-rules flag.
                    var filteredInputPeriodRows = inputPeriodsDataTable.Where(p => p.RowState != DataRowState.Deleted && p.PersonnelNumber == inputRow.PersonnelNumber).ToList();
                    // First existing row with the same personnel number, or null. If the table
                    // holds duplicates, only the first one is merged.
                    var existingRow = existingDataTable.Where(r => r.PersonnelNumber == inputRow.PersonnelNumber).DefaultIfEmpty(null).FirstOrDefault();

                    //if existing -> update
                    if (existingRow != null)
                    {
                        // Only non-ignored columns count, so a difference limited to Created,
                        // Modified or the flag columns leaves the row Unchanged.
                        if(!CheckRowsAreEqual(existingRow, inputRow))
                        {
                            // Computed before UpdateRow clears NoLongerInterfaced, so it reflects
                            // the stored flag.
                            bool wasNoLongerInterfaced = GetWasNolongerInterfaced(existingDataTable, inputRow);
                            UpdateRow(ref existingRow, inputRow, filteredInputPeriodRows, wasNoLongerInterfaced);
                            existingRow["EpmRowState"] = EEpmRowState.Update;
                        }
                        else
                        {
                            // Identical data still reactivates the row. It also stamps Modified
                            // with today's date at midnight, whereas UpdateRow stores the current
                            // time.
                            existingRow["EpmRowState"] = EEpmRowState.Unchanged;
                            existingRow.NoLongerInterfaced = false;
                            existingRow.Modified = DateTime.Today;
                        }
                    }
                    //if not -> add
                    else
                    {
                        AddRow(ref existingDataTable, inputRow, filteredInputPeriodRows);
                    }
                }
                else
                {
                    // A Loaded input row only clears the flag and passes its state on to a
                    // matching row. Without a match it is skipped, not inserted.
                    var existingRow = existingDataTable.Where(r => r.PersonnelNumber == inputRow.PersonnelNumber).DefaultIfEmpty(null).FirstOrDefault();

                    if (existingRow != null)
                    {
                        existingRow.NoLongerInterfaced = false;
                        existingRow["EpmRowState"] = EEpmRowState.Loaded;
                    }
                }
            }

            // Covers every existing row, inserts included, after the merge so HasID2Roles reflects
            // the final UserIDs.
            foreach (var row in existingDataTable)
            {
                SetResourceHasRole(ref existingDataTable, row);
            }
        }

        /// <summary>
        /// Marks rows in "Existing" that are NOT in "Input" as no longer interfaced.
        /// </summary>
        /// <param name="existingDataTable"></param>
        /// <param name="inputDataTable"></param>
        private void DoReversedProcessing(ref ResourcesDataTable existingDataTable, ResourcesDataTable inputDataTable)
        {
            // Except yields distinct numbers: existing A, B, A, C against input B gives A, C.
            var unchangedRowIds = existingDataTable
                .Select(e => e.PersonnelNumber)
                .Except(inputDataTable.Select(i => i.PersonnelNumber))
                .ToList();

            // Cross-joins every existing row with every absent number and keeps the matches. This
            // selects all rows whose number is in the list, duplicates included, at a cost of
            // existing rows times absent numbers.
            var rowsToBeReturned = existingDataTable
                .SelectMany(e => unchangedRowIds, (e, r) => new { e, r })
                .Where(a => a.e.PersonnelNumber == a.r)
                .Select(a => a.e)
                .ToList();

            // Only the flag is set here; Process already gave these rows an EpmRowState where
            // theirs was empty.
            foreach (var row in rowsToBeReturned)
                row.NoLongerInterfaced = true;
        }

        /// <summary>
        /// Runs once per Execute and replaces the reference data from any previous run. Nothing
        /// here catches exceptions, so a failing loader propagates out of Execute.
        /// </summary>
        private void Initialize(ref ResourcesDataTable existingDataTable, ref ResourcesDataTable inputDataTable)
        {
            //get all new resources from ID2
            _id2DataSet = new LoadID2DataOperation(InstanceUrl, EpmConfigPath).Execute();
            _registrationPeriodsDataTable = new GetRegistrationPeriodsOperation(InstanceUrl, EpmConfigPath).Execute();
            _resourceTSActualsCountDataTable = new GetResourceTSActualsCountOperation(InstanceUrl, EpmConfigPath).Execute();
            _resourceTypesDataTable = new GetRefResourceTypesDataTableOperation(InstanceUrl, EpmConfigPath).Execute();

            // A null setting makes ToString throw and stops the run.
            _pillar = _context.Settings[EConfigurationParameter.ID2_Pillar.ToString()].ToString();
        }

        /// <summary>
        /// Builds a detached row and adds it to the table only as the final step. Any exception
        /// along the way leaves no partial row in the table; one example is a resource type with no
        /// working-time default. The error is logged and the batch continues.
        /// </summary>
        private void AddRow(ref ResourcesDataTable existingDataTable, ResourcesRow inputRow, List<RegistrationPeriodsRow> inputPeriodRows)
        {
            try
            {
                var newRow = existingDataTable.NewResourcesRow();
                newRow.PersonnelNumber = inputRow.PersonnelNumber;
                // Nullable columns are copied only when the input has a value; otherwise they keep
                // the new row's column default.
                if (!inputRow.IsEPM_ResourceUIDNull())
                    newRow.EPM_ResourceUID = inputRow.EPM_ResourceUID;
                if (!inputRow.IsUserIDNull())
                    newRow.UserID = inputRow.UserID;
                else
                    newRow.SetUserIDNull();
                if (!inputRow.IsUserIDNull())
                    newRow.UserID = inputRow.UserID;
                else
                    newRow.SetUserIDNull();
                newRow.ResourceName_Calc = inputRow.ResourceName_Calc;
                newRow.Initials_Calc = inputRow.Initials_Calc;
                newRow.LastName = inputRow.LastName;
                newRow.FirstName = inputRow.FirstName;
                if (!inputRow.IsEmailNull())
                    newRow.Email = inputRow.Email;
                if (!inputRow.IsAdministrativeUnitNull())
                    newRow.AdministrativeUnit = inputRow.AdministrativeUnit;
                if (!inputRow.IsCurrentRoleNull())
                    newRow.CurrentRole = inputRow.CurrentRole;
                newRow.EntranceDate = inputRow.EntranceDate;
                newRow.ExitDate = inputRow.ExitDate;
                newRow.Type_Calc = inputRow.Type_Calc;
                // Throws when the input lacks working time and its Type_Calc has no matching
                // resource type row.
                SetWorkingTimePerWeek(newRow, inputRow);
                newRow.CalendarID_Calc = inputRow.CalendarID_Calc;
                newRow.OfficialAssignmentPercentage = inputRow.OfficialAssignmentPercentage;
                // Profile IDs come from the resource type defaults, not from the input, whereas
                // UpdateRow copies them from the input.
                newRow.TSProfileID_Calc = SetDefaultTSProfileID(inputRow.Type_Calc);
                newRow.ACProfileID_Calc = SetDefaultACProfileID(inputRow.Type_Calc);

                // Without periods, both TRP dates stay at their column defaults.
                if (inputPeriodRows.Count > 0)
                    SetStartDateLastTRP(ref newRow, inputPeriodRows, inputRow.PersonnelNumber);
                if (inputPeriodRows.Count > 0)
                    SetEndDateLastTRP(ref newRow, inputPeriodRows, inputRow.PersonnelNumber);
                // With no existing row only the period check applies, so a new resource is subject
                // to timesheet rules exactly when it has at least one registration period.
                newRow.Subject2TSRules_Calc = SetSubject2TSRules_Calc(inputPeriodRows, inputRow, null);

                newRow.NoLongerInterfaced = false;
                newRow.Created = DateTime.Now;
                newRow.PSISyncMISKBC = inputRow.PSISyncMISKBC;
                newRow.ManualEpmUser = false;
                newRow["EpmRowState"] = EEpmRowState.Insert;
                newRow["WasNoLongerInterfaced"] = false;
                
                // NewResourcesRow returns a detached row, so this check normally passes and the
                // row is added.
                if (newRow.RowState == DataRowState.Detached) existingDataTable.AddResourcesRow(newRow);
            }
            catch (Exception e)
            {
                StaticHelper.TraceException(e, "Norvotor.Epm.Business.Resources.ProcessResourceOperation.AddRow");
                _context.Logger.Write(ELoggingLevel.Error, "Adding Resource '{0}' failed, insert aborted", inputRow.PersonnelNumber);
            }
        }

        /// <summary>
        /// Overwrites the stored row with input values. On any exception the row is rolled back,
        /// and the batch continues.
        /// </summary>
        private void UpdateRow(ref ResourcesRow existingRow, ResourcesRow inputRow, List<RegistrationPeriodsRow> inputPeriodRows, bool wasNoLongerInterfaced)
        {
            try
            {
                // Warns when UserID changes between null and a value, or between two different
                // values.
                if (existingRow.IsUserIDNull() != inputRow.IsUserIDNull() || (!existingRow.IsUserIDNull() && existingRow.UserID != inputRow.UserID))
                    _context.Logger.Write(ELoggingLevel.Warning, "MISKBC-user changed for Resource '{0}' with personnelID.", existingRow.PersonnelNumber);
                // A null or true NoLongerInterfaced on a row present in the input is logged as a
                // reactivation.
                if (existingRow.IsNoLongerInterfacedNull() || existingRow.NoLongerInterfaced)
                    _context.Logger.Write(ELoggingLevel.Information, "Resource with personnelID '{0}' has been reactivated.", existingRow.PersonnelNumber);
          
                existingRow.PersonnelNumber = inputRow.PersonnelNumber;
                if (!inputRow.IsEPM_ResourceUIDNull())
                {
                    existingRow.EPM_ResourceUID = inputRow.EPM_ResourceUID;
                }
                if (!inputRow.IsUserIDNull())
                    existingRow.UserID = inputRow.UserID;
                else
                    existingRow.SetUserIDNull();
                existingRow.ResourceName_Calc = inputRow.ResourceName_Calc;
                existingRow.Initials_Calc = inputRow.Initials_Calc;
                existingRow.LastName = inputRow.LastName;
                existingRow.FirstName = inputRow.FirstName;
                // Unlike AddRow, nullable columns are cleared when the input is null, so the
                // stored row mirrors the input. EPM_ResourceUID is the exception and keeps its
                // stored value.
                if (!inputRow.IsEmailNull())
                    existingRow.Email = inputRow.Email;
                else
                    existingRow.SetEmailNull();
                if (!inputRow.IsAdministrativeUnitNull())
                    existingRow.AdministrativeUnit = inputRow.AdministrativeUnit;
                else
                    existingRow.SetAdministrativeUnitNull();
                if (!inputRow.IsCurrentRoleNull())
                    existingRow.CurrentRole = inputRow.CurrentRole;
                else
                    existingRow.SetCurrentRoleNull();
                existingRow.EntranceDate = inputRow.EntranceDate;
                existingRow.ExitDate = inputRow.ExitDate;
                existingRow.Type_Calc = inputRow.Type_Calc;
                SetWorkingTimePerWeek(existingRow, inputRow);
                existingRow.CalendarID_Calc = inputRow.CalendarID_Calc;
                existingRow.OfficialAssignmentPercentage = inputRow.OfficialAssignmentPercentage;
                existingRow.TSProfileID_Calc = inputRow.TSProfileID_Calc;
                existingRow.ACProfileID_Calc = inputRow.ACProfileID_Calc;

                // When there are no periods, both TRP dates are cleared instead of keeping the old
                // ones.
                if (inputPeriodRows.Count > 0)
                    SetStartDateLastTRP(ref existingRow, inputPeriodRows, inputRow.PersonnelNumber);       
                else
                    existingRow.SetStartDateLastTRPNull();
                if (inputPeriodRows.Count > 0)
                    SetEndDateLastTRP(ref existingRow, inputPeriodRows, inputRow.PersonnelNumber);
                else
                    existingRow.SetEndDateLastTRPNull();
                // Runs after the TRP dates above, so its timesheet check reads the
                // StartDateLastTRP just written, not the stored one.
                existingRow.Subject2TSRules_Calc = SetSubject2TSRules_Calc(inputPeriodRows, inputRow, existingRow);

                existingRow.Modified = DateTime.Now;
                existingRow.NoLongerInterfaced = false;
                existingRow["EpmRowState"] = EEpmRowState.Update;
                existingRow["WasNoLongerInterfaced"] = wasNoLongerInterfaced;
            }
            catch (Exception e)
            {
                existingRow.RejectChanges(); // the stored values, not half of the input's
                // RejectChanges also discards the WasNoLongerInterfaced snapshot written earlier
                // in this run, so that value is written again.
                existingRow["WasNoLongerInterfaced"] = wasNoLongerInterfaced;
                StaticHelper.TraceException(e, "Norvotor.Epm.Business.Resources.ProcessResourceOperation.UpdateRow");
                _context.Logger.Write(ELoggingLevel.Error, "Updating Resource '{0}' failed, update aborted:\r\n{1}", existingRow.PersonnelNumber, e.Message);
            }
        }

        /// <summary>
        /// Set the Resources working time per week from the input data or get the default value from REF_ResourceTypes
        /// </summary>
        /// <param name="existingRow"></param>
        /// <param name="inputRow"></param>
        private void SetWorkingTimePerWeek(ResourcesRow existingRow, ResourcesRow inputRow)
        {
            // The input value wins when present. Otherwise the default comes from the resource
            // type row whose ResourceType_ID equals Type_Calc.
            if(!inputRow.IsWorkingTimePerWeekNull())
                existingRow.WorkingTimePerWeek = inputRow.WorkingTimePerWeek;
            else
            {
                var rts = _resourceTypesDataTable.Where(r => r.ResourceType_ID == inputRow.Type_Calc).DefaultIfEmpty(null).FirstOrDefault();
                // Throwing lets the catch blocks in AddRow and UpdateRow abandon the row.
                if (rts == null)
                {
                    _context.Logger.Write(ELoggingLevel.Error, "Could not set WorkingTimePerWeek for Resource {0}, insert aborted", inputRow.PersonnelNumber);
                    throw new Exception(String.Format("Could not set WorkingTimePerWeek for Resource {0}, insert aborted", inputRow.PersonnelNumber));
                }
                existingRow.WorkingTimePerWeek = rts.DefaultWorkingTimePerWeek;
            }
        }

        /// <summary>
        /// Sets HasID2Roles to true when three things hold: the row has a UserID, an ID2 user
        /// shares its personnel number, and that user has at least one role. Otherwise it sets
        /// false. The column is always written, so earlier values are replaced.
        /// </summary>
        private void SetResourceHasRole(ref ResourcesDataTable ResourceDataTable, ResourcesRow row)
        {
            // The joins run over the whole table for each row passed in, and only the match for
            // this row's personnel number is kept.
            var result = ResourceDataTable
                .Where(r => !r.IsUserIDNull())
                .Join(_id2DataSet.Users, res => res.PersonnelNumber, user => user.PersonnelNumber, (res, user) => new { res, user })
                .Join(_id2DataSet.Roles, a => a.user.UserID, role => role.UserID, (a, role) => new { a, role })
                .Where(a => a.a.res.PersonnelNumber == row.PersonnelNumber)
                .Select(a => a.a.res)
                .DefaultIfEmpty(null).FirstOrDefault();

            //If it does, set HasID2Role to true
            if (result != null)
                row["HasID2Roles"] = true;
            else
                row["HasID2Roles"] = false;
        }

        /// <summary>
        /// Takes the period with the highest SequenceNumber: periods 1, 2 and 3 yield the start
        /// date of period 3. The parameter named inputRow is the target row being filled.
        /// </summary>
        private void SetStartDateLastTRP(ref ResourcesRow inputRow, List<RegistrationPeriodsRow> inputPeriodRows, string personnelNumber)
        {
            RegistrationPeriodsRow lastPeriod = inputPeriodRows
                                                    .Where(p => p.RowState != DataRowState.Deleted && p.PersonnelNumber == personnelNumber)
                                                    .OrderByDescending(p => p.SequenceNumber)
                                                    .DefaultIfEmpty(null)
                                                    .FirstOrDefault();

            // With no matching period, the row is left untouched.
            if (lastPeriod != null)
                inputRow.StartDateLastTRP = lastPeriod.StartDateTRP;
        }

        /// <summary>
        /// Same selection as SetStartDateLastTRP, but copies EndDateTRP instead.
        /// </summary>
        private void SetEndDateLastTRP(ref ResourcesRow inputRow, List<RegistrationPeriodsRow> inputPeriodRows, string personnelNumber)
        {
            RegistrationPeriodsRow lastPeriod = inputPeriodRows
                                                    .Where(p => p.RowState != DataRowState.Deleted && p.PersonnelNumber == personnelNumber)
                                                    .OrderByDescending(p => p.SequenceNumber)
                                                    .DefaultIfEmpty(null)
                                                    .FirstOrDefault();

            if (lastPeriod != null)
                inputRow.EndDateLastTRP = lastPeriod.EndDateTRP;
        }

        /// <summary>
        /// Returns true when the resource has any registration period for its personnel number.
        /// Otherwise it returns true only when an existing row has a StartDateLastTRP and more than
        /// zero recorded timesheets.
        /// </summary>
        private bool SetSubject2TSRules_Calc(List<RegistrationPeriodsRow> inputPeriodRows, ResourcesRow inputRow, ResourcesRow existingRow)
        {
            //1st check ==> Resource has TRP?
            int periodCount = inputPeriodRows.Where(p => p.PersonnelNumber == inputRow.PersonnelNumber).Count();
            if (periodCount > 0) return true;

            //2nd check ==> Resource has entered TimeSheets
            if (existingRow != null && !existingRow.IsStartDateLastTRPNull())
            {
                // A personnel number absent from the counts yields -1, which fails the
                // greater-than-zero test.
                int timesheetCount = _resourceTSActualsCountDataTable.Where(ts => ts.PersonnelNumber == inputRow.PersonnelNumber).Select(ts => ts.Count).DefaultIfEmpty(-1).FirstOrDefault();
                if (timesheetCount > 0)
                {
                    return true;
                }
            }         

            return false;
        }

        /// <summary>
        /// Example: type 3 with DefaultTSProfileID 12 returns 12. A type with no row falls back to
        /// the row named Default, and -1 is returned when that row is missing too.
        /// </summary>
        private decimal SetDefaultTSProfileID(decimal resourceType)
        {
            decimal profileID = _resourceTypesDataTable
                                    .Where(t => t.ResourceType_ID == resourceType)
                                    .Select(t => t.DefaultTSProfileID)
                                    .DefaultIfEmpty(-1)
                                    .FirstOrDefault();

            // -1 marks no match, so a type whose stored default is itself -1 also falls back to
            // Default.
            if (profileID == -1)
                return _resourceTypesDataTable
                            .Where(t => t.MISKBC_Name == "Default")
                            .Select(t => t.DefaultTSProfileID)
                            .DefaultIfEmpty(-1)
                            .FirstOrDefault();
            else
                return profileID;
        }

        /// <summary>
        /// Mirrors SetDefaultTSProfileID for the AC profile, with the same -1 fallback rule.
        /// </summary>
        private decimal SetDefaultACProfileID(decimal resourceType)
        {
            decimal profileID = _resourceTypesDataTable
                                    .Where(t => t.ResourceType_ID == resourceType)
                                    .Select(t => t.DefaultACProfileID)
                                    .DefaultIfEmpty(-1)
                                    .FirstOrDefault();

            if (profileID == -1)
                return _resourceTypesDataTable
                            .Where(t => t.MISKBC_Name == "Default")
                            .Select(t => t.DefaultACProfileID)
                            .DefaultIfEmpty(-1)
                            .FirstOrDefault();
            else
                return profileID;
        }

        private void SetWasNoLongerInterfaced(ref ResourcesDataTable existingDataTable)
        {
            foreach (var row in existingDataTable)
            {
                row["WasNoLongerInterfaced"] = row.NoLongerInterfaced;
            }
        }

        /// <summary>
        /// Uses the same absent-number set as DoReversedProcessing: existing A, B, C against input
        /// B flags A and C.
        /// </summary>
        private void SetEpmRowStateForNoLongerInterfacedRows(ref ResourcesDataTable existingDataTable, ResourcesDataTable inputDataTable)
        {
            var unchangedRowIds = existingDataTable
                .Select(e => e.PersonnelNumber)
                .Except(inputDataTable.Select(i => i.PersonnelNumber))
                .ToList();

            var rowsToBeReturned = existingDataTable
               .Select(r => r).Where(r => unchangedRowIds.Contains(r.PersonnelNumber))
               .ToList();

            foreach (var row in rowsToBeReturned)
            {
                // Only an empty state becomes NLI, so a state already assigned to the row is kept.
                if (row["EpmRowState"] == DBNull.Value)
                {
                    row["EpmRowState"] = EEpmRowState.NLI;
                }

                // Set whatever the state, so every absent row ends up flagged.
                row.NoLongerInterfaced = true;
            }
        }

        /// <summary>
        /// Checks if both DataRows are equal. Returns true if equal, otherwise false.
        /// </summary>
        /// <param name="oldRow"></param>
        /// <param name="newRow"></param>
        /// <returns></returns>
        private bool CheckRowsAreEqual(DataRow oldRow, DataRow newRow)
        {
            // A null mismatch clears the flag but lets the loop continue; a value mismatch breaks
            // out at once.
            bool stillEqual = true;

            // Lowercase names, matched against lowercased column names. These columns never count
            // as a difference.
            var ignoredColumns = new[] { "created", "modified", "hasid2roles", "psisyncmiskbc", "psisyncid2", "nolongerinterfaced", "wasnolongerinterfaced", "epm_resourceuid", "epmrowstate", "manualepmuser" };

            // Starts at index 1, so column 0 is never compared. Columns are matched by position,
            // so both rows must share the same column order.
            for (int i = 1; i <= oldRow.ItemArray.Length - 1; i++)
            {
                string column = oldRow.Table.Columns[i].ColumnName.ToLower();

                // Columns beyond the new row's width are skipped.
                if (!ignoredColumns.Contains(column) && i < newRow.ItemArray.Length)
                {
                    // == binds tighter than ^, so this is true when exactly one side is DBNull.
                    // When both are null nothing is flagged, and the value checks below skip the
                    // column.
                    if (oldRow[i] != DBNull.Value || newRow[i] != DBNull.Value)
                        if (oldRow[i] == DBNull.Value ^ newRow[i] == DBNull.Value)
                        {
                            Debug.WriteLine(string.Format("Column {0} has a null value (Old or New)", column));
                            stillEqual = false;
                        }

                    // The column type comes from the old row's table and decides how the two
                    // values are compared.
                    if (oldRow.Table.Columns[column].DataType == typeof(decimal))
                    {
                        if (oldRow[i] != DBNull.Value && newRow[i] != DBNull.Value && decimal.Compare((decimal)oldRow[i], (decimal)newRow[i]) != 0)
                        {
                            Debug.WriteLine(column + ": " + oldRow[i].ToString() + " - " + newRow[i].ToString());
                            stillEqual = false;
                            break;
                        }
                    }
                    else if (oldRow.Table.Columns[column].DataType == typeof(DateTime))
                    {
                            // Clamping writes back into the input row, so out-of-range dates
                            // become Batch.MAXDATE or MINDATE even when the rows turn out equal. A
                            // clamped value then compares equal to a stored limit value.
                            if (newRow[i] != DBNull.Value && (DateTime)newRow[i] > Batch.MAXDATE)
                                newRow[i] = Batch.MAXDATE;

                            if (newRow[i] != DBNull.Value && (DateTime)newRow[i] < Batch.MINDATE)
                                newRow[i] = Batch.MINDATE;


                        if (oldRow[i] != DBNull.Value && newRow[i] != DBNull.Value && DateTime.Compare((DateTime)oldRow[i], (DateTime)newRow[i]) != 0)
                        {
                            Debug.WriteLine(column + ": " + oldRow[i].ToString() + " - " + newRow[i].ToString());
                            stillEqual = false;
                            break;
                        }
                    }
                    else
                    {
                        // Other types compare as trimmed text, ignoring case: "Smith " and "SMITH"
                        // count as equal.
                        if (oldRow[i] != DBNull.Value && newRow[i] != DBNull.Value && string.Compare(oldRow[i].ToString().Trim(), newRow[i].ToString().Trim(), StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            Debug.WriteLine(column + ": " + oldRow[i].ToString() + " - " + newRow[i].ToString());
                            stillEqual = false;
                            break;
                        }
                    }
                }
            }

            return stillEqual;
        }

        /// <summary>
        /// Returns false when some existing row with the input's personnel number has
        /// NoLongerInterfaced false. Otherwise it returns true, including when no row matches.
        /// </summary>
        private bool GetWasNolongerInterfaced(ResourcesDataTable existingDataTable, ResourcesRow inputRow)
        {
            // Example: rows for one number flagged true and false give false; a single row flagged
            // true gives true.
            var wasNoLongerInterfaced = existingDataTable.Where(old => old.PersonnelNumber == inputRow.PersonnelNumber && !old.NoLongerInterfaced).Select(old => false).DefaultIfEmpty(true).FirstOrDefault();
            return wasNoLongerInterfaced;
        }
    }
}
