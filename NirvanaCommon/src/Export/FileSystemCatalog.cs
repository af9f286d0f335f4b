using System;
using System.IO;
using Nirvana.Common.Resources;
using Nirvana.Core.Common;
using Nirvana.Core.Export;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// The catalog is a directory, and each item is a file inside it named by the item's ItemName.
    /// </summary>
    public class FileSystemCatalog : CatalogBase<DirectoryInfo, ICatalogItem<DirectoryInfo, Stream>, Stream>
    {

        public FileSystemCatalog(string path)
            : this(new DirectoryInfo(path))
        { 
        
        }

        public FileSystemCatalog(DirectoryInfo directoryInfo)
            : base(directoryInfo)
        {
            // All three automatic flags are set. Because ExportTo checks clean before remove, an
            // existing directory is cleaned, never deleted.
            Capabilities = CatalogCapabilities.Read | CatalogCapabilities.AutoCreateCatalog | CatalogCapabilities.AutoRemoveExistingStore | CatalogCapabilities.AutoCleanExistingStore;
        }

        /// <summary>
        /// Fills the items of the catalog with
        /// </summary>
        public override void FillItems()
        {
            using (Tracing.NewTraceInputs())
            {
                // Each table becomes a delimited file with one text field per column, added in the
                // order Columns enumerates. The factory never returns null, so every table becomes
                // an item.
                FillItems(item =>
                              {
                                  // create text file
                                  DelimitedFile fileType = new DelimitedFile(item.TableName);

                                  // transform to delimited fields
                                  foreach (var colm in item.Columns)
                                  {
                                      TextField field = new TextField(colm.Value.ColumnName);
                                      fileType.RecordLayout.AddField(field);
                                  
                                  }

                                  return fileType;
                              });
            }
        }

        /// <summary>
        /// Fills the items with the given catalog
        /// </summary>
        /// <typeparam name="TSourceCatalogType"></typeparam>
        /// <typeparam name="TSourceItemType"></typeparam>
        /// <typeparam name="TSourceContainedType"></typeparam>
        /// <param name="source"></param>
        public override void FillItems<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source)
        {
            using (Tracing.NewTraceInputs(source))
            {
                // This is the path used when this catalog is an export destination, with ExportTo
                // passing the source catalog. The source must therefore support GetMetaData.
                FillItems(source,
                              item =>
                              {
                                  // create text file
                                  DelimitedFile fileType = new DelimitedFile(item.TableName);

                                  // transform to delimited fields
                                  foreach (var colm in item.Columns)
                                  {
                                      TextField field = new TextField(colm.Value.ColumnName);
                                      fileType.RecordLayout.AddField(field);

                                  }

                                  return fileType;
                              });
            }
        }



        public override void Open()
        {
            // no special actions
            // this is a file system catalog, no way to open a catalog
        }

        /// <summary>
        /// Closes a connection to the catalog
        /// </summary>
        public override void Close()
        {
            // no special actions
            // this is a file system catalog, no way to close a catalog
        }

        /// <summary>
        /// Checks if the connection to the catalog is active
        /// </summary>
        /// <returns></returns>
        public override bool Exists()
        {
            // DirectoryInfo caches the directory's state. Refresh is needed so that Exists
            // reflects a Create or Delete done since the last check.
            Catalog.Refresh();
            return Catalog.Exists;
        }

        /// <summary>
        /// Cleans the catalog from all files
        /// </summary>
        public override void Clean()
        {
            foreach (var item in Items.Values)
            {
                string fileName = Path.Combine(Catalog.FullName, item.ItemName);
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }

        public override void Clean<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source)
        {
            foreach (var item in Items)
            {
                // Only files whose item key also exists in the source are deleted, and all other
                // files stay.
                if (source.Items.ContainsKey(item.Key))
                {
                    string fileName = Path.Combine(Catalog.FullName, item.Value.ItemName);
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
            }
        }

        public override void Remove()
        {
            // This deletes the whole directory recursively, including files that belong to no
            // item.
            Catalog.Delete(true);
        }

        /// <summary>
        /// Gets the meta data of a catalog
        /// </summary>
        public override ICatalogMetaData GetMetaData()
        {
            // Because this throws, FillItems() and ExportTo fail for this catalog, so it can serve
            // only as an export destination.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates the given meta data in the catalog
        /// </summary>
        /// <param name="dataStructure"></param>
        public override void Create(ICatalogMetaData dataStructure)
        {
            // The metadata is ignored: only the directory is created, and the files appear when
            // their writers open them.
            if (!Exists())
            {
                Catalog.Create();
            }
        }
    }
}
