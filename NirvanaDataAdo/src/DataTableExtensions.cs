namespace Nirvana.Data.Ado
{
    #region Using Directives

    using System;
	using System.Data;
	using System.Text;
	using Nirvana.Core.Codes;
	using Nirvana.Core.Common;
	using Nirvana.Core.Globalization;
    using System.Linq;

    #endregion

    /// <summary>
    /// Extension methods for DataTable.
    /// </summary>
    public static class DataTableExtensions
    {
		/// <summary>
		/// Wraps a datatable in a Dataset.
		/// </summary>
		public static DataSet Wrap(this DataTable dataTable)
		{
			// Adding to Tables throws if the table already belongs to another DataSet;
			// IsolateTable can detach it first.
			return new DataSet("Wrapper")
			{
				Locale = GlobalizationManager.CurrentCulture,
				Tables = { dataTable }
			};
		}

		/// <summary>
		/// Converts a non typed DataTable to a strongly typed DataTable.
		/// </summary>
		/// <typeparam name="T">the type of the table</typeparam>
		/// <returns>The typed table</returns>
		public static T ToTyped<T>(this DataTable table) where T : DataTable
		{
			var typed = table as T;
			if (typed == null)
			{
				typed = (T)Activator.CreateInstance(typeof(T));
				typed.Merge(table, true);
				return typed;
			}
			else return typed;
		}

		/// <summary>
		/// Removes the table from the dataset.
		/// </summary>
		public static T IsolateTable<T>(this T dataTable) where T : DataTable
		{
			// A table with no DataSet is left as is, and the same instance is returned so calls
			// can be chained.
			if (dataTable.DataSet != null)
				dataTable.DataSet.Tables.Remove(dataTable);
			return dataTable;
		}

		/// <summary>
		/// Returns whether it has any changed rows.
		/// </summary>
		public static bool HasChanges(this DataTable table)
		{
			using(Tracing.NewTraceInputs(table))
			if (table != null)
			{
				// if there are non unchanged rows (i.e. added, deleted or changed) 
				// then the count is not == to the unchanged count
				return table.Rows.Count != new DataView(table, "", "", DataViewRowState.Unchanged).Count;
			}
			else return false;
		}

		/// <summary>
		/// Clears all rows errors.
		/// </summary>
		public static void ClearErrors(this DataTable table)
		{
			using(Tracing.NewTraceInputs(table))
			if (table != null)
				foreach (DataRow row in table.GetErrors())
					row.ClearErrors();
		}

		/// <summary>
		/// Converts the table to a csv string.
		/// </summary>
		public static string Table2Csv(this DataTable table, string separator, string separatorReplacement)
		{
			using (Tracing.NewTraceInputs(table, separator, separatorReplacement))
			{
				StringBuilder sb = new StringBuilder();
				if (table != null)
				{
					foreach (DataRow row in table.Rows)
					{
						foreach (object field in row.ItemArray)
						{
							// The separator is replaced inside each field so it cannot split a
							// field. With fields "a" and "b" and separator ";", a line reads "a ;
							// b ; ".
							string fieldString = GlobalizationManager.StringOf(field).Replace(separator, separatorReplacement);
							sb.AppendFormat("{0} {1} ", fieldString, separator);
						}
						sb.Append(Environment.NewLine);
					}
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Generates a column with the name of the original codevalue column + 'Description'.
		/// </summary>
		/// <typeparam name="T">the type of the table</typeparam>
		/// <returns>This original table</returns>
		public static T AddDisplayValueColumn<T>(this T dataTable, string codeValueColumnName, string codeTypeName)
			where T : System.Data.DataTable
		{
			using (Tracing.NewTraceInputs(dataTable, codeValueColumnName, codeTypeName))
			{
				if (string.IsNullOrEmpty(codeValueColumnName))
				{
					throw new ArgumentNullException("codeValueColumnName");
				}

				string displayValueColumnName = codeValueColumnName;
				// The suffix match is case-sensitive: "StatusCV" and "Status" both become
				// "StatusDisplayValue", but "Statuscv" becomes "StatuscvDisplayValue".
				if (displayValueColumnName.EndsWith("CV", StringComparison.InvariantCulture))
				{
					displayValueColumnName = displayValueColumnName.Substring(0, displayValueColumnName.Length - 2);
				}

				displayValueColumnName += "DisplayValue";

				return AddDisplayValueColumn(dataTable, codeValueColumnName, codeTypeName, displayValueColumnName);
			}
		}

		/// <summary>
		/// Generates a display value column for a codevalue column.
		/// </summary>
		/// <returns>The original table</returns>
		public static T AddDisplayValueColumn<T>(this T dataTable,
			string codeValueColumnName,
			string codeTypeName,
			string displayValueColumnName) where T : System.Data.DataTable
		{
			using (Tracing.NewTraceInputs(dataTable, codeValueColumnName, codeTypeName))
			{
				if (string.IsNullOrEmpty(codeValueColumnName))
				{
					throw new ArgumentNullException("codeValueColumnName");
				}

				if (string.IsNullOrEmpty(codeTypeName))
				{
					throw new ArgumentNullException("codeTypeName");
				}

				// If the code column is missing, no column is added and the table is returned
				// unchanged.
				if (dataTable.Columns.Contains(codeValueColumnName))
				{
					if (!dataTable.Columns.Contains(displayValueColumnName))
					{
						// An existing display column is reused and its values are overwritten.
						dataTable.Columns.Add(displayValueColumnName, typeof(string));
					}

					var codeValuesList = CodeManager.GetCodeValues(codeTypeName, false);
					// ToDictionary throws if two code values share the same Value.
					var codeValues = codeValuesList.ToDictionary(c => c.Value);

					foreach (DataRow row in dataTable.Rows)
					{
						// Reading or writing the current value of a deleted row throws, so these
						// rows are skipped.
						if (row.RowState == DataRowState.Deleted)
						{
							continue;
						}

						// Unchanged rows are accepted again after the write, so the added display
						// text does not mark them Modified. Added and Modified rows keep their
						// state.
						bool acceptChanges = row.RowState == DataRowState.Unchanged;

						row[displayValueColumnName] = DBNull.Value;
						if (row[codeValueColumnName] != DBNull.Value)
						{
							// The cast throws if the code column holds anything but strings.
							var value = (string)row[codeValueColumnName];
							// Codes not in the list leave the display value as DBNull.
							if (codeValues.ContainsKey(value))
							{
								row[displayValueColumnName] = codeValues[value].ToString();
							}
						}

						if (acceptChanges)
						{
							row.AcceptChanges();
						}
					}
				}

				return dataTable;
			}
		}

		/// <summary>
		/// Gets a DataView for the the table with rows not marked as deleted.
		/// </summary>
		public static DataView GetNonDeletedRows(this DataTable dataTable)
		{
			using (Tracing.NewTraceInputs(dataTable))
			{
				var dataView = new DataView(dataTable);
				dataView.RowStateFilter = DataViewRowState.CurrentRows;
				return dataView;
			}
		}

		/// <summary>
		/// Finds within a Sorted DataView a key.
		/// </summary>
		/// <returns>a matching (current) DataRow or null if not found</returns>
		public static DataRow FindKey(this DataTable dataTable, string keyName, object keyValue)
		{
			using (Tracing.NewTraceInputs(dataTable, keyName, keyValue))
			{
				//We must use a separately create dataview to avoid problems in our caller block
				var dataView = new DataView(dataTable);
				// CurrentRows hides deleted rows, so a deleted row never matches.
				dataView.RowStateFilter = DataViewRowState.CurrentRows;
				dataView.Sort = keyName;
				// Find needs Sort to be set first. It returns -1 when nothing matches, and with
				// duplicate keys it returns only one of the matches.
				int index = dataView.Find(keyValue);
				return index == -1 ? null : dataView[index].Row;
			}
		}
    }
}
