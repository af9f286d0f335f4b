/*
 * Builds a new database file from catalog metadata through the Jet OLE DB provider and ADOX COM
 * objects, and exposes it as a DbCatalog whose items are AccessTable instances. Create makes the
 * file, then adds tables, indexes and relations in that order. The index and relation steps look
 * up tables already appended and skip any they cannot find. Each COM object that is fetched or
 * created is released in a finally block once it is no longer needed. Metadata for the file is
 * read lazily through AccessMetaData and cached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using Nirvana.Common.Export;
using Nirvana.Core.Common;
using Nirvana.Core.Export;
using Nirvana.Core.Globalization;

namespace Nirvana.Data.Ado.Export
{
	[CLSCompliant(false)]
	public class AccessCatalog : DbCatalog<OleDbConnection>
	{
		#region Fields
		/// <summary>
		/// Path used as the Data Source, so it is also the file that Remove deletes.
		/// </summary>
		private readonly string _catalogName;

		private ICatalogMetaData _catalogMetaData;
		#endregion
		#region .Ctor

		public AccessCatalog(string catalogName) :
			base
			(
				new OleDbConnection
				(
					"Provider=Microsoft.Jet.OLEDB.4.0; " +
					"Data Source=" + catalogName + ";" +
					"Jet OLEDB:Engine Type=5;"
				)
			)
		{
			Capabilities = CatalogCapabilities.AutoCreateCatalog | CatalogCapabilities.AutoRemoveExistingStore | CatalogCapabilities.DdlExtensions;
			_catalogName = catalogName;
		}
		#endregion

		public override void Remove()
		{
			using (Tracing.NewTraceInputs())
			{
				// File.Delete does not throw when the file is already absent.
				File.Delete(_catalogName);
			}
		}

		public override void FillItems()
		{
			using (Tracing.NewTraceInputs())
			{
				// Supplies the factory that turns each item into an AccessTable named after the
				// item's table.
				FillItems(item => new AccessTable(item.TableName));
			}
		}

		public override void FillItems<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source)
		{
			using (Tracing.NewTraceInputs(source))
			{
				FillItems(source, item => new AccessTable(item.TableName));
			}
		}

		public override ICatalogMetaData GetMetaData()
		{
			using (Tracing.NewTraceInputs())
			{
				// Builds AccessMetaData over the connection on the first call and returns that
				// same cached instance on every later call.
				return _catalogMetaData ?? (_catalogMetaData = new AccessMetaData(Catalog));
			}
		}

		public override void Create(ICatalogMetaData dataStructure)
		{
			using (Tracing.NewTraceInputs(dataStructure))
			{
				ADOX.Catalog adoxCatalog = new ADOX.CatalogClass();
				// Creates the file named by the connection string and returns a connection object.
				// The finally block releases it together with the catalog and its
				// ActiveConnection.
				object connection = adoxCatalog.Create(Catalog.ConnectionString);
				try
				{
					// Order matters: indexes and relations look tables up in adoxCatalog.Tables
					// and silently skip any that are missing, so they must run after CreateTables.
					CreateTables(adoxCatalog, dataStructure);
					CreateIndexes(adoxCatalog, dataStructure);
					CreateRelations(adoxCatalog, dataStructure);
				}
				finally
				{
					if (adoxCatalog.ActiveConnection != null)
					{
						Marshal.ReleaseComObject(adoxCatalog.ActiveConnection);
					}
					Marshal.ReleaseComObject(adoxCatalog);
					if (connection != null)
					{
						Marshal.ReleaseComObject(connection);
					}
				}
			}
		}

		private void CreateTables(ADOX.Catalog adoxCatalog, ICatalogMetaData dataStructure)
		{
			// Walks the catalog's own Items, not every table in the metadata, and looks each one
			// up by item name. Only items filled in beforehand become tables in the file.
			foreach (KeyValuePair<string, DbTableItem<OleDbConnection>> item in Items)
			{
				ITableMetaData tableInfo = dataStructure.Tables[item.Value.ItemName];
				ADOX.Table table = new ADOX.TableClass();
				try
				{
					table.Name = tableInfo.TableName;
					ADOX.Tables tables = adoxCatalog.Tables;
					try
					{
						foreach (KeyValuePair<string, IColumnMetaData> info in tableInfo.Columns)
						{
							ADOX.Column column = new ADOX.ColumnClass();
							try
							{
								column.Name = info.Value.ColumnName;
								column.Type = GetDataType(info.Value);
								if (info.Value.Nullable)
								{
									column.Attributes = ADOX.ColumnAttributesEnum.adColNullable;
								}
								// Decimal columns get a fixed size of 999999999; every other type
								// takes the metadata length.
								column.DefinedSize = column.Type == ADOX.DataTypeEnum.adDecimal ? 999999999 : info.Value.Length;
								// Precision is capped at 28, so a metadata precision of 38 becomes
								// 28 while 10 stays 10.
								column.Precision = info.Value.Precision > 28 ? 28 : info.Value.Precision;
								column.NumericScale = (byte)info.Value.Scale;
								ADOX.Columns columns = table.Columns;
								try
								{
									// The type and size arguments are 0 because a fully prepared
									// Column object is passed.
									columns.Append(column, 0, 0);
									if (info.Value.PrimaryKey)
									{
										// The key name comes from the table name; for example,
										// table Orders gives pk_orders.
										string pk = "pk_" + table.Name.ToLower(GlobalizationManager.CurrentCulture);
										ADOX.Keys keys = table.Keys;
										try
										{
											// The first primary-key column creates the key, and
											// later ones are added to it by name. For example, key
											// columns Id and Line give one composite key holding
											// both columns.
											if (keys.Count == 0)
											{
												keys.Append
												(
													pk, //Name
													ADOX.KeyTypeEnum.adKeyPrimary, //Kind
													column.Name, //RelatedColumn
													null, //Table
													null //Column
												);
											}
											else
											{
												ADOX.Key key = keys[pk];
												ADOX.Columns keyColumns = key.Columns;
												try
												{
													keyColumns.Append
													(
														column.Name, //Name
														GetDataType(info.Value), //Type
														0 //DefinedSize
													);
												}
												finally
												{
													if (keyColumns != null)
													{
														Marshal.ReleaseComObject(keyColumns);
													}
													Marshal.ReleaseComObject(key);
												}
											}
										}
										finally
										{
											if (keys != null)
											{
												Marshal.ReleaseComObject(keys);
											}
										}
									}
								}
								finally
								{
									if (columns != null)
									{
										Marshal.ReleaseComObject(columns);
									}
								}
							}
							finally
							{
								Marshal.ReleaseComObject(column);
							}
						}
						// The table is appended to the catalog only after all of its columns and
						// its key are set up.
						tables.Append(table);
					}
					finally
					{
						if (tables != null)
						{
							Marshal.ReleaseComObject(tables);
						}
					}
				}
				finally
				{
					Marshal.ReleaseComObject(table);
				}
			}
		}

		private static void CreateRelations(ADOX.Catalog adoxCatalog, ICatalogMetaData dataStructure)
		{
			using (Tracing.NewTraceInputs(adoxCatalog, dataStructure))
			{
				ADOX.Tables tables = adoxCatalog.Tables;
				try
				{
					// Each relation is probed first. If looking up either table throws
					// COMException, the table is treated as missing, and the probe objects are
					// released right away.
					foreach (IRelationMetaData relation in dataStructure.Relations.Values)
					{
						bool exists = false;
						ADOX.Table tableFrom = null;
						ADOX.Table tableTo = null;
						try
						{
							try
							{
								tableFrom = tables[relation.TableFrom];
								tableTo = tables[relation.TableTo];
								exists = true;
							}
							catch (COMException)
							{
							}
						}
						finally
						{
							if (tableFrom != null)
							{
								Marshal.ReleaseComObject(tableFrom);
							}
							if (tableTo != null)
							{
								Marshal.ReleaseComObject(tableTo);
							}
						}
						// Relations with a missing table, and relations from a table to itself,
						// are skipped.
						if (exists && (relation.TableFrom != relation.TableTo))
						{
							ADOX.Table table = tables[relation.TableFrom];
							try
							{
								bool first = true;
								// A COMException anywhere while the key is built is caught below,
								// which drops this relation and moves on to the next one.
								try
								{
									ADOX.Keys keys = table.Keys;
									try
									{
										// The first column pair creates a foreign key on
										// TableFrom, named after the relation, that links pair.Key
										// to pair.Value in TableTo. Each later pair adds its
										// from-column, with that column's type and size, to the
										// same key.
										foreach (KeyValuePair<string, string> pair in relation.Columns)
										{
											if (first)
											{
												keys.Append(relation.RelationName, ADOX.KeyTypeEnum.adKeyForeign, pair.Key, relation.TableTo, pair.Value);
												first = false;
											}
											else
											{
												ADOX.Columns columns = table.Columns;
												try
												{
													ADOX.Column fromColumn = columns[pair.Key];
													try
													{
														ADOX.Key key = keys[relation.RelationName];
														try
														{
															ADOX.Columns keyColumns = key.Columns;
															try
															{
																keyColumns.Append(fromColumn.Name, fromColumn.Type, fromColumn.DefinedSize);
															}
															finally
															{
																if (keyColumns != null)
																{
																	Marshal.ReleaseComObject(keyColumns);
																}
															}
														}
														finally
														{
															if (key != null)
															{
																Marshal.ReleaseComObject(key);
															}
														}
													}
													finally
													{
														if (fromColumn != null)
														{
															Marshal.ReleaseComObject(fromColumn);
														}
													}
												}
												finally
												{
													if (columns != null)
													{
														Marshal.ReleaseComObject(columns);
													}
												}
											}
										}
									}
									finally
									{
										if (keys != null)
										{
											Marshal.ReleaseComObject(keys);
										}
									}
								}
								catch (COMException)
								{
								}
							}
							finally
							{
								if (table != null)
								{
									Marshal.ReleaseComObject(table);
								}
							}
						}
					}
				}
				finally
				{
					if (tables != null)
					{
						Marshal.ReleaseComObject(tables);
					}
				}
			}
		}

		private static void CreateIndexes(ADOX.Catalog adoxCatalog, ICatalogMetaData dataStructure)
		{
			using (Tracing.NewTraceInputs(adoxCatalog, dataStructure))
			{
				// The Tables collection is fetched and released once per index.
				foreach (KeyValuePair<string, IIndexMetaData> info in dataStructure.Indexes)
				{
					ADOX.Tables tables = adoxCatalog.Tables;
					try
					{
						ADOX.Table table = null;
						try
						{
							// If the lookup throws, table stays null and this index is skipped.
							table = tables[info.Value.TableName];
						}
						catch (COMException)
						{
						}
						if (table != null)
						{
							try
							{
								ADOX.Index index = new ADOX.IndexClass();
								try
								{
									index.Name = info.Value.IndexName;
									foreach (IColumnMetaData column in info.Value.Columns.Values)
									{
										ADOX.Columns columns = index.Columns;
										// The column type and size come from the column already
										// created in the file, not from the metadata.
										ADOX.Column c = table.Columns[column.ColumnName];
										try
										{
											columns.Append(column.ColumnName, c.Type, c.DefinedSize);
										}
										finally
										{
											if (columns != null)
											{
												Marshal.ReleaseComObject(columns);
											}
											if (c != null)
											{
												Marshal.ReleaseComObject(c);
											}
										}
										// If any indexed column is nullable in the metadata, the
										// whole index is set to allow nulls.
										if (dataStructure.Tables[info.Value.TableName].Columns[column.ColumnName].Nullable)
										{
											index.IndexNulls = ADOX.AllowNullsEnum.adIndexNullsAllow;
										}
									}
									ADOX.Indexes indexes = table.Indexes;
									try
									{
										// A COMException on append is swallowed, so that index is
										// simply not created.
										indexes.Append(index, index.Columns);
									}
									catch (COMException)
									{
									}
									finally
									{
										if (indexes != null)
										{
											Marshal.ReleaseComObject(indexes);
										}
									}
								}
								finally
								{
									Marshal.ReleaseComObject(index);
								}
							}
							finally
							{
								Marshal.ReleaseComObject(table);
							}
						}
					}
					finally
					{
						if (tables != null)
						{
							Marshal.ReleaseComObject(tables);
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps a metadata DbType to an ADOX column type. Every named DbType member has a case, so
		/// the exception at the end is reached only by a value outside those members.
		/// </summary>
		private static ADOX.DataTypeEnum GetDataType(IColumnMetaData columnInfo)
		{
			using (Tracing.NewTraceInputs(columnInfo))
			{
				switch (columnInfo.ColumnType)
				{
					case DbType.Guid:
						return ADOX.DataTypeEnum.adGUID;
					case DbType.AnsiString:
					case DbType.AnsiStringFixedLength:
					case DbType.String:
					case DbType.StringFixedLength:
						// Text longer than 255 becomes long text: length 300 gives adLongVarWChar,
						// and length 50 gives adWChar.
						if (columnInfo.Length > 255)
						{
							return ADOX.DataTypeEnum.adLongVarWChar;
						}
						else
						{
							return ADOX.DataTypeEnum.adWChar;
						}
					case DbType.Boolean:
						return ADOX.DataTypeEnum.adBoolean;
					case DbType.Byte:
						return ADOX.DataTypeEnum.adWChar;
					case DbType.DateTime:
					case DbType.DateTime2:
					case DbType.DateTimeOffset:
					case DbType.Date:
						return ADOX.DataTypeEnum.adDate;
					case DbType.Decimal:
						return ADOX.DataTypeEnum.adDecimal;
					case DbType.VarNumeric:
						return ADOX.DataTypeEnum.adNumeric;
					case DbType.Currency:
						return ADOX.DataTypeEnum.adCurrency;
					case DbType.Single:
						return ADOX.DataTypeEnum.adSingle;
					case DbType.Double:
						return ADOX.DataTypeEnum.adDouble;
					case DbType.Int16:
						return ADOX.DataTypeEnum.adInteger;
					case DbType.Int32:
						return ADOX.DataTypeEnum.adInteger;
					case DbType.Int64:
						return ADOX.DataTypeEnum.adInteger;
					case DbType.Object:
						return ADOX.DataTypeEnum.adBinary;
					case DbType.SByte:
						return ADOX.DataTypeEnum.adSingle;
					case DbType.UInt16:
						return ADOX.DataTypeEnum.adUnsignedSmallInt;
					case DbType.UInt32:
						return ADOX.DataTypeEnum.adUnsignedInt;
					case DbType.UInt64:
						return ADOX.DataTypeEnum.adUnsignedBigInt;
					case DbType.Xml:
						return ADOX.DataTypeEnum.adVarChar;
					case DbType.Time:
						return ADOX.DataTypeEnum.adDBTime;
					case DbType.Binary:
						return ADOX.DataTypeEnum.adBinary;
				}
				throw new ArgumentException("Unsupported datatype", "columnInfo");
			}
		}
	}
}
