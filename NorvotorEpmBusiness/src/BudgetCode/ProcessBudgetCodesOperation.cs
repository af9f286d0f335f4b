/*
 * Merges an input table of budget codes into the table of existing ones and returns the existing
 * table with its rows changed, added or deleted, ready to save. Execute first loads the codes
 * reported as in use and flags rows in both tables with an InUse column. When matching by Level2,
 * it also adds a computed key column to both tables. Process then walks the input rows: a name
 * match updates the existing row, a Level2 key match on a row already present replaces it, and
 * anything else is added. DoReversedProcessing finally deletes existing rows missing from the
 * input file, or archives them when they are still in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Common.Enumerables.Batch;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.BudgetCode
{
    /// <summary>
    /// Execute resets the fields at its start and the private helpers read them, so each Execute
    /// call works on the state it set itself.
    /// </summary>
    internal class ProcessBudgetCodesOperation : Operation
    {
        /// <summary>
        /// Set by Execute and used only for its Logger, when a step fails or reports a change.
        /// </summary>
        private Context.Context _context;
        /// <summary>
        /// Name of the bool column that SetBudgetCodesInUseColumnValue adds to both tables and
        /// DeleteForReAssigning reads.
        /// </summary>
        private const string InUse = "InUse";
        /// <summary>
        /// Names of the codes reported in use. They are matched exactly, case included, when
        /// flagging rows, and ordinally when deciding between delete and archive.
        /// </summary>
        private List<string> _budgetCodesInuse;
        /// <summary>
        /// Names from the input file, looked up by trimmed name. DoReversedProcessing drops or
        /// archives existing rows whose trimmed name is not a key here.
        /// </summary>
        private Dictionary<string, bool> _budgetCodesInInputFile;
        /// <summary>
        /// Column the Level2 search compares: the computed key column in Level2 mode, otherwise the
        /// table's budget code name column.
        /// </summary>
        private string _level2BudgetCodeNameKeyColName = string.Empty;

        public ProcessBudgetCodesOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>
        /// Adds columns to both tables, so a given pair of tables can go through Execute only once.
        /// Adding an existing column name a second time makes DataColumnCollection.Add throw.
        /// </summary>
        public BudgetCodeDataTable Execute(Context.Context context, BudgetCodeDataTable existingDataTable,
            BudgetCodeDataTable inputDataTable, EBudgetCodeKey budgetCodeKey, 
            Dictionary<string, bool> budgetCodesInInputFile)
        {
            _context = context;
            // Loaded first because both the InUse flags and the final delete-or-archive decision
            // depend on it.
            _budgetCodesInuse = GetBudgetCodesInUse();
            _budgetCodesInInputFile = budgetCodesInInputFile;

            // Must run before Process, since reassigning reads InUse from the old row.
            SetBudgetCodesInUseColumnValue(ref existingDataTable, ref inputDataTable, _budgetCodesInuse);

            if (budgetCodeKey == EBudgetCodeKey.Level2)
            {
                _level2BudgetCodeNameKeyColName = "Level2BudgetCodeNameKey";
                // Example: for "PRJ.4711" the key column holds "4711" in both tables, so an input
                // "NEW.4711" can be paired with that existing row.
                AddLevel2KeyColumn(ref existingDataTable, ref inputDataTable, _budgetCodesInuse);
            }
            else
            {
                // In this mode the Level2 search compares budget code names, the same values the
                // Level1 search in Process has already tried.
                _level2BudgetCodeNameKeyColName = existingDataTable.BudgetCodeNameColumn.ColumnName;
            }

            Process(existingDataTable, inputDataTable);
            // Old rows left in place by a reassignment because they are in use are archived here
            // when their name is not in the input file.
            DoReversedProcessing(ref existingDataTable, inputDataTable);

            return existingDataTable;
        }

        /// <summary>
        /// Tries three outcomes in order for each input row, and the first that applies wins:
        /// update the same-named row, reassign a pre-existing row that shares the Level2 key, or
        /// add a new row.
        /// </summary>
        private void Process(BudgetCodeDataTable existingDataTable, BudgetCodeDataTable inputDataTable)
        {
            foreach (BudgetCodeRow row in inputDataTable)
            {
                // Name match ignoring case, skipping rows that are already deleted.
                BudgetCodeRow rowExists = SearchRowByBudgetCodeName(existingDataTable, row, EBudgetCodeKey.Level1);
                if (rowExists != null)
                {
                    UpdateRow(rowExists, row);
                    continue;
                }

                // Only reached when no existing row has the same name.
                rowExists = SearchRowByBudgetCodeName(existingDataTable, row, EBudgetCodeKey.Level2);
                // Excluding Added rows stops a code added earlier in this same loop from being
                // replaced by a later input row with the same key. For example, inputs "A.1" and
                // "B.1" with no existing "x.1" are both added.
                if ((rowExists != null) && (rowExists.RowState != System.Data.DataRowState.Added))
                {
                    ReassignBudgetCode(ref existingDataTable, rowExists, row);
                    continue;
                }
                AddNewRow(ref existingDataTable, row);
            }
        }

        /// <summary>
        /// Copies each nullable field from the input row, keeping nulls as nulls. It then stamps
        /// Created with the local time, clears Modified and marks the row valid and not archived.
        /// Any exception is logged with the code name and swallowed, so Process moves on to the
        /// next input row.
        /// </summary>
        private void AddNewRow(ref BudgetCodeDataTable existingDataTable, BudgetCodeRow newRow)
        {
            try
            {
                // Add new row
                var row = existingDataTable.NewBudgetCodeRow();
                // The name is copied as is, without trimming.
                row.BudgetCodeName = newRow.BudgetCodeName;

                if (newRow.IsDescriptionNull())
                {
                    row.SetDescriptionNull();
                }
                else
                {
                    row.Description = newRow.Description;
                }

                if (newRow.IsCheckBudgetNull())
                {
                    row.SetCheckBudgetNull();
                }
                else
                {
                    row.CheckBudget = newRow.CheckBudget;
                }

                if (newRow.IsStatusDescriptionNull())
                {
                    row.SetStatusDescriptionNull();
                }
                else
                {
                    row.StatusDescription = newRow.StatusDescription;
                }

                if (newRow.IsStatusPresentationNull())
                {
                    row.SetStatusPresentationNull();
                }
                else
                {
                    row.StatusPresentation = newRow.StatusPresentation;
                }

                if (newRow.IsSteeringCommitteeIDNull())
                {
                    row.SetSteeringCommitteeIDNull();
                }
                else
                {
                    row.SteeringCommitteeID = newRow.SteeringCommitteeID;
                }

                if (newRow.IsSteeringCommitteeNameNull())
                {
                    row.SetSteeringCommitteeNameNull();
                }
                else
                {
                    row.SteeringCommitteeName = newRow.SteeringCommitteeName;
                }

                if (newRow.IsTacticalFileTypeIDNull())
                {
                    row.SetTacticalFileTypeIDNull();
                }
                else
                {
                    row.TacticalFileTypeID = newRow.TacticalFileTypeID;
                }

                if (newRow.IsTimeRegistrationStatusNull())
                {
                    row.SetTimeRegistrationStatusNull();
                }
                else
                {
                    row.TimeRegistrationStatus = newRow.TimeRegistrationStatus;
                }

                if (newRow.IsStartTimeRegistrationPeriodNull())
                {
                    row.SetStartTimeRegistrationPeriodNull();
                }
                else
                {
                    row.StartTimeRegistrationPeriod = newRow.StartTimeRegistrationPeriod;
                }

                if (newRow.IsEndTimeRegistrationPeriodNull())
                {
                    newRow.SetEndTimeRegistrationPeriodNull();
                }
                else
                {
                    row.EndTimeRegistrationPeriod = newRow.EndTimeRegistrationPeriod;
                }

                if (newRow.IsDescriptionNull())
                {
                    row.SetDescriptionNull();
                }
                else
                {
                    row.Description = newRow.Description;
                }

                if (newRow.IsDescriptionNull())
                {
                    row.SetDescriptionNull();
                }
                else
                {
                    row.Description = newRow.Description;
                }

                if (newRow.IsResponsiblePlannerNull())
                {
                    row.SetResponsiblePlannerNull();
                }
                else
                {
                    row.ResponsiblePlanner = newRow.ResponsiblePlanner;
                }

                // Local time, not UTC.
                row.Created = DateTime.Now;
                row.SetModifiedNull();

                row.Level = newRow.Level;
                row.Archive = false;
                row.IsValid = true;

                // NewBudgetCodeRow gives a row that is not yet in the table. It is attached only
                // here, after every field is set, so a failure above leaves the table without the
                // row.
                if (row.RowState == System.Data.DataRowState.Detached)
                {
                    existingDataTable.AddBudgetCodeRow(row);
                }
            }
            catch (Exception ex)
            {
                _context.Logger.Write(ELoggingLevel.Error, "Failed to add BudgetCode '{0}', exception: {1}",
                    new object[] { newRow.BudgetCodeName, ex.Message });
            }
        }

        /// <summary>
        /// Leaves the row untouched when CheckRowsAreEqual finds no difference, so Modified only
        /// moves when data changed; otherwise it copies the input fields over the existing row.
        /// Errors are logged and swallowed, and any fields assigned before the failure keep their
        /// new values.
        /// </summary>
        private void UpdateRow(BudgetCodeRow oldRow, BudgetCodeRow newRow)
        {
            try
            {
                // BudgetCodeName is not copied, because Process calls this only after a name match
                // that ignores case, so the existing spelling is kept.
                if (!CheckRowsAreEqual(oldRow, newRow))
                {
                    if (newRow.IsDescriptionNull())
                    {
                        oldRow.SetDescriptionNull();
                    }
                    else
                    {
                        oldRow.Description = newRow.Description;
                    }

                    if (newRow.IsCheckBudgetNull())
                    {
                        oldRow.SetCheckBudgetNull();
                    }
                    else
                    {
                        oldRow.CheckBudget = newRow.CheckBudget;
                    }

                    if (newRow.IsStatusDescriptionNull())
                    {
                        oldRow.SetStatusDescriptionNull();
                    }
                    else
                    {
                        oldRow.StatusDescription = newRow.StatusDescription;
                    }

                    if (newRow.IsStatusPresentationNull())
                    {
                        oldRow.SetStatusPresentationNull();
                    }
                    else
                    {
                        oldRow.StatusPresentation = newRow.StatusPresentation;
                    }

                    if (newRow.IsSteeringCommitteeIDNull())
                    {
                        oldRow.SetSteeringCommitteeIDNull();
                    }
                    else
                    {
                        oldRow.SteeringCommitteeID = newRow.SteeringCommitteeID;
                    }

                    if (newRow.IsSteeringCommitteeNameNull())
                    {
                        oldRow.SetSteeringCommitteeNameNull();
                    }
                    else
                    {
                        oldRow.SteeringCommitteeName = newRow.SteeringCommitteeName;
                    }

                    if (newRow.IsTacticalFileTypeIDNull())
                    {
                        oldRow.SetTacticalFileTypeIDNull();
                    }
                    else
                    {
                        oldRow.TacticalFileTypeID = newRow.TacticalFileTypeID;
                    }

                    if (newRow.IsTimeRegistrationStatusNull())
                    {
                        oldRow.SetTimeRegistrationStatusNull();
                    }
                    else
                    {
                        oldRow.TimeRegistrationStatus = newRow.TimeRegistrationStatus;
                    }

                    if (newRow.IsStartTimeRegistrationPeriodNull())
                    {
                        oldRow.SetStartTimeRegistrationPeriodNull();
                    }
                    else
                    {
                        oldRow.StartTimeRegistrationPeriod = newRow.StartTimeRegistrationPeriod;
                    }

                    if (newRow.IsEndTimeRegistrationPeriodNull())
                    {
                        oldRow.SetEndTimeRegistrationPeriodNull();
                    }
                    else
                    {
                        oldRow.EndTimeRegistrationPeriod = newRow.EndTimeRegistrationPeriod;
                    }

                    if (newRow.IsDescriptionNull())
                    {
                        oldRow.SetDescriptionNull();
                    }
                    else
                    {
                        oldRow.Description = newRow.Description;
                    }

                    if (newRow.IsDescriptionNull())
                    {
                        oldRow.SetDescriptionNull();
                    }
                    else
                    {
                        oldRow.Description = newRow.Description;
                    }

                    if (newRow.IsResponsiblePlannerNull())
                    {
                        oldRow.SetResponsiblePlannerNull();
                    }
                    else
                    {
                        oldRow.ResponsiblePlanner = newRow.ResponsiblePlanner;
                    }

                    // These lines also re-validate and un-archive a row that an earlier run had
                    // archived.
                    oldRow.Modified = DateTime.Now;
                    oldRow.Level = newRow.Level;
                    oldRow.Archive = false;
                    oldRow.IsValid = true;
                }
            }
            catch (Exception ex)
            {
                _context.Logger.Write(ELoggingLevel.Error, "Failed to update BudgetCode '{0}', exception: {1}",
                    new object[] { newRow.BudgetCodeName, ex.Message });
            }
        }

        /// <summary>
        /// Replaces an existing code with a new one that shares its Level2 key. The old row is
        /// deleted when it is not in use, a new row is added from the input, and the new row takes
        /// over the old Created time with Modified set to now. An old row still in use stays in the
        /// table for the reverse pass.
        /// </summary>
        private void ReassignBudgetCode(ref BudgetCodeDataTable existingDataTable, BudgetCodeRow oldRow, BudgetCodeRow newRow)
        {
            try
            {
                // Read before the delete, since the current values of a deleted row can no longer
                // be read.
                var dtCreated = oldRow.Created;
                _context.Logger.Write(ELoggingLevel.Verbose, "Budget code '{0}' reassigned to '{1}' ", 
                    new object[] { oldRow.BudgetCodeName, newRow.BudgetCodeName });

                DeleteForReAssigning(oldRow);

                AddNewRow(ref existingDataTable, newRow);
                // Looks the new row up by name because AddNewRow returns nothing; the result is
                // null when AddNewRow failed and logged.
                var addedRow = SearchRowByBudgetCodeName(existingDataTable, newRow, EBudgetCodeKey.Level1);
                if (addedRow != null)
                {
                    addedRow.Modified = DateTime.Now;
                    addedRow.Created = dtCreated;
                }
            }
            catch (Exception ex)
            {
                _context.Logger.Write(ELoggingLevel.Error, "Failed to add BudgetCode '{0}', exception: {1}",
                    new object[]{ newRow.BudgetCodeName, ex.Message });
            }
        }

        /// <summary>
        /// Rows still in use are kept for the reverse pass. The cast relies on InUse holding a
        /// value, which is the case because Process passes only rows that were present before this
        /// run.
        /// </summary>
        private void DeleteForReAssigning(BudgetCodeRow oldRow)
        {
            if (!(bool)oldRow[InUse])
            {
                oldRow.Delete();
            }
        }

        /// <summary>
        /// Works on a snapshot taken with Select, so rows can be deleted during the loop. Deleted
        /// rows are skipped because their fields can no longer be read.
        /// </summary>
        private void DoReversedProcessing(ref BudgetCodeDataTable existingDataTable, BudgetCodeDataTable inputDataTable)
        {
            var allExisting = existingDataTable.Select();

            for (int i = 0; i < allExisting.Length; i++) 
            {
                var existingRow = (BudgetCodeRow)allExisting[i];
                if (existingRow.RowState != System.Data.DataRowState.Deleted)
                {
                    // The input lookup uses the trimmed name; whether case matters depends on the
                    // comparer of the dictionary passed to Execute.
                    if (!_budgetCodesInInputFile.ContainsKey(existingRow.BudgetCodeName.Trim()))
                    {
                        // Here the name is not trimmed and the match is ordinal, so it must equal
                        // the in-use name exactly.
                        if (!_budgetCodesInuse.Where(bc => bc.Equals(existingRow.BudgetCodeName, StringComparison.Ordinal)).Any())
                        {
                            _context.Logger.Write(ELoggingLevel.Verbose, "BudgetCode '{0}' deleted",
                                new object[] { existingRow.BudgetCodeName });
                            existingRow.Delete();
                        }
                        else
                        {
                            // In-use codes are kept rather than deleted: they are marked invalid,
                            // archived and closed for time registration.
                            existingRow.IsValid = false;
                            existingRow.Archive = true;
                            existingRow.TimeRegistrationStatus = "Closed";
                            existingRow.Modified = DateTime.Now;
                            _context.Logger.Write(ELoggingLevel.Verbose,
                                "Info: '{0}' marked as invalid. Budget code still in use in project plan",
                                    new object[] { existingRow.BudgetCodeName });
                        }
                    }
                }
            }
        }

        #region Naive Comparison

        /// <summary>
        /// Returns true when every compared column holds the same text after trimming, ignoring
        /// case, and stops at the first difference. Column 0 is never compared because the loop
        /// starts at 1. A column is skipped when its lower-cased name is in the skipped list, such
        /// as created, modified or isvalid. Columns are paired by position, so both tables need the
        /// same column order.
        /// </summary>
        private bool CheckRowsAreEqual(System.Data.DataRow oldRow, System.Data.DataRow newRow)
        {
            bool retVal = true;
            string[] skipped = new[] { "created", "modified", "isvalid", "Archive", "Level", "cmmBudgetCodeNameKey", InUse };

            for (int i = 1; i <= oldRow.ItemArray.Length - 1; i++)
            {
                var colName = oldRow.Table.Columns[i].ColumnName.ToLower();

                if (!skipped.Contains(colName))
                {
                    if (oldRow.Table.Columns[colName].GetType() == typeof(decimal))
                    {
                        if (decimal.Compare((decimal)oldRow[i], (decimal)newRow[i]) != 0)
                        {
                            retVal = false;
                            break;
                        }
                    }
                    else
                    {
                        // DBNull becomes an empty string, so a null and a blank value count as
                        // equal, as do "Open" and " open ".
                        if (string.Compare(oldRow[i].ToString().Trim(), newRow[i].ToString().Trim(), true) != 0)
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// Returns the first non-deleted row that matches the given row, or null. Level1 compares
        /// budget code names ignoring case. Any other level compares the column named by
        /// _level2BudgetCodeNameKeyColName and needs that value to be non-empty in the candidate
        /// row, so codes with no dot never match by key.
        /// </summary>
        private BudgetCodeRow SearchRowByBudgetCodeName(BudgetCodeDataTable dataTable, BudgetCodeRow row, EBudgetCodeKey level)
        {
            if (level == EBudgetCodeKey.Level1)
                return dataTable
                    .Where(r => (r.RowState != System.Data.DataRowState.Deleted) && (string.Compare(r.BudgetCodeName, row.BudgetCodeName, true) == 0))
                    .DefaultIfEmpty(null)
                    .FirstOrDefault();
            else
                return dataTable
                    .Where(r => (r.RowState != System.Data.DataRowState.Deleted) && (string.Compare(r[_level2BudgetCodeNameKeyColName].ToString(), row[_level2BudgetCodeNameKeyColName].ToString(), true) == 0)
                     && (!string.IsNullOrEmpty(r[_level2BudgetCodeNameKeyColName].ToString())))
                    .DefaultIfEmpty(null)
                    .FirstOrDefault();
        }

        /// <summary>
        /// Adds the InUse column to both tables and sets it false on every row. It then sets it
        /// true on the first row whose name equals an in-use code exactly, case included, so a code
        /// listed with different case or spacing leaves its row false.
        /// </summary>
        private void SetBudgetCodesInUseColumnValue(
            ref BudgetCodeDataTable existingDataTable, 
            ref BudgetCodeDataTable inputDataTable, List<string> budgetCodesInUse)
        {
            // Must run once per table; a second Add with the same name throws.
            existingDataTable.Columns.Add(new System.Data.DataColumn(InUse, typeof(bool)));
            foreach (BudgetCodeRow row in existingDataTable)
            {
                row[InUse] = false;
            }

            foreach (var budgetCodeInUse in budgetCodesInUse)
            {
                var row = existingDataTable.Where(r => r.BudgetCodeName == budgetCodeInUse).DefaultIfEmpty(null).FirstOrDefault();
                if (row != null)
                    row[InUse] = true;
            }

            inputDataTable.Columns.Add(new System.Data.DataColumn(InUse, typeof(bool)));
            foreach (BudgetCodeRow row in inputDataTable)
            {
                row[InUse] = false;
            }

            foreach (var budgetCodeInUse in budgetCodesInUse)
            {
                var row = inputDataTable.Where(r => r.BudgetCodeName == budgetCodeInUse).DefaultIfEmpty(null).FirstOrDefault();
                if (row != null)
                    row[InUse] = true;
            }
        }

        /// <summary>
        /// Fills the key column from each row's name with GetLevel2Key. It must run after
        /// _level2BudgetCodeNameKeyColName is set, because that field names the new column.
        /// </summary>
        private void AddLevel2KeyColumn(
            ref BudgetCodeDataTable existingDataTable,
            ref BudgetCodeDataTable inputDataTable, List<string> budgetCodesInUse)
        {
            // Add the calculated Level2Key to in existing budgetcodes
            existingDataTable.Columns.Add(new System.Data.DataColumn(_level2BudgetCodeNameKeyColName, typeof(string)));
            foreach (BudgetCodeRow row in existingDataTable)
            {
                row[_level2BudgetCodeNameKeyColName] = GetLevel2Key(row.BudgetCodeName);
            }

            // Add the calculated Level2Key to in input budgetcodes
            inputDataTable.Columns.Add(new System.Data.DataColumn(_level2BudgetCodeNameKeyColName, typeof(string)));
            foreach (BudgetCodeRow row in inputDataTable)
            {
                row[_level2BudgetCodeNameKeyColName] = GetLevel2Key(row.BudgetCodeName);
            }
        }

        /// <summary>
        /// Runs a separate operation against the same instance and config path and keeps only the
        /// code names, duplicates included.
        /// </summary>
        private List<string> GetBudgetCodesInUse()
        {
            var budgetCodesInUseOperation = new GetBudgetCodesInUseOperation(InstanceUrl, EpmConfigPath);
            var budgetCodesInUse = budgetCodesInUseOperation.Execute();

            return budgetCodesInUse.Select(x => x.BudgetCode).ToList();
        }

        /// <summary>
        /// Returns the text after the first dot, or an empty string when there is no dot. For
        /// example, "PRJ.12.A" gives "12.A", and "PRJ." gives an empty string, so that row gets no
        /// Level2 match.
        /// </summary>
        private string GetLevel2Key(string budgetCodeName)
        {
            if (budgetCodeName.Contains('.'))
            {
                int beginIndex = budgetCodeName.IndexOf('.') + 1;
                return budgetCodeName.Substring(beginIndex, budgetCodeName.Length - beginIndex);
            }
            return string.Empty;
        }
    }
}
