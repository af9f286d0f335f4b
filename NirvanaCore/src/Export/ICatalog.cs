/*
 * Generic contract for a store of items that can be opened, closed, created from schema metadata,
 * cleaned, removed, filled and exported to another catalog. Items live in a string-keyed
 * dictionary that the FillItems overloads populate, either from the catalog itself or from a
 * source catalog, optionally through a factory that builds each item from table metadata.
 * Capabilities exposes the supported CatalogCapabilities flags, and Has tests for one of them.
 */
using System;
using System.Collections.Generic;

namespace Nirvana.Core.Export
{
    /// <summary>
    /// TItemType must be an item over the same catalog and contained types, so each item can get
    /// readers and writers bound to TCatalogType.
    /// </summary>
    public interface ICatalog<TCatalogType, TItemType, TContainedType> where TItemType : ICatalogItem<TCatalogType, TContainedType>
    {
        void Open();

        void Close();

        void Remove();

        void Clean();

        void Clean<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType,
            TSourceItemType, TSourceContainedType> source)
            where TSourceItemType : ICatalogItem<TSourceCatalogType, TSourceContainedType>;

        void Create(ICatalogMetaData dataStructure);

        bool Exists();

        CatalogCapabilities Capabilities { get; }

        bool Has(CatalogCapabilities capability);

        TCatalogType Catalog { get; }

        Dictionary<String, TItemType> Items { get; }

        void FillItems();

        void FillItems(Func<ITableMetaData, TItemType> createItem);

        void FillItems<TSourceCatalogType, TSourceItemType, TSourceContainedType>
            (ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source)
                where TSourceItemType : ICatalogItem<TSourceCatalogType, TSourceContainedType>;

        void FillItems<TSourceCatalogType, TSourceItemType, TSourceContainedType>
                (ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source,
                Func<ITableMetaData, TItemType> createItem)
                    where TSourceItemType : ICatalogItem<TSourceCatalogType, TSourceContainedType>;

        ICatalogMetaData GetMetaData();

        /// <summary>
        /// Clean, FillItems and ExportTo accept catalogs with unrelated generic arguments, each
        /// constrained in the same way.
        /// </summary>
        void ExportTo<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>
            (ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination)
                where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>;
    }
}
