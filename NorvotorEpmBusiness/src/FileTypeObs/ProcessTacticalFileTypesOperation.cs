/*
 * Merges an input table of tactical file types into the existing table, matching rows on
 * TacticalFileTypeId alone. The first pass uses a map from row position to id, built once from the
 * existing rows, to decide whether to add each input row or update the one it matches. The second
 * pass marks valid existing rows whose id is missing from the input as invalid instead of deleting
 * them. Execute stores the context for the helpers' logging, changes the existing table in place
 * and returns it; nothing is saved here.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Norvotor.Epm.Business.FileTypeObs
{
    internal class ProcessTacticalFileTypesOperation : Operation
    {
        /// <summary>
        /// Maps each existing row's position to its TacticalFileTypeId; it is rebuilt at the start
        /// of every ProcessTacticalFileType call.
        /// </summary>
        private Dictionary<int, decimal> indexedTacticalFileTypeList;
        private Norvotor.Epm.Context.Context _context;

        public ProcessTacticalFileTypesOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        { }

        public TacticalFileTypeDataTable Execute(Norvotor.Epm.Context.Context context,
            TacticalFileTypeDataTable existingTFTDataTable, TacticalFileTypeDataTable inputTFTDataTable)
        {
            // Must be set before either pass, because both passes log through this field.
            _context = context;
            // Adding and updating run before the reversed pass, so rows added from the input are
            // found there and stay valid.
            ProcessTacticalFileType(ref existingTFTDataTable, inputTFTDataTable);
            DoTacticalFileTypeReversedProcessing(context, ref existingTFTDataTable, inputTFTDataTable);

            return existingTFTDataTable;
        }


        private void ProcessTacticalFileType(ref TacticalFileTypeDataTable existingDataTable, TacticalFileTypeDataTable InputdataTable)
        {
            // The map is built once, before the loop, so rows added during the loop are not in it,
            // and an id repeated in the input adds one new row for each time it occurs.
            indexedTacticalFileTypeList = CreateIdIndexedList(existingDataTable);

            foreach (TacticalFileTypeRow newRow in InputdataTable.Rows)
            {
                // -1 means the id was not found among the existing rows.
                var rowID = GetIdFromIndexedList(indexedTacticalFileTypeList, newRow.TacticalFileTypeId);
                if (rowID == -1)
                {
                    AddNewTacticalFileTypeRow(ref existingDataTable, newRow);
                }
                else
                {
                    // The map holds row positions. Added rows go on the end of the table, so
                    // positions taken before the loop still point at the same rows.
                    var row = existingDataTable[rowID];
                    UpdateTacticalFileTypeRow(ref row, newRow);
                }
            }
        }

        /// <summary>
        /// Copies only the id and Description, sets Created and marks the row valid; other columns
        /// keep their defaults. A failure is logged as Warning and the row is skipped.
        /// </summary>
        private void AddNewTacticalFileTypeRow(ref TacticalFileTypeDataTable existingDataTable, TacticalFileTypeRow newRow)
        {
            try
            {
                var row = existingDataTable.NewTacticalFileTypeRow();

                row.TacticalFileTypeId = newRow.TacticalFileTypeId;
                row.Description = newRow.Description;
                row.Created = DateTime.Now;
                row.IsValid = true;

                // A freshly created row is detached until it is added here, which puts it into the
                // Added state for a later save.
                if (row.RowState == DataRowState.Detached)
                {
                    existingDataTable.Rows.Add(row);
                }

                _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Information,
                    " FileType row Added [{0}]", row.TacticalFileTypeId);
            }
            catch (Exception excp)
            {
                _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Warning,
                    "Adding FileType Row [{0}] Failed\r\n {1}",
                    newRow.TacticalFileTypeId, excp.Message);
            }
        }

        /// <summary>
        /// Runs only when a compared column differs. It then copies Description, stamps Modified
        /// and sets IsValid, so a previously invalid row whose values changed is brought back to
        /// valid.
        /// </summary>
        private void UpdateTacticalFileTypeRow(ref TacticalFileTypeRow oldRow, TacticalFileTypeRow newRow)
        {
            if (!CheckRowsAreEqual(oldRow, newRow))
            {
                try
                {
                    oldRow.Description = newRow.Description;
                    oldRow.Modified = DateTime.Now;
                    oldRow.IsValid = true;

                    _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Information,
                        " FileType row Updated [{0}]", oldRow.TacticalFileTypeId);
                }
                catch (Exception excp)
                {
                    _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Warning,
                        "Updating FileType Row [{0}] Failed\r\n {1}",
                        newRow.TacticalFileTypeId, excp.Message);
                }
            }
        }

        /// <summary>
        /// Walks every existing row, including those added in the first pass, and invalidates only
        /// valid rows whose id is absent from the input. Rows that are already invalid are left as
        /// they are.
        /// </summary>
        private void DoTacticalFileTypeReversedProcessing(Norvotor.Epm.Context.Context context,
            ref TacticalFileTypeDataTable existingDataTable, TacticalFileTypeDataTable inputDataTable)
        {
            foreach (var row in existingDataTable)
            {
                var inputRow = inputDataTable
                    .Where(inrow => inrow.TacticalFileTypeId == row.TacticalFileTypeId)
                    .DefaultIfEmpty(null)
                    .FirstOrDefault();
                if (inputRow == null & row.IsValid)
                {
                    //invalidate
                    try
                    {
                        row.Modified = DateTime.Now;
                        row.IsValid = false;
                        _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Information,
                        "FileType row [{0}] is no longer exported by MISKBC",
                        row.TacticalFileTypeId);
                    }
                    catch (Exception excp)
                    {
                        _context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Warning,
                            "Reversed Processing FileType row Update Failed for record [{0}]\r\n{1}",
                            row.TacticalFileTypeId, excp.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Scans the whole map for an entry whose value equals the id and returns its key, which is
        /// a row position, or -1 when there is none. With ids 10, 20 and 30 the map is {0:10, 1:20,
        /// 2:30}, so 20 gives 1 and 40 gives -1.
        /// </summary>
        private int GetIdFromIndexedList(Dictionary<int, decimal> indexedList, decimal newRowID)
        {
            var data = indexedList.Where(item => item.Value == newRowID);
            var key = data
                .DefaultIfEmpty(new KeyValuePair<int, decimal>(-1, -1))
                .FirstOrDefault()
                .Key;

            return key;
        }

        /// <summary>
        /// Position i in the table becomes key i, so keys run from 0 to Count-1. An empty table
        /// gives an empty map, and then every input row is added.
        /// </summary>
        private Dictionary<int, decimal> CreateIdIndexedList(TacticalFileTypeDataTable existingDataTable)
        {
            var indexedList = new Dictionary<int, decimal>();
            for (int i = 0; i < existingDataTable.Rows.Count; i++)
            {
                indexedList.Add(i, existingDataTable[i].TacticalFileTypeId);
            }

            return indexedList;
        }

        /// <summary>
        /// Compares two rows column by column, skipping the first column and the created and
        /// modified columns by their lower-cased names, and stops at the first difference. Both
        /// rows are read by the same positions, so they must share one column layout.
        /// </summary>
        private bool CheckRowsAreEqual(DataRow oldRow, DataRow newRow)
        {
            var rowAreEqual = true;

            var excludedNames = new string[] { "created", "modified" }; //names of columns not to compare
            for (int i = 1; i <= (oldRow.ItemArray.Length - 1); i++) //excludes first column.
            {
                var columnName = oldRow.Table.Columns[i].ColumnName.ToLower();

                if (!excludedNames.Contains(columnName))
                {
                    var str = oldRow.Table.Columns[columnName].GetType().ToString();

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
                        // The values are compared as trimmed text with case ignored, so "Report "
                        // and "report" count as equal and an update is skipped.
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
