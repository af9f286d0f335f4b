using System.Data;

namespace Nirvana.Core.Export
{
    /// <summary>
    /// Reads the records of one catalog item (a table, a file) during an export.
    /// </summary>
    public interface ICatalogItemReader : IDataReader
    {
    }
}
