namespace Nirvana.Data.Ado
{
	using System;
	using System.Data;

	/// <summary>
	/// Extension methods for DataSet.
	/// </summary>
	public static class DataSetExtensions
	{
		/// <summary>
		/// Converts a non typed DataSet to a strongly typed DataSet.
		/// </summary>
		public static T ToTyped<T>(this DataSet dataSet) where T : DataSet
		{
			// If the set is already a T, that same instance is returned and nothing is copied.
			var newDataSet = dataSet as T;
			if (newDataSet == null)
			{
				newDataSet = (T)Activator.CreateInstance(typeof(T));
				// Otherwise the rows are merged into a new, empty T, with preserveChanges set to
				// true.
				newDataSet.Merge(dataSet, true);
			}
			return newDataSet;
		}

		/// <summary>
		/// Returns the first DataTable in a DataSet.
		/// </summary>
		public static DataTable Unwrap(this DataSet ds)
		{
			DataTable result = null;

			// A null set, or one with no tables, gives null instead of throwing.
			if ((ds != null) && (ds.Tables.Count > 0))
			{
				result = ds.Tables[0];
			}

			return result;
		}
	}
}
