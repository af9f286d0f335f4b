/*
 * Merges an input table of file type to OBS pairs into the existing table in two passes, matching
 * rows on both TacticalFileTypeId and OBSName. The first pass adds pairs the existing table lacks
 * and restamps matched pairs whose compared columns differ. The second pass marks existing valid
 * pairs that the input no longer holds as invalid, so nothing is ever removed. Execute stores the
 * context in a field first, because every helper logs through it. The existing table is changed in
 * place and returned; nothing is written to storage here, and the row states carry the changes for
 * a later save.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using System;
using System.Data;
using System.Linq;
using Norvotor.Epm.Business.OBS;

namespace Norvotor.Epm.Business.FileTypeObs
{
    internal class ProcessFileTypesObsOperation : Operation
    {
        /// <summary>
        /// Assigned by Execute before either pass runs; the helpers read it for logging, so they
        /// cannot be used before Execute sets it.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;

        public ProcessFileTypesObsOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        {
        }

        public TacticalFileTypeObsDataTable Execute(Norvotor.Epm.Context.Context context,
            TacticalFileTypeObsDataTable existinFTObsgDataTable, TacticalFileTypeObsDataTable inputFTObsDataTable)
        {
            // Must come first: the catch blocks and helpers in both passes log through this field.
            _context = context;
            // The add/update pass runs before the reversed pass, so pairs just added match the
            // input and are not invalidated straight away.
            ProcessFileTypeObs(ref existinFTObsgDataTable, inputFTObsDataTable);
            DoFileTypesObsReversedProcessing(context, ref existinFTObsgDataTable, inputFTObsDataTable);

            return existinFTObsgDataTable;
        }

        private void ProcessFileTypeObs(ref TacticalFileTypeObsDataTable existingDataTable,
            TacticalFileTypeObsDataTable InputdataTable)
        {
            foreach (TacticalFileTypeObsRow newRow in InputdataTable.Rows)
            {
                try
                {
                    // Both the id and the OBS name must match, and the name comparison is case
                    // sensitive. DefaultIfEmpty(null) plus FirstOrDefault yields the first match
                    // or null; if the existing table holds the same pair twice, only the first one
                    // is updated.
                    var row = existingDataTable
                        .Where(r => r.TacticalFileTypeId == newRow.TacticalFileTypeId
                                && r.OBSName == newRow.OBSName)
                        .DefaultIfEmpty(null)
                        .FirstOrDefault();

                    if (row == null)
                    {
                        AddNewFileTypesObsRow(ref existingDataTable, newRow);
                    }
                    else
                    {
                        UpdateFileTypesObsRow(ref row, newRow);
                    }
                }
                catch (Exception ex)
                {
                    // A failure for one input row is logged as Critical and the loop moves on to
                    // the next row, so one bad row does not stop the merge.
                    _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Critical,
                        "Processing FileTypeObs Failed for row [{0} - {1}], exception: {2}",
                        newRow.TacticalFileTypeId, newRow.OBSName, ex.Message);
                }
            }
        }

        /// <summary>
        /// The new row gets only the id, OBS name, Created time and IsValid set to true; other
        /// columns keep their defaults. Because the row joins the existing table at once, an input
        /// pair that appears twice is added once and then takes the update path.
        /// </summary>
        private void AddNewFileTypesObsRow(ref TacticalFileTypeObsDataTable existingDataTable, TacticalFileTypeObsRow newRow)
        {
            try
            {
                var row = existingDataTable.NewTacticalFileTypeObsRow();

                row.TacticalFileTypeId = newRow.TacticalFileTypeId;
                row.OBSName = newRow.OBSName;
                row.Created = DateTime.Now;
                row.IsValid = true;

                // NewTacticalFileTypeObsRow returns a row that is not yet in the table, so this
                // check adds it exactly once.
                if (row.RowState == DataRowState.Detached)
                {
                    existingDataTable.Rows.Add(row);
                }
                _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Information,
                    "FileType '{0}' OBS '{1}' added.", row.TacticalFileTypeId, row.OBSName);
            }
            catch (Exception ex)
            {
                _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Warning,
                    "Adding FileType '{0}' OBS '{1}' Failed\r\n {2}.", newRow.TacticalFileTypeId,
                    newRow.OBSName, ex.Message);
            }
        }

        /// <summary>
        /// Nothing happens when the compared columns are equal. When they differ, the existing row
        /// is stamped Modified and set valid; no other column is copied across from the input row.
        /// </summary>
        private void UpdateFileTypesObsRow(ref TacticalFileTypeObsRow oldRow, TacticalFileTypeObsRow newRow)
        {
            if (!CheckRowsAreEqual(oldRow, newRow))
            {
                try
                {
                    // The log level reflects the state before the change: Warning when a
                    // previously invalid pair comes back, Information for a pair that was already
                    // valid.
                    if (!oldRow.IsValid)
                        _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Warning,
                        "FileType '{0}' OBS '{1}' reactivated.", oldRow.TacticalFileTypeId, oldRow.OBSName);
                    else
                        _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Information,
                       "FileType '{0}' OBS '{1}' updated.", oldRow.TacticalFileTypeId, oldRow.OBSName);

                    oldRow.Modified = DateTime.Now;
                    oldRow.IsValid = true;
                }
                catch (Exception ex)
                {
                    _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Warning,
                        "Updating FileType '{0}' OBS '{1}' Failed.\r\n {2}",
                        newRow.TacticalFileTypeId, newRow.OBSName, ex.Message);
                }
            }
        }

        /// <summary>
        /// Only rows that are currently valid and have no pair with the same id and OBS name in the
        /// input are touched; rows that are already invalid are skipped, so repeated runs do not
        /// restamp Modified.
        /// </summary>
        private void DoFileTypesObsReversedProcessing(Norvotor.Epm.Context.Context context,
            ref TacticalFileTypeObsDataTable existingDataTable, TacticalFileTypeObsDataTable inputDataTable)
        {
            foreach (var row in existingDataTable)
            {
                var inputRow = inputDataTable
                 .Where(inrow => inrow.TacticalFileTypeId == row.TacticalFileTypeId
                     & inrow.OBSName == row.OBSName)
                 .DefaultIfEmpty(null)
                 .FirstOrDefault();

                if (inputRow == null & row.IsValid)
                {
                    //invalidate
                    try
                    {
                        row.Modified = DateTime.Now;
                        row.IsValid = false;

                        _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Warning,
                            "FileType '{0}' OBS '{1}' no longer exported by MISKBC.",
                            row.TacticalFileTypeId, row.OBSName);
                    }
                    catch (Exception ex)
                    {
                        _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error,
                            "Reversed Processing Failed for FileType '{0}' OBS '{1}'.\r\n{2}",
                            row.TacticalFileTypeId, row.OBSName, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Compares two rows column by column, skipping the first column and the created and
        /// modified columns by their lower-cased names, and stops at the first difference. Both
        /// rows are read by the same column positions, so they must share one column layout.
        /// </summary>
        private bool CheckRowsAreEqual(DataRow oldRow, DataRow newRow)
        {
            var rowAreEqual = true;

            var excludedNames = new string[] { "created", "modified" }; //names of columns not to compare
            // With five columns, for example, i runs over positions 1 to 4 and position 0 is never
            // compared.
            for (int i = 1; i <= (oldRow.ItemArray.Length - 1); i++) //excludes first column.
            {
                var columnName = oldRow.Table.Columns[i].ColumnName.ToLower();

                if (!excludedNames.Contains(columnName))
                {
                    if (oldRow.Table.Columns[columnName].GetType() == typeof(System.Decimal))
                    {
                        if (Decimal.Compare((decimal)oldRow[i], (decimal)newRow[i]) != 0)
                        {
                            rowAreEqual = false;
                            break;
                        }
                    }
                    else
                    {
                        // The values are compared as trimmed text with case ignored, so "Dept.A "
                        // and "dept.a" count as equal. A DBNull value becomes an empty string.
                        if (String.Compare(oldRow[i].ToString().Trim(), newRow[i].ToString().Trim(), true) != 0)
                        {
                            rowAreEqual = false;
                            break;
                        }
                    }
                };
            }

            return rowAreEqual;
        }
    }
}
