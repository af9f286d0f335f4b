using System.Collections.Generic;

namespace Nirvana.Core.Export
{
    /// <summary>
    /// Links TableFrom to TableTo; the key and value order in Columns follows that direction.
    /// </summary>
    public interface IRelationMetaData
    {
        string RelationName { get; }

        string TableFrom { get; }

        string TableTo { get; }

        /// <summary>
        /// Dictionary where key is a column in the base table and value a column in the related table
        /// </summary>
        Dictionary<string, string> Columns { get; }
    }
}
