/*
 * Describes a named index on a table, with its columns held in a string-keyed dictionary.
 */
using System.Collections.Generic;

namespace Nirvana.Core.Export
{
    public interface IIndexMetaData
    {
        string TableName { get; }

        string IndexName { get; }

        Dictionary<string, IColumnMetaData> Columns { get; }
    }
}
