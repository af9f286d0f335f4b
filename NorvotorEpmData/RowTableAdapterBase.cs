// Base of the TableAdapters whose Update writes typed rows to one table: an added row is inserted, a modified row updated
// and a deleted row deleted by its key (the original key values), the way the designer's generated Update commands do.
// Column names of the typed table map to the table's lower-case columns; only the listed columns are written
// ("name:type" casts a value to the column's type where it differs from the typed column's).
namespace Norvotor.Epm.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public abstract class RowTableAdapterBase : TableAdapterBase
    {
        private readonly string _table;
        private readonly string _keys;
        private readonly string _columns;

        protected RowTableAdapterBase(string instanceUrl, string epmConfigPath, string table, string keys, string columns)
            : base(instanceUrl, epmConfigPath)
        {
            _table = table;
            _keys = keys;
            _columns = columns;
        }

        protected int UpdateRows(IEnumerable<DataRow> rows)
        {
            return RowWriter.Update(rows, _table, _keys, _columns, Execute);
        }
    }

    internal static class RowWriter
    {
        internal static int Update(IEnumerable<DataRow> rows, string _table, string keys, string columns, Func<string, object[], int> Execute)
        {
            var casts = columns.Split(',').Where(c => c.Contains(':')).ToDictionary(c => c.Split(':')[0], c => c.Split(':')[1]);
            var _keys = keys.Split(',');
            var _columns = columns.Split(',').Select(c => c.Split(':')[0]).ToArray();
            int count = 0;
            foreach (var row in rows.ToList())
            {
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        count += Execute(string.Format("insert into {0} ({1}) values ({2})", _table, string.Join(", ", _columns),
                            string.Join(", ", _columns.Select((c, i) => Parameter(row, c, i, casts)))), Values(row, _columns, DataRowVersion.Current));
                        break;
                    case DataRowState.Modified:
                        var set = string.Join(", ", _columns.Select((c, i) => c + " = " + Parameter(row, c, i, casts)));
                        var where = string.Join(" and ", _keys.Select((k, i) => k + " = " + Parameter(row, k, _columns.Length + i, casts)));
                        count += Execute(string.Format("update {0} set {1} where {2}", _table, set, where),
                            Values(row, _columns, DataRowVersion.Current).Concat(Values(row, _keys, DataRowVersion.Original)).ToArray());
                        break;
                    case DataRowState.Deleted:
                        count += Execute(string.Format("delete from {0} where {1}", _table, string.Join(" and ", _keys.Select((k, i) => k + " = " + Parameter(row, k, i, casts)))),
                            Values(row, _keys, DataRowVersion.Original));
                        break;
                    default:
                        continue;
                }
                row.AcceptChanges();
            }
            return count;
        }

        private static string Parameter(DataRow row, string column, int index, Dictionary<string, string> casts)
        {
            var type = row.Table.Columns[column].DataType;
            if (casts.ContainsKey(column)) return "@p" + index + "::" + casts[column];
            var cast = type == typeof(DateTime) ? "timestamp" : type == typeof(decimal) ? "numeric" : type == typeof(int) ? "int"
                : type == typeof(bool) ? "boolean" : type == typeof(Guid) ? "uuid" : "text";
            return "@p" + index + "::" + cast;
        }

        private static object[] Values(DataRow row, string[] columns, DataRowVersion version)
        {
            return columns.Select(c => { var v = row[c, version]; return v is DBNull ? null : v; }).ToArray();
        }
    }
}
