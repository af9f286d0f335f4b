/*
 * Reads an Oracle schema's catalog views into the inherited Tables, Indexes and Relations
 * collections when the object is built. The constructor runs three queries in a fixed order: table
 * columns first, then foreign-key relations, then non-unique indexes. Index building looks columns
 * up in the already filled Tables and drops any it cannot find, which is why tables come first.
 * Each Fill method reads a result set sorted by the object's name and folds consecutive rows that
 * share that name into one info object. That object is added when the name changes and once more
 * after the last row.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Nirvana.Common.Export;
using Nirvana.Core.Common;
using Nirvana.Core.Export;
using Nirvana.Common;

namespace Nirvana.Data.Oracle.Export
{
    internal class OracleMetaData : CatalogMetaDataBase<OracleConnection>
    {
        /// <summary>
        /// Settings handed to each QueryStringBuilder below; the queries built here use neither
        /// parameters nor the current-date token.
        /// </summary>
        private const string Quote = "\"";
        private const string ParameterPrefix = "@";
        private const string CurrentDateToken = "NOW";

        /// <summary>
        /// Owner whose tables, constraints and indexes are read; it is spliced into every query as
        /// a quoted string literal.
        /// </summary>
        private readonly string _owner;

        public OracleMetaData(OracleConnection connection, string owner) : base(connection)
        {
            // Each single quote is doubled, so an owner A'B becomes A''B and stays inside the
            // literal the queries wrap around it; a null owner stays null.
            _owner = owner == null ? null : owner.Replace("'", "''");
            // FillTableInfo must run before FillIndexes: index columns are resolved against
            // Tables, and a column missing there is left out of its index.
            FillTableInfo();
            FillRelations();
            FillIndexes();
        }

        /// <summary>
        /// Builds one RelationInfo per foreign-key constraint from rows ordered by constraint name,
        /// each row adding one referencing-to-referenced column pair in key position order.
        /// </summary>
        private void FillRelations()
        {
            using (OracleCommand command = Catalog.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = GetRelationInfoQuery();
                using (OracleDataReader reader = command.ExecuteReader())
                {
                    // Name of the group being built; a row with a different name closes that group
                    // and opens a new one.
                    string relationNameTemp = "";
                    RelationInfo relInfo = null;
                    while (reader.Read())
                    {
                        if (relationNameTemp != reader.GetString(0))
                        {
                            if (relInfo != null)
                            {
                                // The previous constraint is complete, because rows arrive sorted
                                // by constraint name.
                                Relations.Add(relInfo.RelationName, relInfo);
                            }
                            // TableFrom and TableTo are taken from the group's first row only;
                            // later rows of the same constraint add columns.
                            relInfo = new RelationInfo(reader.GetString(0))
                                          {
                                              TableFrom = (reader.GetString(1)),
                                              TableTo = (reader.GetString(2))
                                          };
                            relationNameTemp = relInfo.RelationName;
                        }
                        // Column 3 is the referencing column and column 4 the primary-key column
                        // it points to; the query pairs them by matching POSITION.
                        if (relInfo != null) relInfo.Columns.Add(reader.GetString(3), reader.GetString(4));
                    }
                    // Flushes the last group, which no name change follows; with no rows relInfo
                    // stays null and nothing is added.
                    if (relInfo != null)
                    {
                        Relations.Add(relInfo.RelationName, relInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Builds IndexInfo objects for non-unique indexes, reusing the ColumnInfo objects already
        /// stored in Tables for each indexed column.
        /// </summary>
        private void FillIndexes()
        {
            using (OracleCommand command = Catalog.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = GetIndexInfoQuery();
                using (OracleDataReader reader = command.ExecuteReader())
                {
                    string indexNameTemp = "";
                    IndexInfo indexInfo = null;
                    while (reader.Read())
                    {
                        if (indexNameTemp != reader.GetString(1))
                        {
                            if (indexInfo != null)
                            {
                                Indexes.Add(indexInfo.IndexName, indexInfo);
                            }
                            // Column 0 is the table, 1 the index, 2 the column; the table name is
                            // taken from the group's first row.
                            indexInfo = new IndexInfo(reader.GetString(1)) { TableName = (reader.GetString(0)) };
                            indexNameTemp = indexInfo.IndexName;
                        }

                        // A column whose table or column was not loaded by FillTableInfo, such as
                        // a column of an unsupported type skipped there, is omitted, so an index
                        // can end with fewer columns or none.
                        if (indexInfo != null && Tables.ContainsKey(reader.GetString(0)) &&
                            Tables[reader.GetString(0)].Columns.ContainsKey(reader.GetString(2)))
                            indexInfo.Columns.Add(reader.GetString(2), Tables[reader.GetString(0)].Columns[reader.GetString(2)]);
                    }

                    // Flushes the last index after the loop, since no name change follows it.
                    if (indexInfo != null)
                        Indexes.Add(indexInfo.IndexName, indexInfo);
                }
            }
        }

        /// <summary>
        /// Builds a TableInfo per table from rows ordered by table name and column id, so columns
        /// are added in their declared order.
        /// </summary>
        private void FillTableInfo()
        {
            using (OracleCommand command = Catalog.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = GetTableInfoQuery();
                using (OracleDataReader reader = command.ExecuteReader())
                {
                    string tableNameTemp = "";
                    TableInfo tableInfo = null;
                    while (reader.Read())
                    {
                        if (tableNameTemp != reader.GetString(0))
                        {
                            if (tableInfo != null)
                            {
                                Tables.Add(tableInfo.TableName, tableInfo);
                            }
                            tableInfo = new TableInfo(reader.GetString(0));
                            tableNameTemp = tableInfo.TableName;
                        }

                        // A column whose type GetDbType does not recognise raises
                        // ArgumentException here; it is logged as a warning and skipped while the
                        // rest of its table still loads.
                        try
                        {
                            DbType dbType = GetDbType(reader);
                            // NULLABLE counts as true for T, 1 or Y and false for anything else,
                            // such as N. Length, Precision and Scale fall back to 0 when null, and
                            // PrimaryKey is set only when the count in column 7 is exactly 1.
                            ColumnInfo colInfo =
                                new ColumnInfo(reader.GetString(1))
                                    {
                                        Nullable = (reader.GetString(2).Equals("T") ||
                                                    reader.GetString(2).Equals("1") ||
                                                    reader.GetString(2).Equals("Y")),
                                        Length = (reader.IsDBNull(6) ? 0 : reader.GetInt32(6)),
                                        ColumnType = dbType,
                                        Precision = (reader.IsDBNull(4) ? 0 : reader.GetInt32(4)),
                                        Scale = (reader.IsDBNull(5) ? 0 : reader.GetInt32(5)),
                                        PrimaryKey = !reader.IsDBNull(7) && reader.GetInt32(7) == 1
                                    };
                            if (tableInfo != null)
                                tableInfo.Columns.Add(colInfo.ColumnName, colInfo);
                        }
                        catch (ArgumentException aex)
                        {
                            // The warning appends the column and table names of the current row to
                            // the exception message.
                            if (tableInfo != null)
                                Logging.LogApplicationWarning(aex.Message +
                                                              string.Format(" for field {0} in table {1}, field ignored...",
                                                                            reader.GetString(1), reader.GetString(0)));
                        }
                    }

                    // Adds the last table, which no name change closes; with no rows nothing is
                    // added.
                    if (tableInfo != null)
                        Tables.Add(tableInfo.TableName, tableInfo);
                }
            }
        }

        /// <summary>
        /// Maps the Oracle type name in column 3 by exact, case-sensitive comparison: CHAR,
        /// VARCHAR2, NVARCHAR2 and NCLOB map to String, BLOB to Binary, DATE to Date.
        /// </summary>
        private static DbType GetDbType(IDataRecord reader)
        {
            string dbTypeString = reader.GetString(3);
            if (dbTypeString.Equals("VARCHAR2")) return DbType.String;
            if (dbTypeString.Equals("NVARCHAR2")) return DbType.String;
            if (dbTypeString.Equals("CHAR")) return DbType.String;
            if (dbTypeString.Equals("BLOB")) return DbType.Binary;
            if (dbTypeString.Equals("DATE")) return DbType.Date;
            if (dbTypeString.Equals("NCLOB")) return DbType.String;
            // NUMBER is decided by the scale in column 5: NUMBER(10) with scale 0, or a null
            // scale, gives Double, while NUMBER(10,2) with scale 2 gives VarNumeric.
            if (dbTypeString.Equals("NUMBER"))
            {
                return reader.IsDBNull(5)
                           ? DbType.Double
                           : (reader.GetInt32(5) == 0 ? DbType.Double : DbType.VarNumeric);
            }
            // Any other type name, such as TIMESTAMP or CLOB, throws; FillTableInfo catches this
            // and skips the column.
            throw new ArgumentException("Unknown data type: ", dbTypeString);
        }

        #region LocalMethodSet

        /// <summary>
        /// Select-list order matches the ordinals FillTableInfo and GetDbType read: 0 table, 1
        /// column, 2 nullable, 3 type, 4 precision, 5 scale, 6 char length, 7 primary-key count.
        /// </summary>
        private string GetTableInfoQuery()
        {
            QueryStringBuilder queryBuilder = new QueryStringBuilder(Quote, ParameterPrefix, CurrentDateToken);
            // The correlated subquery counts the owner's primary-key constraint columns matching
            // this table and column, giving 1 for a key column and 0 otherwise. Ordering by table
            // name then COLUMN_ID keeps each table's rows contiguous, which the grouping in
            // FillTableInfo relies on.
            queryBuilder
                .Append("SELECT")
                .AppendColumn("A", "TABLE_NAME").AppendColumnAlias("TABLENAME", true)
                .AppendColumn("B", "COLUMN_NAME").AppendColumnAlias("COLUMNNAME", true)
                .AppendColumn("B", "NULLABLE").AppendColumnAlias("NULLABLE", true)
                .AppendColumn("B", "DATA_TYPE").AppendColumnAlias("DATATYPE", true)
                .Append("NVL(").AppendColumn("B", "DATA_PRECISION").Append(", 0)").AppendColumnAlias("DATAPRECISION", true)
                .AppendColumn("B", "DATA_SCALE").AppendColumnAlias("DATASCALE", true)
                .Append("NVL(").AppendColumn("B", "CHAR_LENGTH").Append(", 0)").AppendColumnAlias("CHARLENGTH", true)
                .Append("(")
                .Append("SELECT")
                .Append("Count(*)")
                .Append("FROM")
                .Append("ALL_CONSTRAINTS").AppendTableAlias("CONS")
                .Append(", ALL_CONS_COLUMNS").AppendTableAlias("COLS")
                .Append("WHERE")
                .Append("CONS.TABLE_NAME").Append("=").Append("A.TABLE_NAME").Append("AND")
                .Append("CONS.CONSTRAINT_NAME").Append("=").Append("COLS.CONSTRAINT_NAME").Append("AND")
                .Append("CONS.TABLE_NAME").Append("=").Append("COLS.TABLE_NAME").Append("AND")
                .Append("CONS.CONSTRAINT_TYPE").Append("=").Append("'P'").Append("AND")
                .Append("COLS.COLUMN_NAME").Append("=").Append("B.COLUMN_NAME").Append("AND")
                .Append("CONS.OWNER").Append("=").Append("'" + _owner + "'").Append("AND")
                .Append("COLS.OWNER").Append("=").Append("'" + _owner + "'")
                .Append(")")
                .AppendColumnAlias("PRIMARY")
                .Append("FROM")
                .Append("ALL_TABLES").AppendTableAlias("A").Append(", ALL_TAB_COLUMNS").AppendTableAlias("B")
                .Append("WHERE")
                .Append("A.TABLE_NAME").Append("=").Append("B.TABLE_NAME")
                .Append("AND")
                .Append("A.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND")
                .Append("B.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("ORDER BY").Append("B.TABLE_NAME, B.COLUMN_ID");
            return queryBuilder.ToString();
        }

        /// <summary>
        /// Selects one row per indexed column of the owner's NONUNIQUE indexes, so unique and
        /// primary-key indexes are excluded. Ordering by index name then COLUMN_POSITION groups
        /// each index and lists its columns in key order. The DESCEND column is selected but
        /// FillIndexes does not read it.
        /// </summary>
        private string GetIndexInfoQuery()
        {
            QueryStringBuilder queryBuilder = new QueryStringBuilder(Quote, ParameterPrefix, CurrentDateToken);
            queryBuilder
                .Append("SELECT")
                .AppendColumn("B", "TABLE_NAME").AppendColumnAlias("TABLENAME", true)
                .AppendColumn("B", "INDEX_NAME").AppendColumnAlias("INDEXNAME", true)
                .AppendColumn("B", "COLUMN_NAME").AppendColumnAlias("COLUMNNAME", true)
                .AppendColumn("B", "DESCEND").AppendColumnAlias("DESCEND", false)
                .Append("FROM")
                .Append("SYS.ALL_INDEXES").AppendTableAlias("A").Append(",")
                .Append("SYS.ALL_IND_COLUMNS").AppendTableAlias("B")
                .Append("WHERE")
                .Append("A.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND").Append("B.INDEX_OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND").Append("A.INDEX_NAME").Append("=").Append("B.INDEX_NAME")
                .Append("AND").Append("A.UNIQUENESS").Append("=").Append("'NONUNIQUE'")
                .Append("ORDER BY")
                .Append("B.INDEX_NAME").Append(",").Append("COLUMN_POSITION");
            return queryBuilder.ToString();
        }

        /// <summary>
        /// Subquery R lists each constraint column of the owner's tables with the constraint it
        /// references (R_CONSTRAINT_NAME) and its position. The outer query keeps rows whose
        /// referenced constraint is a primary key (A, type P), matches the referenced column B at
        /// the same position, and checks that column exists in table C. Results are constraint
        /// name, referencing table, referenced table, referencing column and referenced column,
        /// ordered by constraint and position as FillRelations expects.
        /// </summary>
        private string GetRelationInfoQuery()
        {
            QueryStringBuilder queryBuilder = new QueryStringBuilder(Quote, ParameterPrefix, CurrentDateToken);
            queryBuilder
                .Append("SELECT")
                .AppendColumn("R", "CONSTRAINT_NAME").AppendColumnAlias("ForeignKeyConstraint", true)
                .AppendColumn("R", "TABLE_NAME").AppendColumnAlias("TABLEFROM", true)
                .AppendColumn("C", "TABLE_NAME").AppendColumnAlias("TABLETO", true)
                .AppendColumn("R", "COLUMN_NAME").AppendColumnAlias("COLUMNFROM", true)
                .AppendColumn("B", "COLUMN_NAME").AppendColumnAlias("COLUMNTO", false)
                .Append("FROM")
                .Append("SYS.ALL_CONSTRAINTS").AppendTableAlias("A").Append(",")
                .Append("SYS.ALL_CONS_COLUMNS").AppendTableAlias("B").Append(",")
                .Append("SYS.ALL_TAB_COLUMNS").AppendTableAlias("C").Append(",")
                .Append("SYS.ALL_TABLES").AppendTableAlias("T").Append(",")
                .Append("(")
                .Append("SELECT")
                .AppendColumn("A", "TABLE_NAME").AppendColumnAlias("TABLE_NAME", true)
                .AppendColumn("A", "TABLESPACE_NAME").AppendColumnAlias("TABLESPACE_NAME", true)
                .AppendColumn("Y", "CONSTRAINT_NAME").AppendColumnAlias("CONSTRAINT_NAME", true)
                .AppendColumn("R_CONSTRAINT_NAME").AppendColumnAlias("R_CONSTRAINT_NAME", true)
                .AppendColumn("COLUMN_NAME").AppendColumnAlias("COLUMN_NAME", true)
                .AppendColumn("POSITION").AppendColumnAlias("POSITION", false)
                .Append("FROM")
                .Append("ALL_TABLES").AppendTableAlias("A").Append(",")
                .Append("ALL_CONSTRAINTS").AppendTableAlias("Y").Append(",")
                .Append("ALL_CONS_COLUMNS").AppendTableAlias("Z")
                .Append("WHERE")
                .Append("A.TABLE_NAME").Append("=").Append("Y.TABLE_NAME")
                .Append("AND").Append("Y.CONSTRAINT_NAME").Append("=").Append("Z.CONSTRAINT_NAME")
                .Append("AND").Append("A.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND").Append("Y.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND").Append("Z.OWNER").Append("=").Append("'" + _owner + "'")
                .Append(")").AppendTableAlias("R")
                .Append("WHERE")
                .Append("A.CONSTRAINT_TYPE").Append("=").Append("'P'").Append("AND")
                .Append("B.CONSTRAINT_NAME").Append("=").Append("R.R_CONSTRAINT_NAME")
                .Append("AND").Append("B.POSITION").Append("=").Append("R.POSITION")
                .Append("AND").Append("A.TABLE_NAME").Append("=").Append("B.TABLE_NAME")
                .Append("AND").Append("A.CONSTRAINT_NAME").Append("=").Append("B.CONSTRAINT_NAME")
                .Append("AND").Append("C.TABLE_NAME").Append("=").Append("A.TABLE_NAME")
                .Append("AND").Append("B.COLUMN_NAME").Append("=").Append("C.COLUMN_NAME")
                .Append("AND").Append("T.TABLE_NAME").Append("=").Append("C.TABLE_NAME")
                .Append("AND").Append("A.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND").Append("B.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND").Append("C.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("AND").Append("T.OWNER").Append("=").Append("'" + _owner + "'")
                .Append("ORDER BY")
                .Append("R.CONSTRAINT_NAME").Append(",")
                .Append("C.TABLE_NAME").Append(",")
                .Append("R.POSITION");
            return queryBuilder.ToString();
        }

        #endregion
    }
}
