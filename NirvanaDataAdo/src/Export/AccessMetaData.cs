/*
 * Reads the schema of an Access database through ADOX and fills the inherited table, relation and
 * index collections used by the export code. The constructor opens a separate ADODB connection
 * from the OLE DB connection string, attaches it to an ADOX catalog and runs three passes over the
 * catalog's tables: columns and primary keys, then foreign keys, then indexes. The order matters
 * because the index pass looks up ColumnInfo objects in Tables, which only the first pass fills.
 * Each pass skips entries that are not plain tables and releases every COM object it takes from
 * the catalog with Marshal.ReleaseComObject once it has been read.
 */
namespace Nirvana.Data.Ado.Export
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Runtime.InteropServices;

    using ADODB;
    using ADOX;

    using Nirvana.Common.Export;
    using Nirvana.Core.Export;
    using Nirvana.Core.Common;

    using DataTypeEnum = ADOX.DataTypeEnum;

    #endregion

    internal class AccessMetaData : CatalogMetaDataBase<OleDbConnection>
    {
        public AccessMetaData(OleDbConnection connection)
            : base(connection)
        {
            // Declared outside the try so the catch block can release whichever of the two was
            // created before a failure.
            Catalog catalog = null;
            Connection accessConnection = null;
            try
            {
                catalog = new CatalogClass();
                accessConnection = new ConnectionClass();

                // The ADODB connection uses the same connection string as the OLE DB connection
                // passed in, with empty user and password arguments, so any credentials must come
                // from that string.
                accessConnection.Open(connection.ConnectionString, "", "", 0);
                catalog.ActiveConnection = accessConnection;

                // FillIndexes reads column metadata from Tables, which FillTableInfo fills, so
                // these calls must stay in this order.
                this.FillTableInfo(catalog);
                this.FillRelations(catalog);
                this.FillIndexes(catalog);

                accessConnection.Close();
            }
            catch (Exception)
            {
                // On any failure the COM objects created so far are released and the exception is
                // rethrown unchanged, so the constructor never hands back a partly filled schema.
                if (catalog != null)
                {
                    Marshal.ReleaseComObject(catalog);
                }

                if (accessConnection != null)
                {
                    Marshal.ReleaseComObject(accessConnection);
                }

                throw;
            }
        }

        private void FillTableInfo(Catalog catalog)
        {
            var tables = catalog.Tables;
            for (int i = 0; i < tables.Count; i++)
            {
                // Columns are first collected by name so the primary key pass below can flag them
                // before they are copied into the TableInfo.
                var columns = new Dictionary<string, ColumnInfo>();
                var table = tables[i];
                // Only catalog entries whose Type is exactly "TABLE" are read; any other entry
                // reports a different type string and is released and skipped.
                if (!table.Type.Equals("TABLE"))
                {
                    Marshal.ReleaseComObject(table);
                    continue;
                }

                TableInfo tableInfo = new TableInfo(table.Name);                

                // Enumerate columns
                var colls = table.Columns;
                for (int k = 0; k < colls.Count; k++)
                {
                    var col = colls[k];
                    // GetDataType throws for a column type it does not map, which aborts the whole
                    // constructor.
                    var ci = new ColumnInfo(col.Name)
                                     {
                                         ColumnType = GetDataType(col), 
                                         Length = col.DefinedSize, 
                                         Precision = col.Precision, 
                                         Scale = col.NumericScale,
                                         Nullable = col.Attributes == ColumnAttributesEnum.adColNullable
                                     };

                    columns.Add(ci.ColumnName, ci);

                    Marshal.ReleaseComObject(col);
                }

                var keys = table.Keys;
                for (int i2 = 0; i2 < keys.Count; i2++)
                {
                    var key = keys[i2];
                    // Only primary keys are handled here; foreign keys are read in FillRelations.
                    if (key.Type == KeyTypeEnum.adKeyPrimary)
                    {
                        var keyColumns = key.Columns;
                        for (int j = 0; j < keyColumns.Count; j++)
                        {
                            var keyColumn = keyColumns[j];
                            // Key column names are looked up in the dictionary built above, so
                            // each must match a column of the same table; a name not found there
                            // throws KeyNotFoundException.
                            columns[keyColumn.Name].PrimaryKey = true;

                            Marshal.ReleaseComObject(keyColumn);
                        }

                        Marshal.ReleaseComObject(keyColumns);
                    }

                    Marshal.ReleaseComObject(key);
                }

                Marshal.ReleaseComObject(keys);

                // The second pass re-reads the columns in catalog order and adds the now complete
                // ColumnInfo objects to the TableInfo.
                for (int k = 0; k < colls.Count; k++)
                {
                    var col = colls[k];
                    var ci = columns[col.Name];
                    tableInfo.Columns.Add(ci.ColumnName, ci);

                    Marshal.ReleaseComObject(col);
                }

                Marshal.ReleaseComObject(colls);

                this.Tables.Add(tableInfo.TableName, tableInfo);

                Marshal.ReleaseComObject(table);
            }

            Marshal.ReleaseComObject(tables);            
        }

        /// <summary>
        /// Builds one RelationInfo for each foreign key of each plain table, keyed by the key name.
        /// </summary>
        private void FillRelations(Catalog catalog)
        {
            var tables = catalog.Tables;
            for (int i = 0; i < tables.Count; i++)
            {
                var table = tables[i];
                if (!table.Type.Equals("TABLE"))
                {
                    Marshal.ReleaseComObject(table);
                    continue;
                }

                var keys = table.Keys;
                for (int i1 = 0; i1 < keys.Count; i1++)
                {
                    var key = keys[i1];
                    if (key.Type == KeyTypeEnum.adKeyForeign)
                    {
                        var cols = key.Columns;
                        // The relation points from the table that owns the foreign key to the
                        // table it references, e.g. a key on Orders referencing Customers gives
                        // TableFrom "Orders" and TableTo "Customers".
                        var rel = new RelationInfo(key.Name)
                                      {
                                          TableFrom = table.Name, 
                                          TableTo = key.RelatedTable
                                      };

                        int k = default(int);
                        for (k = 0; k < cols.Count; k++)
                        {
                            var col = cols[k];
                            // Each entry maps a local column name to the column it references in
                            // the related table.
                            rel.Columns.Add(col.Name, col.RelatedColumn);

                            Marshal.ReleaseComObject(col);
                        }

                        Marshal.ReleaseComObject(cols);

                        this.Relations.Add(key.Name, rel);
                    }

                    Marshal.ReleaseComObject(key);
                }

                Marshal.ReleaseComObject(keys);
                Marshal.ReleaseComObject(table);
            }

            Marshal.ReleaseComObject(tables);
        }

        private void FillIndexes(Catalog catalog)
        {
            var tables = catalog.Tables;
            for (int i = 0; i < tables.Count; i++)
            {
                var table = tables[i];
                if (!table.Type.Equals("TABLE"))
                {
                    Marshal.ReleaseComObject(table);
                    continue;
                }

                var indexes = table.Indexes;
                for (int i1 = 0; i1 < indexes.Count; i1++)
                {
                    var index = indexes[i1];

                    // The index name is the table name, an underscore and the ADOX index name,
                    // e.g. index "PrimaryKey" on "Orders" becomes "Orders_PrimaryKey", so indexes
                    // with the same name on different tables get distinct keys.
                    var ii = new IndexInfo(table.Name + "_" + index.Name)
                                 {
                                     TableName = table.Name
                                 };
                    var cols = index.Columns;
                    int k = default(int);
                    for (k = 0; k < cols.Count; k++)
                    {
                        var col = cols[k];
                        // Index columns reuse the ColumnInfo objects stored by FillTableInfo,
                        // found by table and column name, so they carry the same type and primary
                        // key data.
                        ii.Columns.Add(col.Name, this.Tables[ii.TableName].Columns[col.Name]);

                        Marshal.ReleaseComObject(col);
                    }

                    Marshal.ReleaseComObject(cols);
                    Marshal.ReleaseComObject(index);

                    this.Indexes.Add(ii.IndexName, ii);
                }

                Marshal.ReleaseComObject(indexes);
                Marshal.ReleaseComObject(table);
            }

            Marshal.ReleaseComObject(tables);
        }

        /// <summary>
        /// Maps an ADOX column type to a DbType; any type not listed throws ArgumentException.
        /// </summary>
        private static global::System.Data.DbType GetDataType(ADOX._Column column)
        {
            using (Tracing.NewTraceInputs(column))
            {
                switch (column.Type)
                {
                    case DataTypeEnum.adWChar:
                    case DataTypeEnum.adLongVarChar:
                    case DataTypeEnum.adVarWChar:
                    case DataTypeEnum.adLongVarWChar:
                        // For the character types, Attributes equal to adColFixed gives
                        // StringFixedLength; otherwise a defined size of 1 gives Byte and any
                        // other size gives String, e.g. a 50-character column yields
                        // DbType.String.
                        if (column.Attributes == ColumnAttributesEnum.adColFixed)
                        {
                            return global::System.Data.DbType.StringFixedLength;
                        }

                        return column.DefinedSize == 1 ? global::System.Data.DbType.Byte : global::System.Data.DbType.String;

                    case DataTypeEnum.adBinary:
                    case DataTypeEnum.adLongVarBinary:
                    case DataTypeEnum.adVarBinary:
                        return global::System.Data.DbType.Binary;

                    case DataTypeEnum.adCurrency:
                        return global::System.Data.DbType.Currency;

                    case DataTypeEnum.adBoolean:
                        return global::System.Data.DbType.Boolean;

                    case DataTypeEnum.adDate:
                        return global::System.Data.DbType.DateTime;

                    case DataTypeEnum.adNumeric:
                        return global::System.Data.DbType.VarNumeric;

                    case DataTypeEnum.adDecimal:
                        return global::System.Data.DbType.Decimal;

                    case DataTypeEnum.adDouble:
                        return global::System.Data.DbType.Double;

                    case DataTypeEnum.adGUID:
                        return global::System.Data.DbType.Guid;

                    case DataTypeEnum.adInteger:
                        return global::System.Data.DbType.Int64;

                    case DataTypeEnum.adDBTime:
                        return global::System.Data.DbType.Time;

                    case DataTypeEnum.adUnsignedSmallInt:
                        return global::System.Data.DbType.UInt16;

                    case DataTypeEnum.adUnsignedInt:
                        return global::System.Data.DbType.UInt32;

                    case DataTypeEnum.adUnsignedBigInt:
                        return global::System.Data.DbType.UInt64;

                    case DataTypeEnum.adVarChar:
                        return global::System.Data.DbType.Xml;

                    default:
                        throw new ArgumentException("Unsupported datatype", "column");
                }
            }
        }
    }
}
