/*
 * Exposes an in-memory DataSet as an export catalog that only advertises reading. Each table
 * metadata entry handed to FillItems becomes a DataTableItem named after the table, whether it
 * comes from this catalog or from a source catalog. GetMetaData builds a fresh DataSetMetaData
 * from the dataset on each call. Open and Close do nothing because no connection is involved,
 * Exists always reports true, and Create always throws.
 */
namespace Nirvana.Data.Ado.Export
{
    #region Using Directives

    using System;
    using System.Data;

    using Nirvana.Core.Common;
    using Nirvana.Core.Export;

    using Nirvana.Common.Export;

    #endregion


    /// <summary>
    /// Implementation for catalog for DataSets.
    /// </summary>
    [CLSCompliant(false)]
    public class DataSetCatalog<TDataSet> : CatalogBase<TDataSet, DataTableItem<TDataSet>, DataTable> 
        where TDataSet : DataSet, new()
    {
        /// <summary>
        /// The parameterless form wraps a new, empty instance of TDataSet.
        /// </summary>
        public DataSetCatalog()
            : this(new TDataSet())
        {            
        }

        public DataSetCatalog(TDataSet dataSet) : base(dataSet)
        {
            // Only the reader capability is advertised, in line with Create refusing to build a
            // structure.
            Capabilities = CatalogCapabilities.GetDataReader;
        }


        public override void FillItems()
        {
            using (Tracing.NewTraceInputs())
            {
                FillItems(
                    delegate(ITableMetaData item)
                        {
                            return new DataTableItem<TDataSet>(item.TableName);
                        });
            }
        }

        public override void FillItems<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source) 
        {
            using (Tracing.NewTraceInputs(source))
            {
                FillItems(
                    source, 
                    delegate(ITableMetaData item)
                        {
                            return new DataTableItem<TDataSet>(item.TableName);
                        });
            }
        }
        
        public override void Open()
        {}

        public override void Close()
        {}

        public override ICatalogMetaData GetMetaData()
        {
            using (Tracing.NewTraceInputs())
            {
                return new DataSetMetaData<TDataSet>(Catalog);
            }
        }

        public override bool Exists()
        {
            using (Tracing.NewTraceInputs())
            {
                return true;
            }
        }

        public override void Create(ICatalogMetaData dataStructure)
        {
            using (Tracing.NewTraceInputs())
            {
                throw new InvalidOperationException();
            }
        }
    }
}
