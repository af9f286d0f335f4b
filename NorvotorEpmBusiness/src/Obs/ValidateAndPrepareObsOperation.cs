/*
 * Checks OBS rows in place, deleting and warning about each one whose name is empty, starts or
 * ends with a dot, has two dots together or holds characters other than letters, digits,
 * underscores and dots, or whose start date lies after its end date. Surviving dates are clamped
 * into a fixed range, and rows below the top level are checked for a parent name in the same
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.Obs
{
    internal class ValidateAndPrepareObsOperation : Operation
    {
        private const char separator = '.';
        public ValidateAndPrepareObsOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        public ObsDataTable Execute(Context.Context context, ObsDataTable inputDataTable)
        {
            var correspondingRows = new List<int>();
            var minDateForSql = new DateTime(1984, 1, 2);
            var maxDateForSql = new DateTime(2049, 12, 26);
            var doubleDot = String.Concat(separator.ToString(), separator.ToString());
            // Walks backwards because Delete on a newly added row removes it from the table, which
            // would shift the indices of rows still to be visited.
            for (int i = inputDataTable.Count - 1; i >= 0; i--)
            {
                // An empty name would pass every later check, since the regex can match an empty
                // string whole.
                if (RowIsValid(inputDataTable[i]) && String.IsNullOrEmpty(inputDataTable[i].OBSName)) // deze eerst controleren
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invalid value for OBS Name: obs name is empty. Insert/update aborted..", new object[] {inputDataTable[i].OBSName});
                    inputDataTable[i].Delete();
                }
                else if (RowIsValid(inputDataTable[i]) && inputDataTable[i].OBSName.EndsWith(separator.ToString()))
                {
                    // A leading or trailing dot, or two dots together, means an empty segment in
                    // the dotted path.
                    context.Logger.Write(ELoggingLevel.Warning, "Invalid value for OBS Name '{0}' insert aborted.", new object[] { inputDataTable[i].OBSName });
                    inputDataTable[i].Delete();
                }
                else if (RowIsValid(inputDataTable[i]) && inputDataTable[i].OBSName.StartsWith(separator.ToString()))
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invalid value for OBS Name '{0}' insert aborted.", new object[] { inputDataTable[i].OBSName });
                    inputDataTable[i].Delete();
                }
                else if (RowIsValid(inputDataTable[i]) && inputDataTable[i].OBSName.Contains(doubleDot))
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invalid value for OBS Name '{0}' insert aborted.", new object[] { inputDataTable[i].OBSName });
                    inputDataTable[i].Delete();
                }
                else if (RowIsValid(inputDataTable[i]) && !ObsContainsValidCharacters(inputDataTable[i].OBSName))
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invalid characters in OBS Name '{0}' insert aborted.", new object[] { inputDataTable[i].OBSName });
                    inputDataTable[i].Delete();
                }
                else
                {
                    if (!inputDataTable[i].IsStartDateNull() && !inputDataTable[i].IsEndDateNull())
                    {
                        // Compared before clamping: start 2060-03-01 and end 2055-01-01 are
                        // rejected here although both would clamp to the same maximum.
                        if (inputDataTable[i].StartDate > inputDataTable[i].EndDate)
                        {
                            context.Logger.Write(ELoggingLevel.Warning, "Invalid period end date: {0} is smaller than start date: {1} Insert/update of {2} aborted.", new object[] { inputDataTable[i].EndDate, inputDataTable[i].StartDate, inputDataTable[i].OBSName});
                            inputDataTable[i].Delete();
                            continue;
                        }
                    }
                    // A null date is left null; otherwise, for example, a start of 1970-05-01
                    // becomes 1984-01-02 and an end in 2100 becomes 2049-12-26.
                    if (!inputDataTable[i].IsStartDateNull() && inputDataTable[i].StartDate < minDateForSql)
                    {
                        inputDataTable[i].StartDate = minDateForSql;
                    }
                    if (!inputDataTable[i].IsStartDateNull() && inputDataTable[i].StartDate > maxDateForSql)
                    {
                        inputDataTable[i].StartDate = maxDateForSql;
                    }
                    if (!inputDataTable[i].IsEndDateNull() && inputDataTable[i].EndDate < minDateForSql)
                    {
                        inputDataTable[i].EndDate = minDateForSql;
                    }
                    if (!inputDataTable[i].IsEndDateNull() && inputDataTable[i].EndDate > maxDateForSql)
                    {
                        inputDataTable[i].EndDate = maxDateForSql;
                    }
                    if (inputDataTable[i].Level > 1)
                    {
                        string obs = inputDataTable[i].OBSName; 
                        // The parent is the name up to the last dot, so 'A.B.C' looks for 'A.B'.
                        string parentObs = obs.Substring(0, obs.LastIndexOf(separator));
                        // Searches only this input table; DefaultIfEmpty makes the result null
                        // when no row carries the parent name.
                        string findParent = inputDataTable.Where(r => r.OBSName == parentObs).Select(r => r.OBSName).DefaultIfEmpty().FirstOrDefault();
                        // A missing parent is only logged; the row stays in the table unchanged.
                        if(findParent == null)
                            context.Logger.Write(ELoggingLevel.Information, "Parent OBS Name '{0}' is missing in MISKBC_OBS table. Insert/update OBS '{1}' aborted.",
                                new object[] { parentObs, inputDataTable[i].OBSName});
                    }
                }
            }
            // Returns the same table it was given, with failed rows in Deleted state or, if they
            // were newly added, removed.
            return inputDataTable;
        }
        
        /// <summary>
        /// The pattern also matches empty strings, so Matches returns several pieces and the name
        /// passes only if one piece equals it whole; for 'A-B' the pieces are 'A', '', 'B', '', so
        /// it fails.
        /// </summary>
        private bool ObsContainsValidCharacters(string obs)
        {
            Regex re = new Regex(@"[\d\w\.]*");
            MatchCollection mc = re.Matches(obs);
            foreach (Match m in mc)
            {
                if (m.Value == obs) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Copies the rows' values into a new table ordered by OBS name, so every copy is a new
        /// Added row.
        /// </summary>
        private ObsDataTable SortDataByObs(ObsDataTable inputDataTable)
        {
            var outputDataTable = new ObsDataTable();
            var rows = inputDataTable.OrderBy(row => row.OBSName).Select(row => row.ItemArray);
            foreach (var item in rows)
            {
                outputDataTable.Rows.Add(item);
            }
            return outputDataTable;
        }

        /// <summary>
        /// False for rows already deleted or detached, which the name checks then skip.
        /// </summary>
        private bool RowIsValid(ObsRow row)
        {
            return row.RowState != System.Data.DataRowState.Detached && row.RowState != System.Data.DataRowState.Deleted;
        }

    }
}
