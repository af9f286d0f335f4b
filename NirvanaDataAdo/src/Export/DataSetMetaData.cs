/*
 * Builds export metadata from a DataSet's own schema: one TableInfo per DataTable with a
 * ColumnInfo per DataColumn, and one RelationInfo per DataRelation. Column types are reduced from
 * .NET types to DbType values through a fixed lookup, and no primary key, precision or index data
 * is carried over.
 */
namespace Nirvana.Data.Ado.Export
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Data;

    using Nirvana.Core.Common;
    using Nirvana.Core.Export;

    using Nirvana.Common.Export;

    #endregion

    internal class DataSetMetaData<TDataSet> : CatalogMetaDataBase<TDataSet> where TDataSet : DataSet
    {
        /// <summary>
        /// Lookup from .NET type to DbType, built on the first ConvertToDbType call; as a static
        /// field of a generic class, each TDataSet type has its own copy.
        /// </summary>
        private static Hashtable _dbTypeTable;

        public DataSetMetaData(TDataSet dataSet) : base(dataSet)
        {
            using (Tracing.NewTraceInputs(dataSet))
            {
                this.FillTableInfo();
                this.FillRelations();
            }
        }

        private void FillTableInfo()
        {
            using (Tracing.NewTraceInputs())
            {
                TDataSet dataSet = this.Catalog;

                foreach (DataTable dt in dataSet.Tables)
                {
                    TableInfo ti = new TableInfo(dt.TableName);
                    this.Tables.Add(ti.TableName, ti);

                    foreach (DataColumn dc in dt.Columns)
                    {
                        // A MaxLength of -1, meaning no limit, is stored as 0, and every column is
                        // marked as outside any primary key.
                        ColumnInfo ci = new ColumnInfo(dc.ColumnName)
                                            {
                                                Nullable = dc.AllowDBNull,
                                                Length = dc.MaxLength <= 0 ? 0 : dc.MaxLength,
                                                // Knowledge of DataSets gets lost here
                                                ColumnType = ConvertToDbType(dc.DataType),
                                                PrimaryKey = false
                                            };
                        ci.Precision = 0;
                        // Decimal columns get a scale of 28, the most a .NET decimal can hold; all
                        // other types get 0, and precision is always 0.
                        ci.Scale = ci.ColumnType == DbType.Decimal ? 28 : 0;

                        ti.Columns.Add(ci.ColumnName, ci);
                    }
                }
            }
        }

        private static DbType ConvertToDbType(Type t)
        {
            using (Tracing.NewTraceInputs())
            {
                if (_dbTypeTable == null)
                {
                    _dbTypeTable = new Hashtable
                                     {
                                        { typeof(bool), DbType.Boolean },
                                        { typeof(short), DbType.Int16 },
                                        { typeof(int), DbType.Int32 },
                                        { typeof(long), DbType.Int64 },
                                        { typeof(double), DbType.Double },
                                        { typeof(decimal), DbType.Decimal },
                                        { typeof(string), DbType.String },
                                        { typeof(DateTime), DbType.DateTime},
                                        { typeof(byte[]), DbType.Binary },
                                        { typeof(Guid), DbType.String }
                                     };
                }

                // For a type missing from the table the indexer returns null, unboxing that to
                // DbType throws, and the catch returns String; e.g. float columns become
                // DbType.String, as Guid does through its explicit entry.
                try
                {
                    return (DbType)_dbTypeTable[t];
                }
                catch
                {
                    return DbType.String;
                }
            }
        }

        private void FillRelations()
        {
            using (Tracing.NewTraceInputs())
            {
                TDataSet catalogItem = this.Catalog;

                foreach (DataRelation dr in catalogItem.Relations)
                {
                    // TableFrom is the child table and TableTo the parent, matching the direction
                    // of a foreign key from child to parent.
                    RelationInfo ri = new RelationInfo(dr.RelationName)
                                         {
                                             TableFrom = dr.ChildTable.TableName, 
                                             TableTo = dr.ParentTable.TableName
                                         };

                    int c = default(int);
                    // Child and parent columns are paired by position, so each entry maps a child
                    // column name to the parent column at the same index.
                    for (c = 0; c < dr.ChildColumns.Length; c++)
                    {
                        ri.Columns.Add(dr.ChildColumns[c].ColumnName, dr.ParentColumns[c].ColumnName);
                    }

                    this.Relations.Add(dr.RelationName, ri);
                }
            }
        }
    }
}
