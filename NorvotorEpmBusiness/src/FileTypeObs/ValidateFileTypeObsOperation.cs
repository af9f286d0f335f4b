/*
 * Filters an input table of file type to OBS pairs, deleting each row whose OBS name is empty,
 * begins or ends with the separator, contains two separators in a row, holds characters other than
 * letters, digits, underscore or dots, or is not in the OBS list read from the data layer. Each
 * rejection is logged as Error. The checks run in that order, and continue stops at the first one
 * that fails. The same table comes back with only the accepted rows still live.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Norvotor.Epm.Business.FileTypeObs
{
    internal class ValidateFileTypeObsOperation : Operation
    {
        /// <summary>
        /// OBS names are dot-separated paths, so this character may not lead, trail or appear twice
        /// in a row.
        /// </summary>
        private const char separator = '.';

        public ValidateFileTypeObsOperation(string instanceUrl, string epmConfigPath) :
            base(instanceUrl, epmConfigPath)
        {
        }

        public TacticalFileTypeObsDataTable Execute(Norvotor.Epm.Context.Context context, TacticalFileTypeObsDataTable inputDataTable)
        {
            List<string> sortedOBSList = CreateObsOrderedList();

            string ruleColumn = inputDataTable.OBSNameColumn.ColumnName;
            string ftColumn = inputDataTable.TacticalFileTypeIdColumn.ColumnName;

            // Two separators side by side, so a name such as "A..B" is rejected.
            string scope = separator.ToString() + separator.ToString();
            // The loop runs backwards because deleting a row that was added and never saved
            // removes it from the table, which would shift the positions of the rows after it.
            for (int i = inputDataTable.Count - 1; i >= 0; i--)
            {
                #region validation
                // RowIsValid keeps the checks off rows that are already deleted or detached, whose
                // values cannot be read.
                if (RowIsValid(inputDataTable[i]) &&
                    string.IsNullOrEmpty(inputDataTable[i].OBSName))
                {
                    context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error,
                   "Invalid value for OBS Name: OBS name is empty, insert/update aborted.",
                   inputDataTable[i].OBSName);

                    inputDataTable[i].Delete();
                    continue;
                }

                if (RowIsValid(inputDataTable[i]) &&
                   inputDataTable[i].OBSName.EndsWith(separator.ToString()))
                {
                    context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error,
                       "Invalid value for OBS Name '{0}' insert/update aborted.",
                       inputDataTable[i].OBSName);

                    inputDataTable[i].Delete();
                    continue;
                }

                if (RowIsValid(inputDataTable[i]) &&
                    inputDataTable[i].OBSName.StartsWith(separator.ToString()))
                {
                    context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error,
                       "Invalid value for OBS Name '{0}' insert/update aborted.",
                       inputDataTable[i].OBSName);

                    inputDataTable[i].Delete();
                    continue;
                }

                if (RowIsValid(inputDataTable[i]) &&
                    inputDataTable[i].OBSName.Contains(scope))
                {
                    context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error,
                       "Invalid value for OBS Name '{0}' insert/update aborted.",
                       inputDataTable[i].OBSName);

                    inputDataTable[i].Delete();
                    continue;
                }

                if (RowIsValid(inputDataTable[i]) &&
                    !ObsContainsValidCharacters(inputDataTable[i].OBSName))
                {
                    context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error,
                       "Invalid characters in OBS Name '{0}' insert/update aborted.",
                       inputDataTable[i].OBSName);

                    inputDataTable[i].Delete();
                    continue;
                }

                // This check runs last, after the name is known to be non-empty and well formed.
                // An empty result from the lookup means the name is unknown.
                if (RowIsValid(inputDataTable[i]) &&
                    string.IsNullOrEmpty(FindKeyInList(sortedOBSList, inputDataTable[i].OBSName)))
                {
                    context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error,
                       "OBS Name {0} for FileType {1} is not known in MISKBC_OBS. Insert/update aborted.",
                       inputDataTable[i].OBSName,
                       inputDataTable[i].TacticalFileTypeId);
                    inputDataTable[i].Delete();
                    continue;
                }
                #endregion validation
            }

            return inputDataTable;
        }

        /// <summary>
        /// Reads every OBS name through the OBS table adapter once per Execute call and sorts the
        /// names with the default string comparer.
        /// </summary>
        private List<string> CreateObsOrderedList()
        {
            var adapter = new ObsTableAdapter(InstanceUrl, EpmConfigPath);
            var obsList = adapter.GetObs().Select(data => data.OBSName).ToList();
            obsList.Sort();

            return obsList;
        }

        /// <summary>
        /// Looks for an exact, case-sensitive match and returns the empty string when there is
        /// none, which is the caller's sign that the name is unknown.
        /// </summary>
        private string FindKeyInList(List<string> keyLists, string key)
        {
            var firstElement = keyLists
                .Where(t => t == key)
                .DefaultIfEmpty(string.Empty)
                .FirstOrDefault();

            return firstElement;
        }

        private bool RowIsValid(TacticalFileTypeObsRow row)
        {
            return row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached;
        }

        /// <summary>
        /// The pattern allows empty matches, so Matches splits the name into runs of allowed
        /// characters. The name passes only if one run is the whole name: "Dept.A1" is one run and
        /// passes, while "Dept-A" yields "Dept" and "A" and fails.
        /// </summary>
        private bool ObsContainsValidCharacters(string obs)
        {
            Regex r = new Regex(@"[\d\w\.]*");

            var matches = r.Matches(obs);
            foreach (Match match in matches)
            {
                if (match.Value == obs)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
