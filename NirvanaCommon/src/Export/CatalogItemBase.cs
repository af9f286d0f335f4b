using System;
using Nirvana.Core;
using Nirvana.Core.Export;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// Catalog item is a main class for runtime export per catalog functionality.
    /// 
    /// This is base abstract catalog item object, generating Catalog item special reader object and writer object
    /// directly associated with  Catalog item Type.
    /// </summary>
    public abstract class CatalogItemBase<TCatalog, TContainedType> : ICatalogItem<TCatalog, TContainedType>
    {
        #region ICatalogItem<TCatalog,TCatalogItemType> Member

        /// <summary>
        /// Each catalog item supplies a reader and a writer for the given catalog; the writer is
        /// typed by TContainedType.
        /// </summary>
        public abstract Nirvana.Core.Export.ICatalogItemReader GetDataReader(TCatalog catalogType);

        public abstract Nirvana.Core.Export.ICatalogItemWriter<TContainedType> GetDataWriter(TCatalog catalogType);

        public CatalogItemBase(string itemName)
        {
            ItemName = itemName;
        }

        public string ItemName
        {
            get;
            // Set only by the constructor, so the name stays fixed for the item's lifetime.
            private set;
        }

        #endregion
    }
}
