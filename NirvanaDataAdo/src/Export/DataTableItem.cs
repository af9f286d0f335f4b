/*
 * Catalog item for one DataTable in a DataSet, reading through a TableReader and writing through a
 * TableWriter on the table found by the item name.
 */
namespace Nirvana.Data.Ado.Export
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.Common;
    using Nirvana.Core.Export;
    using Nirvana.Common.Export;

    #endregion

    /// <summary>
    /// CatalogItem for a DataTable
    /// </summary>
    [CLSCompliant(false)]
    public class DataTableItem<TDataSet> : CatalogItemBase<TDataSet, DataTable>
        where TDataSet : DataSet
    {
        public DataTableItem(string tableName)
            : base(tableName)
        {}

        /// <summary>
        /// Gets a specific implementation of ICatalogItemReader
        /// </summary>
        public override ICatalogItemReader GetDataReader(TDataSet catalog)
        {
            // The table is looked up by name in the catalog passed at call time rather than
            // stored, so one item serves any dataset with a table of that name.
            return new TableReader(catalog.Tables[this.ItemName]);
        }

        public override ICatalogItemWriter<DataTable> GetDataWriter(TDataSet catalog)
        {
            return new TableWriter(catalog.Tables[this.ItemName]);
        }
    }
}
