/*
 * Schema of a catalog: its tables, relations and indexes, each held in a string-keyed dictionary.
 */
using System.Collections.Generic;

namespace Nirvana.Core.Export
{
    public interface ICatalogMetaData
    {
        Dictionary<string, ITableMetaData> Tables { get; }

        Dictionary<string, IRelationMetaData> Relations { get; }

        Dictionary<string, IIndexMetaData> Indexes { get; }
    }
}
