using System.Collections.Generic;
using Nirvana.Core.Export;

namespace Nirvana.Common.Export
{
    public abstract class CatalogMetaDataBase<TCatalogType>
        : ICatalogMetaData
    {

        /// <summary>
        /// The three dictionaries are created empty here and have private setters, so each keeps
        /// the same instance for the object's lifetime and is filled by adding entries. Keys use
        /// the default ordinal, case-sensitive string comparison.
        /// </summary>
        public CatalogMetaDataBase(TCatalogType catalog)
        {
            Catalog = catalog;
            Tables = new Dictionary<string, ITableMetaData>();
            Relations = new Dictionary<string, IRelationMetaData>();
            Indexes = new Dictionary<string, IIndexMetaData>();
        }

        #region Implementation of ICatalogMetaData

        /// <summary>
        /// Get/Set catalog type 
        /// </summary>
        public TCatalogType Catalog
        {
            get; protected set;
        }

        /// <summary>
        /// Get collection of tables in the catalog
        /// </summary>
        public Dictionary<string, ITableMetaData> Tables { get; private set; }

        /// <summary>
        /// Get collection of relations in the catalog
        /// </summary>
        public Dictionary<string, IRelationMetaData> Relations { get; private set; }

        /// <summary>
        /// Get collection of indexes in the catalog
        /// </summary>
        public Dictionary<string, IIndexMetaData> Indexes { get; private set; }

        #endregion

    }
}
