/*
 * Merges an incoming list of dotted OBS names into the existing OBS table, drops entries whose
 * parent is missing, archives or deletes names no longer supplied, then mirrors the result into a
 * Project Server lookup table and saves the table to the database. Execute drives the run: it
 * first loads the in-use names into _obsInUse, which the reverse pass reads, and it checks the
 * lookup table out before the multi-language update and back in afterwards. Hierarchy is held only
 * in the names: each '.' adds a level, and the text before the last '.' is the parent. Service
 * failures from the lookup-table calls go through HandlePSIExceptions, which logs and throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceLookupTable;
using Microsoft.Office.Project.Server.Library;

namespace Norvotor.Epm.Business.Obs
{
    /// <summary>
    /// Derives from Operation, whose constructor gets the instance URL and config path; InstanceUrl
    /// and EpmConfigPath are then used for the facade and save calls.
    /// </summary>
    internal class ProcessObsOperation : Operation
    {
        /// <summary>
        /// Splits levels in an OBS name: 'A.B.C' is level 3, its parent is 'A.B' and its display
        /// text is 'C'.
        /// </summary>
        private const char Separator = '.';
        /// <summary>
        /// Name that CreateLookupTableXmlFilterObs filters on; GetProjectServerData then uses the
        /// first table returned.
        /// </summary>
        private const string ObsLookuptableName = "LUT_OBS";

        /// <summary>
        /// Supplies the logger, POVDate and the URLs used throughout the run.
        /// </summary>
        private readonly Norvotor.Epm.Context.Context _context;
        private readonly WebServiceLookupTableServiceAgent _webServiceLookupTableServiceAgent;

        /// <summary>
        /// Full names of OBS values in use on Project Server, refilled at the start of each
        /// Execute; DoReversedProcessing archives these names instead of deleting them.
        /// </summary>
        private List<string> _obsInUse = new List<string>();

        public ProcessObsOperation(Norvotor.Epm.Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
            // The lookup-table agent is built from the PWA URL, while the base class receives the
            // plain instance URL.
            _webServiceLookupTableServiceAgent = new WebServiceLookupTableServiceAgent(context.InstancePwaUrl, context.EpmConfigPath);
        }

        public void Execute(ObsDataTable existingDataTable, ObsDataTable inputDataTable)
        {
            // Must run before DoReversedProcessing, which reads _obsInUse to choose between
            // archiving and deleting.
            _obsInUse = GetObsInUseUids();

            Process(ref existingDataTable, inputDataTable);

            // Runs after Process so Level values are current, since the deepest-first ordering
            // depends on them.
            var deleteldObsList = DoReversedProcessing(existingDataTable, inputDataTable);

            var lutMultiLangDs = GetProjectServerData();
            // Only the first lookup table in the returned set is checked out and updated.
            var lutUids = new[] { lutMultiLangDs.LookupTables[0].LT_UID };
            CheckOutLookupTables(lutUids);

            ProcessProjectServerData(ref lutMultiLangDs, existingDataTable, deleteldObsList);

            // validateOnly and autoCheckOut are both false, so the update commits and depends on
            // the explicit check-out above.
            UpdateLookupTablesMultiLang(lutMultiLangDs, false, false);
            CheckInLookupTables(lutUids, false);

            _context.Logger.Write(ELoggingLevel.Information, "Saving obs in database");
            // Saves the same table, which now carries additions, updates, archive flags and rows
            // marked Deleted.
            new SaveObsOperation(InstanceUrl, EpmConfigPath).Execute(_context, existingDataTable);
        }

        private void Process(ref ObsDataTable existingDataTable, ObsDataTable inputDataTable)
        {
            foreach (ObsRow newRow in inputDataTable.Rows)
            {
                // Rows are matched by exact, case-sensitive OBSName, so a name whose case changed
                // is treated as a new row.
                var existingRow = existingDataTable.Where(row => row.OBSName == newRow.OBSName).DefaultIfEmpty(null).FirstOrDefault();

                if (existingRow == null)
                {
                    AddNewRow(ref existingDataTable, newRow);
                }
                else
                {
                    UpdateRow(ref existingRow, newRow);
                }
            }

            // IsLeaf and Level are recomputed for every row, replacing the placeholders set by
            // AddNewRow. Example: with 'A' and 'A.B' present, 'A' gets IsLeaf false and Level 1,
            // and 'A.B' gets IsLeaf true and Level 2.
            foreach (ObsRow row in existingDataTable.Rows)
            {
                row.IsLeaf = GetLeafValue(existingDataTable, row);
                row.Level = GetObsLevel(row.OBSName, Separator);
            }

            // Orphan removal restarts from the first row after every deletion, because deleting
            // 'A.B' can leave 'A.B.C' without a parent; the loop ends only after a full pass
            // deletes nothing.
            var doCheck = true;

            while (doCheck)
            {
                doCheck = false;
                for (int row = 0; row < existingDataTable.Count; row++)
                {
                    if (existingDataTable[row].RowState != DataRowState.Deleted)
                    {
                        var parent = GetParent(existingDataTable[row].OBSName);
                        var existingParentRow = existingDataTable.Where(x => x.RowState != DataRowState.Deleted && x.OBSName == parent).DefaultIfEmpty(null).FirstOrDefault();
                        // Level-1 names have an empty parent, so only deeper rows are checked.
                        // Example: input 'A.B.C' without 'A.B' is deleted here.
                        if (existingParentRow == null && existingDataTable[row].Level > 1)
                        {
                            _context.Logger.Write(ELoggingLevel.Error, "OBS {0} does not have a parent, insert aborted", existingDataTable[row].OBSName);
                            // Delete only marks the row, which stays in the table as Deleted; this
                            // is why later queries filter on RowState.
                            existingDataTable[row].Delete();
                            doCheck = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A row is a leaf when no other row's name starts with its name plus the separator; the
        /// separator keeps 'AB' from counting as a child of 'A'.
        /// </summary>
        private bool GetLeafValue(ObsDataTable existingDataTable, ObsRow row)
        {
            return
                existingDataTable
                    .Where(childRow => childRow.OBSName.StartsWith(string.Concat(row.OBSName, Separator)) & row.OBSName != childRow.OBSName)
                    .DefaultIfEmpty(null).FirstOrDefault() == null;
        }

        /// <summary>
        /// Copies an input row into a new row of the existing table. Level -1 and IsLeaf false are
        /// placeholders that Process overwrites. Created is stamped with the local time, and
        /// IsValid ends up true whatever the input held. Any exception is logged and the row is
        /// then not added.
        /// </summary>
        private void AddNewRow(ref ObsDataTable existingDataTable, ObsRow newRow)
        {
            try
            {
                ObsRow obsRow = existingDataTable.NewObsRow();

                obsRow.OBSName = newRow.OBSName;
                obsRow.Description = newRow.Description;
                obsRow.StartDate = newRow.StartDate;
                if (newRow.IsEndDateNull())
                {
                    obsRow.SetEndDateNull();
                }
                else
                {
                    obsRow.EndDate = newRow.EndDate;
                }
                obsRow.IsLeaf = false;
                obsRow.Level = -1;
                obsRow.Archive = newRow.Archive;
                if (newRow.IsModifiedNull())
                {
                    obsRow.SetModifiedNull();
                }
                else
                {
                    obsRow.Modified = newRow.Modified;
                }
                obsRow.Created = DateTime.Now;
                obsRow.IsValid = newRow.IsValid;
                obsRow.IsValid = true;

                existingDataTable.Rows.Add(obsRow);

                _context.Logger.Write(ELoggingLevel.Information, "Add OBS '{0}'", obsRow.OBSName);
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Obs.ProcessObsOperation.AddNewRow");
                _context.Logger.Write(ELoggingLevel.Error, "Adding OBS '{0}' Failed\r\n {1}", newRow.OBSName, ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the matched row only when CheckRowsAreEqual finds a difference. An update
        /// stamps Modified and clears Archive, so an OBS that is supplied again becomes active. An
        /// exception is logged as a warning and can leave the row partly updated, since fields are
        /// assigned one by one.
        /// </summary>
        private void UpdateRow(ref ObsRow oldRow, ObsRow newRow)
        {
            if (!CheckRowsAreEqual(oldRow, newRow))
            {
                try
                {
                    oldRow.OBSName = newRow.OBSName;
                    oldRow.Description = newRow.Description;
                    if (newRow.IsStartDateNull()) oldRow.SetStartDateNull();
                    else oldRow.StartDate = newRow.StartDate;
                    if (newRow.IsEndDateNull()) oldRow.SetEndDateNull();
                    else oldRow.EndDate = newRow.EndDate;
                    oldRow.Modified = DateTime.Now;
                    oldRow.IsValid = newRow.IsValid;
                    oldRow.Archive = false;
                }
                catch (Exception ex)
                {
                    StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Obs.ProcessObsOperation.UpdateRow");
                    _context.Logger.Write(ELoggingLevel.Warning, "Updating OBS '{0}' Failed\r\n {1}", newRow.OBSName, ex.Message);
                }
            }
        }

        /// <summary>
        /// Ignores rows marked Deleted, so children removed earlier in DeleteObses do not keep a
        /// parent alive.
        /// </summary>
        private bool ObsHasChildren(string obsName, IEnumerable<ObsRow> obsRows)
        {
            var obsChildPattern = string.Concat(obsName, Separator);
            return obsRows.Any(r => r.RowState != DataRowState.Deleted && r.OBSName.StartsWith(obsChildPattern));
        }

        /// <summary>
        /// Also true when the OBS has no live children at all, because it only asks whether any
        /// non-archived live child exists.
        /// </summary>
        private bool ObsHasOnlyArchivedChildren(string obsName, IEnumerable<ObsRow> obsRows)
        {
            var obsChildPattern = string.Concat(obsName, Separator);
            return !obsRows.Any(r => r.RowState != DataRowState.Deleted && r.Archive == false && r.OBSName.StartsWith(obsChildPattern));
        }

        /// <summary>
        /// Handles names present in the existing table but absent from the input. Names not in use
        /// on Project Server are candidates for deletion and the rest for archiving. Both lists are
        /// sorted by Level descending, so children are handled before their parents and a parent
        /// sees its children's final state. Returns the names of rows actually deleted, for removal
        /// from the lookup table.
        /// </summary>
        private IEnumerable<string> DoReversedProcessing(ObsDataTable existingDataTable, ObsDataTable inputDataTable)
        {
            var obsNotInInput = existingDataTable
                .Where(e => (e.RowState != DataRowState.Deleted))
                .Select(e => e.OBSName)
                .Except(inputDataTable.Select(e => e.OBSName))
                .ToList();

            // The cross join pairs each candidate name with its table row; ordinal comparison
            // keeps names that differ only in case apart.
            var obsListToDelete = obsNotInInput.Except(_obsInUse).ToList()
                                               .SelectMany(toDelete => existingDataTable, (toDelete, existing) => new { toDelete, existing })
                                               .Where(a => a.existing.RowState != DataRowState.Deleted && a.existing.OBSName.Equals(a.toDelete, StringComparison.Ordinal))
                                               .OrderByDescending(a => a.existing.Level)
                                               .Select(a => a.existing)
                                               .ToList();

            // Keeps an existing row when its name is both in use and missing from the input. A
            // name listed twice in _obsInUse yields the row twice.
            var obsToArchive = _obsInUse
                .SelectMany(obsInuse => existingDataTable, (obsInuse, existing) => new { obsInuse, existing })
                .SelectMany(a => obsNotInInput, (a, notInInput) => new { a, notInInput })
                .Where(a => (a.a.existing.RowState != DataRowState.Deleted
                            && a.notInInput.Equals(a.a.existing.OBSName, StringComparison.Ordinal)
                            && a.a.existing.OBSName.Equals(a.a.obsInuse, StringComparison.Ordinal)))
                .OrderByDescending(a => a.a.existing.Level)
                .Select(a => a.a.existing)
                .ToList();

            // Archiving runs before deletion, so a parent being deleted already sees its archived
            // children.
            ArchiveObses(existingDataTable, obsToArchive);
            var deleteldObsList = DeleteObses(existingDataTable, obsListToDelete);
            return deleteldObsList;
        }

        /// <summary>
        /// Archives an in-use OBS only when all its live children are already archived; otherwise
        /// the row is left unchanged. Rows with Level 0 keep their end date.
        /// </summary>
        private void ArchiveObses(ObsDataTable existingDataTable, List<ObsRow> obsToArchive)
        {
            _context.Logger.Write(ELoggingLevel.Information, "Starting archiving of OBS Names.");

            var processedObses = new HashSet<string>();
            var countArchived = 0;
            foreach (var obs in obsToArchive)
            {
                if (ObsHasOnlyArchivedChildren(obs.OBSName, existingDataTable))
                {
                    obs.Modified = DateTime.Now;
                    obs.Archive = true;
                    obs.IsValid = false;
                    if(obs.Level != 0)
                        SetEndDateForInvalidObs(obs);
                    UpdateObsReorgIsValid(obs);
                    // The HashSet limits logging to one message per name when a row appears more
                    // than once, while the counter still counts every entry.
                    if (!processedObses.Contains(obs.OBSName))
                    {
                        _context.Logger.Write(ELoggingLevel.Information, "OBS Name '{0}' in use is Archived.", obs.OBSName);
                        processedObses.Add(obs.OBSName);
                    }
                    countArchived++;
                }
            }

            _context.Logger.Write(ELoggingLevel.Information, "{0} OBS Names in use were Archived.", countArchived);
        }

        /// <summary>
        /// For each candidate: if live non-archived children exist, the OBS is kept valid and
        /// active. If only archived children exist, it is archived and end-dated but stays in the
        /// table. With no live children it is also marked Deleted and its name is returned for
        /// lookup-table cleanup.
        /// </summary>
        private List<string> DeleteObses(ObsDataTable existingDataTable, List<ObsRow> obsListToDelete)
        {
            _context.Logger.Write(ELoggingLevel.Information, "Starting removal of OBS Names.");

            var deleteldObsList = new List<string>();
            var processedObses = new HashSet<string>();
            var countRemoved = 0;
            foreach (var obs in obsListToDelete)
            {
                var hasChildren = ObsHasChildren(obs.OBSName, existingDataTable);
                var hasOnlyArchivedChildren = ObsHasOnlyArchivedChildren(obs.OBSName, existingDataTable);
                if (hasChildren && !hasOnlyArchivedChildren)
                {
                    obs.Archive = false;
                    obs.IsValid = true;
                    UpdateObsReorgIsValid(obs);
                }
                else
                {
                    obs.Modified = DateTime.Now;
                    obs.Archive = true;
                    obs.IsValid = false;
                    SetEndDateForInvalidObs(obs);
                    // The name is captured before Delete, because a row's fields cannot be read
                    // once it is marked Deleted.
                    var obsNameToDelete = obs.OBSName;
                    if (hasChildren)
                    {
                        _context.Logger.Write(ELoggingLevel.Information, "OBS Name '{0}' with Children in use, is Archived.", obs.OBSName);
                    }
                    else
                    {
                        // Called before Delete for the same reason, so the reorganisation entry
                        // receives Archive true.
                        UpdateObsReorgIsValid(obs);
                        deleteldObsList.Add(obsNameToDelete);
                        obs.Delete();
                        if (!processedObses.Contains(obsNameToDelete))
                        {
                            _context.Logger.Write(ELoggingLevel.Information, "OBS Name '{0}' is Removed.", obsNameToDelete);
                            processedObses.Add(obsNameToDelete);
                        }
                        countRemoved++;
                    }
                }
            }

            _context.Logger.Write(ELoggingLevel.Information, "{0} OBS Names were Removed.", countRemoved);
            return deleteldObsList;
        }

        /// <summary>
        /// Checks the tables back in; SOAP and web failures are logged and rethrown through
        /// HandlePSIExceptions.
        /// </summary>
        private void CheckInLookupTables(Guid[] lutUids, bool force)
        {
            try
            {
                _webServiceLookupTableServiceAgent.CheckInLookupTables(lutUids, force);
            }
            catch (SoapException soapException)
            {
                HandlePSIExceptions(soapException);
            }
            catch (WebException webException)
            {
                HandlePSIExceptions(webException);
            }
        }

        /// <summary>
        /// If the first check-out fails with a SOAP error, the tables are force-checked-in and
        /// check-out is tried once more. Errors from that forced check-in propagate unchanged, and
        /// a second failure goes to HandlePSIExceptions, which throws.
        /// </summary>
        private void CheckOutLookupTables(Guid[] lutUids)
        {
            try
            {
                _webServiceLookupTableServiceAgent.CheckOutLookupTables(lutUids);
            }
            catch (SoapException)
            {
                _webServiceLookupTableServiceAgent.CheckInLookupTables(lutUids, true);
                try
                {
                    _webServiceLookupTableServiceAgent.CheckOutLookupTables(lutUids);
                }
                catch (SoapException soapException2)
                {
                    HandlePSIExceptions(soapException2);
                }
                catch (WebException webException2)
                {
                    HandlePSIExceptions(webException2);
                }
            }
            catch (WebException webException)
            {
                HandlePSIExceptions(webException);
            }
        }

        /// <summary>
        /// Sends the edited data set to the service; failures are logged and rethrown through
        /// HandlePSIExceptions.
        /// </summary>
        private void UpdateLookupTablesMultiLang(LookupTableMultiLangDataSet lookupTableMultiLangDataSet, bool validateOnly, bool autoCheckOut)
        {
            try
            {
                _webServiceLookupTableServiceAgent.UpdateLookupTablesMultiLang(lookupTableMultiLangDataSet, validateOnly, autoCheckOut);
            }
            catch (SoapException soapException)
            {
                HandlePSIExceptions(soapException);
            }
            catch (WebException webException)
            {
                HandlePSIExceptions(webException);
            }
        }

        /// <summary>
        /// The null returns are never reached, because both HandlePSIExceptions overloads always
        /// throw.
        /// </summary>
        private LookupTableMultiLangDataSet ReadLookupTablesMultiLang(Guid[] ltUids, bool autoCheckOut)
        {
            try
            {
                return _webServiceLookupTableServiceAgent.ReadLookupTablesMultiLang(ltUids, autoCheckOut);
            }
            catch (SoapException ex)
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

        private LookupTableDataSet ReadLookupTables(string lookupTableFilter, bool autoCheckOut, int lcid)
        {
            try
            {
                return _webServiceLookupTableServiceAgent.ReadLookupTables(lookupTableFilter, autoCheckOut, lcid);
            }
            catch (SoapException soapException)
            {
                HandlePSIExceptions(soapException);
                return null;
            }
            catch (WebException webException)
            {
                HandlePSIExceptions(webException);
                return null;
            }
        }

        /// <summary>
        /// Finds the lookup table by name, then reads its multi-language data set by UID. Any
        /// failure is logged as critical and rethrown; an empty result fails when LookupTables[0]
        /// is read.
        /// </summary>
        private LookupTableMultiLangDataSet GetProjectServerData()
        {
            LookupTableMultiLangDataSet lookupTableMultiLangDataSet;

            try
            {
                var lookupTableXmlFilter = CreateLookupTableXmlFilterObs(ObsLookuptableName);
                var lookupTableDataSet = ReadLookupTables(lookupTableXmlFilter, false, 0);
                var lookupTableUid = lookupTableDataSet.LookupTables[0].LT_UID;
                lookupTableMultiLangDataSet = ReadLookupTablesMultiLang(new[] { lookupTableUid }, false);
            }
            catch (Exception)
            {
                _context.Logger.Write(ELoggingLevel.Critical, "Unexpected error getting OBS data from project server");
                throw;
            }

            return lookupTableMultiLangDataSet;
        }

        /// <summary>
        /// Cleanup runs first so that deleted names free their entries. Parent links are set after
        /// all additions, because AddNewLutObs can add a child before its parent and then store a
        /// null parent. Sort indexes come last, over the final set.
        /// </summary>
        private void ProcessProjectServerData(ref LookupTableMultiLangDataSet lookupTableMultiLangDataSet, IEnumerable<ObsRow> existingDataTable, IEnumerable<string> deleteldObsList)
        {
            ProcessObsDoCleanUp(ref lookupTableMultiLangDataSet, deleteldObsList);
            ProcessObsAddOrUpdateNewRows(ref lookupTableMultiLangDataSet, existingDataTable);
            SetParentStructUid(ref lookupTableMultiLangDataSet);
            SetSortIndexToLookupTableValues(ref lookupTableMultiLangDataSet);
        }

        /// <summary>
        /// Only valid, non-archived rows are mirrored. Missing ones are added, and existing ones
        /// get their description replaced when it differs ignoring case. Archived rows are left as
        /// they are in the lookup table.
        /// </summary>
        private void ProcessObsAddOrUpdateNewRows(ref LookupTableMultiLangDataSet lookupTableMultiLangDataSet, IEnumerable<ObsRow> existingDataTable)
        {
            var valueFullColName = lookupTableMultiLangDataSet.LookupTableValues.LT_VALUE_FULLColumn.ColumnName;
            var valueDescColName = lookupTableMultiLangDataSet.LookupTableValues.LT_VALUE_DESCColumn.ColumnName;

            foreach (var obsrow in existingDataTable)
            {
                if (obsrow.RowState == DataRowState.Deleted) continue;
                var existingLutValueRow = lookupTableMultiLangDataSet.LookupTableValues
                    .AsEnumerable().Where(row => row.RowState != DataRowState.Deleted && row[valueFullColName] != null && row[valueFullColName].ToString() == obsrow.OBSName)
                    .DefaultIfEmpty(null).FirstOrDefault();
                if (obsrow.IsValid == true && obsrow.Archive == false && existingLutValueRow == null) 
                    AddNewLutObs(ref lookupTableMultiLangDataSet, obsrow.OBSName, obsrow.Description);
                else if (obsrow.IsValid == true && obsrow.Archive == false && (existingLutValueRow != null && string.Compare(obsrow["Description"].ToString(), existingLutValueRow[valueDescColName].ToString(), StringComparison.OrdinalIgnoreCase) != 0))
                    ((LookupTableMultiLangDataSet.LookupTableValuesRow)existingLutValueRow).LT_VALUE_DESC = obsrow["Description"].ToString();
            }
        }

        /// <summary>
        /// For each deleted name, removes the value row with that full name and the structure row
        /// with the same struct UID; nothing is deleted unless both rows are found.
        /// </summary>
        private void ProcessObsDoCleanUp(ref LookupTableMultiLangDataSet lookupTableMultiLangDataSet, IEnumerable<string> deleteldObsList)
        {
            var valueFullColName = lookupTableMultiLangDataSet.LookupTableValues.LT_VALUE_FULLColumn.ColumnName;
            var structUidColName = lookupTableMultiLangDataSet.LookupTableStructures.LT_STRUCT_UIDColumn.ColumnName;

            
            foreach (var obs in deleteldObsList)
            {
                var lutValuesRow = lookupTableMultiLangDataSet.LookupTableValues.AsEnumerable()
                    .Where(row => row.RowState != DataRowState.Deleted && row[structUidColName] != null && row[valueFullColName].ToString() == obs)
                    .DefaultIfEmpty(null).FirstOrDefault();
                if (lutValuesRow != null)
                {
                    var lutStructRow = lookupTableMultiLangDataSet.LookupTableStructures.AsEnumerable()
                                          .Where(row => row.RowState != DataRowState.Deleted && row[structUidColName] != null && row[structUidColName].ToString() == lutValuesRow[structUidColName].ToString())
                                          .DefaultIfEmpty(null).FirstOrDefault();
                    if (lutStructRow != null)
                    {
                        lutValuesRow.Delete();
                        lutStructRow.Delete();
                    }
                }
            }
            
        }

        /// <summary>
        /// Creates a structure row with a fresh GUID and a value row that shares it. The parent
        /// link comes from an existing value whose full name is the parent; otherwise it stays null
        /// for SetParentStructUid to fill. Example for 'A.B.C': LastIndexOf gives 3, so
        /// LT_VALUE_TEXT is the substring from index 4 with length 1, which is 'C'. A name without
        /// a separator keeps its whole text.
        /// </summary>
        private void AddNewLutObs(ref LookupTableMultiLangDataSet lookupTableMultiLangDataSet, string obs, string description)
        {
            var newLutValueRow = lookupTableMultiLangDataSet.LookupTableValues.NewLookupTableValuesRow();
            var newLutStructRow = lookupTableMultiLangDataSet.LookupTableStructures.NewLookupTableStructuresRow();
            var parent = GetParent(obs);
            var structGuid = Guid.NewGuid();

            newLutStructRow.LT_UID = lookupTableMultiLangDataSet.LookupTables[0].LT_UID;
            newLutStructRow.LT_STRUCT_UID = structGuid;
            var parentUid = GetParentUID(lookupTableMultiLangDataSet, parent);
            if (parentUid != null)
                newLutStructRow.LT_PARENT_STRUCT_UID = (Guid)parentUid;
            else
                newLutStructRow.SetLT_PARENT_STRUCT_UIDNull();
            newLutStructRow.SetLT_STRUCT_COOKIENull();
            // New rows start detached, so they are added to their tables here.
            if ((newLutStructRow.RowState == DataRowState.Detached))
                lookupTableMultiLangDataSet.LookupTableStructures.AddLookupTableStructuresRow(newLutStructRow);

            newLutValueRow.LCID = 1033; 
            newLutValueRow.LT_STRUCT_UID = structGuid;
            newLutValueRow.LT_UID = lookupTableMultiLangDataSet.LookupTables[0].LT_UID;
            newLutValueRow.LT_VALUE_FULL = obs;
            newLutValueRow.LT_VALUE_TEXT = obs.Substring(obs.LastIndexOf(Separator) + 1, obs.Length - obs.LastIndexOf(Separator) - 1);
            newLutValueRow.LT_VALUE_DESC = description; 
            newLutValueRow.SetLT_VALUE_DATENull();
            newLutValueRow.SetLT_VALUE_DEFAULT_BACK_COLORNull();
            newLutValueRow.SetLT_VALUE_DEFAULT_FORE_COLORNull();
            newLutValueRow.SetLT_VALUE_DEFAULT_WEIGHTNull();
            newLutValueRow.SetLT_VALUE_DUR_FMTNull();
            newLutValueRow.SetLT_VALUE_DUR_FMTNull();
            newLutValueRow.SetLT_VALUE_LOCALIZED_COOKIENull();
            newLutValueRow.SetLT_VALUE_NUMNull();
            newLutValueRow.SetLT_VALUE_PHONETICNull();
            newLutValueRow.SetLT_VALUE_SORT_INDEXNull();
            if ((newLutValueRow.RowState == DataRowState.Detached))
                lookupTableMultiLangDataSet.LookupTableValues.AddLookupTableValuesRow(newLutValueRow);
        }

        /// <summary>
        /// Builds PSI filter XML that selects lookup tables whose LT_NAME equals the given name,
        /// with LT_NAME as the requested field.
        /// </summary>
        private string CreateLookupTableXmlFilterObs(string lookupTableObsValue)
        {
            var lookupTableDataSet = new LookupTableDataSet();

            var filter = new Filter
            {
                FilterTableName = lookupTableDataSet.LookupTables.TableName
            };

            filter.Fields.Add(new Filter.Field(lookupTableDataSet.LookupTables.TableName, lookupTableDataSet.LookupTables.LT_NAMEColumn.ColumnName, Filter.SortOrderTypeEnum.None));
            filter.Criteria = new Filter.FieldOperator(Filter.FieldOperationType.Equal, lookupTableDataSet.LookupTables.LT_NAMEColumn.ColumnName, lookupTableObsValue);

            var xml = filter.GetXml();
            return xml;
        }

        /// <summary>
        /// Cuts the fault detail from 'LastError=' up to ' Instructions' and wraps it in a new
        /// exception; for example, '... LastError=X Instructions ...' yields 'LastError=X'. Without
        /// the marker, a generic message is thrown instead. Both paths log as critical and throw,
        /// so callers never continue past this call.
        /// </summary>
        private void HandlePSIExceptions(SoapException ex)
        {
            var innerExceptionText = "LastError=";
            var index = ex.Detail.InnerText.IndexOf(innerExceptionText, StringComparison.Ordinal);
            if (index >= 0)
            {
                innerExceptionText = ex.Detail.InnerText.Substring(index);
                var indexLastTag = innerExceptionText.IndexOf(" Instructions", StringComparison.Ordinal);
                innerExceptionText = innerExceptionText.Substring(0, indexLastTag);
                _context.Logger.Write(ELoggingLevel.Critical, "Update Project Server Failed due to inconsistent data processing: Exception type: '{0}'", innerExceptionText);
                throw new Exception(string.Format("Update Project Server Failed due to inconsistent data processing: Exception type: '{0}'", innerExceptionText), ex);
            }
            else
            {
                _context.Logger.Write(ELoggingLevel.Critical, "Update Project Server Failed due to inconsistent data processing, Unknown Exception");
                throw new Exception(string.Format("Update Project Server Failed due to inconsistent data processing: , Unknown Exception"), ex);
            }
        }

        /// <summary>
        /// Logs the message, plus the inner exception's message when present, then always throws a
        /// wrapping exception.
        /// </summary>
        private void HandlePSIExceptions(WebException ex)
        {
            if (ex.InnerException != null)
            {
                var innerMessage = ex.InnerException.Message;
                _context.Logger.Write(ELoggingLevel.Critical, "Update Project Server Failed due to Client/Server communication error(s): '{0}'\r\nInnerException:{1}", ex.Message, innerMessage);
            }
            else
                _context.Logger.Write(ELoggingLevel.Critical, "Update Project Server Failed due to Client/Server communication error(s): '{0}'", ex.Message);
            throw new Exception(string.Format("Update Project Server Failed due to Client/Server communication error(s): '{0}'", ex.Message), ex);
        }

        /// <summary>
        /// Returns the LT_VALUE_FULL strings of the in-use entries, or an empty list when there are
        /// none.
        /// </summary>
        private List<string> GetObsInUseUids()
        {
            var projectServerObsInUse = ObsFacade.GetProjectServerObsInUse(InstanceUrl, EpmConfigPath);
            if (projectServerObsInUse.Count > 0)
            {
                var result = projectServerObsInUse.Select(row => row.LT_VALUE_FULL);
                return new List<string>(result);
            }
            return new List<string>();
        }

        /// <summary>
        /// Compares column by column starting at index 1, so column 0 is never compared, and skips
        /// the bookkeeping columns in the ignore list, matched case-insensitively through ToLower.
        /// Values are compared as trimmed strings ignoring case, so ' Sales ' and 'sales' count as
        /// equal and cause no update. Both rows are read by position, so their tables need the same
        /// column order. The check stops at the first difference.
        /// </summary>
        private bool CheckRowsAreEqual(DataRow oldRow, DataRow newRow)
        {
            var valuesAreEqual = true;
            var ignoreColumnList = new[] { "created", "modified", "isvalid", "archive", "level", "isleaf" };

            for (var i = 1; i <= oldRow.ItemArray.Length - 1; i++)
            {
                var columnName = oldRow.Table.Columns[i].ColumnName.ToLower();
                if (ignoreColumnList.Contains(columnName))
                    continue;

                if (oldRow.Table.Columns[columnName].GetType() == typeof(decimal))
                {
                    if (decimal.Compare((decimal)oldRow[i], (decimal)newRow[i]) != 0)
                    {
                        valuesAreEqual = false;
                        break;
                    }
                }
                else
                {
                    if (string.Compare(oldRow[i].ToString().Trim(), newRow[i].ToString().Trim(), true) != 0)
                    {
                        valuesAreEqual = false;
                        break;
                    }
                }
            }

            return valuesAreEqual;
        }

        /// <summary>
        /// Sets EndDate to the Sunday on or before POVDate when the end date is empty, later than
        /// POVDate, or the row is not archived. Example: a Wednesday POVDate (DayOfWeek 3) gives
        /// POVDate minus 3 days, and a Sunday (0) is used as is.
        /// </summary>
        private void SetEndDateForInvalidObs(ObsRow row)
        {
            if (row.IsEndDateNull() || row.EndDate > _context.POVDate || !row.Archive)
                row.EndDate = _context.POVDate.DayOfWeek > 0 ? _context.POVDate.AddDays((int)_context.POVDate.DayOfWeek * -1) : _context.POVDate;
        }

        /// <summary>
        /// Reloads the reorganisation table on every call and copies Archive to the first entry
        /// whose OBSName_New matches, then saves the table. Failures are logged and not rethrown,
        /// so the caller carries on.
        /// </summary>
        private void UpdateObsReorgIsValid(ObsRow obsRow)
        {
            try
            {
                var obsReorganisationsDataTable = ObsFacade.GetObsReorganisations(_context.InstanceUrl, _context.EpmConfigPath);
                var obsreoRow = obsReorganisationsDataTable.Where(r => r.OBSName_New == obsRow.OBSName).DefaultIfEmpty(null).FirstOrDefault();
                    
                if (obsreoRow != null)
                {
                    obsreoRow.Archive = obsRow.Archive;        
                    ObsFacade.UpdateObsReorganisations(_context.InstanceUrl, _context.EpmConfigPath, obsReorganisationsDataTable);               
                }
            }
            catch (Exception ex)
            {
                StaticHelper.TraceException(ex, "Norvotor.Epm.Business.Obs.ProcessObsOperation.UpdateObsReorgIsValid");
                _context.Logger.Write(ELoggingLevel.Error, "Setting Archive for OBS Name {0} flag to {1} has failed.", obsRow.OBSName, obsRow.Archive);
            }
        }

        /// <summary>
        /// Returns the LT_STRUCT_UID of the first live value row whose full name equals the parent
        /// name, or null when there is none.
        /// </summary>
        private Guid? GetParentUID(LookupTableMultiLangDataSet lookupTableMultiLangDataSet, string obsParentValue)
        {
            var structUidColName = lookupTableMultiLangDataSet.LookupTableValues.LT_STRUCT_UIDColumn.ColumnName;
            var valueFullColName = lookupTableMultiLangDataSet.LookupTableValues.LT_VALUE_FULLColumn.ColumnName;
            var existingLutParentRow = lookupTableMultiLangDataSet.LookupTableValues.AsEnumerable()
                    .Where(row => row.RowState != DataRowState.Deleted && row[valueFullColName] != null && row[valueFullColName].ToString() == obsParentValue)
                    .DefaultIfEmpty(null).FirstOrDefault();
            if (existingLutParentRow != null)
            {
                return new Guid(existingLutParentRow[structUidColName].ToString());
            }
            return null;
        }

        /// <summary>
        /// 'A.B.C' has two separators, so it is level 3; a name without separators is level 1.
        /// </summary>
        private int GetObsLevel(string text, char separatorChar)
        {
            return text.ToCharArray().Count(t => t == separatorChar) + 1;
        }

        /// <summary>
        /// 'A.B.C' gives 'A.B', and a top-level name gives an empty string.
        /// </summary>
        public static string GetParent(string obs)
        {
            var result = string.Empty;
            if (obs.Contains(Separator))
            {
                result = obs.Substring(0, obs.LastIndexOf(Separator));
            }
            return result;
        }

        /// <summary>
        /// Numbers all live values from 1 in order of full name using the default string
        /// comparison, so 'A', 'A.B' and 'B' get 1, 2 and 3.
        /// </summary>
        private void SetSortIndexToLookupTableValues(ref LookupTableMultiLangDataSet lookupTableMultiLangDataSet)
        {
            var lutValueOrderedList = lookupTableMultiLangDataSet.LookupTableValues
                .AsEnumerable().Where(lrow => lrow.RowState != DataRowState.Deleted)
                .OrderBy(lrow => lrow["LT_VALUE_FULL"].ToString());
            var sortIndex = 1;
            foreach (var lrow in lutValueOrderedList)
            {
                lrow["LT_VALUE_SORT_INDEX"] = sortIndex;
                sortIndex++;
            }
        }

        /// <summary>
        /// Re-links each live value that has a parent to the struct UID of that parent's value, or
        /// to DBNull when the parent is not in the table. Top-level values are left unchanged. This
        /// repairs the links of values that were added before their parents.
        /// </summary>
        private void SetParentStructUid(ref LookupTableMultiLangDataSet lookupTableMultiLangDataSet)
        {
            foreach (LookupTableMultiLangDataSet.LookupTableValuesRow row in lookupTableMultiLangDataSet.LookupTableValues)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    var valueFull = row.LT_VALUE_FULL;
                    var parent = GetParent(valueFull);
                    if (!string.IsNullOrEmpty(parent))
                    {
                        var parentUid = GetParentUID(lookupTableMultiLangDataSet, parent);
                        var structRow = lookupTableMultiLangDataSet.LookupTableStructures.AsEnumerable().Where(s => s.RowState != DataRowState.Deleted && (Guid)s["LT_STRUCT_UID"] == row.LT_STRUCT_UID).DefaultIfEmpty(null).FirstOrDefault();

                        if (parentUid != null)
                        {
                            structRow["LT_PARENT_STRUCT_UID"] = parentUid;
                        }
                        else
                        {
                            structRow["LT_PARENT_STRUCT_UID"] = DBNull.Value;
                        }
                    }
                }
            }
        }
    }
}
