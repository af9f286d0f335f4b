/*
 * Describes a table by its name, with its columns in a string-keyed dictionary.
 */
using System.Collections.Generic;

namespace Nirvana.Core.Export
{
    public interface ITableMetaData
    {
        string TableName { get; }

        Dictionary<string, IColumnMetaData> Columns { get; }
    }
}
