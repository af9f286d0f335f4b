/*
 * Writes records into a DataTable; Open and Close need no setup, and each record's values are
 * loaded as one row.
 */
namespace Nirvana.Data.Ado.Export
{
    using System.Data;

    using Nirvana.Core.Export;

    using Nirvana.Common.Export;

    internal class TableWriter : CatalogItemWriterBase<DataTable>
    {
        public TableWriter(DataTable dataTable) : base(dataTable)
        {}

        public override void Open(ICatalogItemReader dataRecord) 
        {}

        public override void Close(ICatalogItemReader dataRecord)
        {}

        public override void WriteRecord(ICatalogItemReader dataRecord)
        {
            object[] values = new object[dataRecord.FieldCount];
            dataRecord.GetValues(values);
            // With acceptChanges true the loaded row ends Unchanged, and a row whose primary key
            // matches is updated instead of added.
            this.ContainedType.LoadDataRow(values, true);
        }
    }    
}
