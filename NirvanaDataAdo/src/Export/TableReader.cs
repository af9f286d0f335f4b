/*
 * Reads a DataTable's rows through the reader from its CreateDataReader.
 */
namespace Nirvana.Data.Ado.Export
{
    using System.Data;

    using Nirvana.Common.Export;

    internal class TableReader : DataReaderWrapper
    {
        public TableReader(DataTable dataTable) : base(dataTable.CreateDataReader()) 
        {
        }        
    }
}
