using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Nirvana.Core.Common;
using Nirvana.Core.Export;
using Nirvana.Common.Resources;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// Base class for a catalog
    /// </summary>
    /// <typeparam name="TCatalogType"></typeparam>
    /// <typeparam name="TItemType"></typeparam>
    /// <typeparam name="TContainedType"></typeparam>
    public abstract class CatalogBase<TCatalogType, TItemType, TContainedType>
        : ICatalog<TCatalogType, TItemType, TContainedType>, IDisposable
        where TItemType : ICatalogItem<TCatalogType, TContainedType>
    {
        /// <summary>
        /// Items starts empty. ExportTo fills it on first use only if it is still empty, so
        /// anything added before an export is kept as is.
        /// </summary>
        protected CatalogBase(TCatalogType catalog)
        {
            using (Tracing.NewTraceInputs(catalog))
            {
                Catalog = catalog;
                Items = new Dictionary<string, TItemType>();
            }
        }

        #region Implementation of ICatalog<TCatalogType,TItemType,TContainedType>

        /// <summary>
        /// Gets the capabilites of a catalog
        /// </summary>
        public CatalogCapabilities Capabilities { get; set; }

        /// <summary>
        /// Indicates if the catalog has a certain capability
        /// </summary>
        /// <param name="capability"></param>
        /// <returns></returns>
        public virtual bool Has(CatalogCapabilities capability)
        {
            bool result;

            using (Tracing.NewTraceInputs(capability))
            {
                // True only when every bit of the argument is set, so a combined flag needs all of
                // its parts. A zero argument always yields true.
                result = (Capabilities & capability) == capability;
            }

            return result;
        }


        /// <summary>
        /// Gets the catalog
        /// </summary>
        public TCatalogType Catalog { get; private set; }

        /// <summary>
        /// Gets collection of items in the catalog
        /// </summary>
        public Dictionary<string, TItemType> Items { get; private set; }

        /// <summary>
        /// Fills the items of a catalog
        /// </summary>
        /// <typeparam name="TSourceCatalogType"></typeparam>
        /// <typeparam name="TSourceItemType"></typeparam>
        /// <typeparam name="TSourceContainedType"></typeparam>
        /// <param name="source"></param>
        /// <param name="createItem"></param>
        public void FillItems<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source, Func<ITableMetaData, TItemType> createItem)
            where TSourceItemType : ICatalogItem<TSourceCatalogType, TSourceContainedType>
        {
            using (Tracing.NewTraceInputs(source))
            {
                // get metadata of soure and use it for the fill routine
                ICatalogMetaData metaData = source.GetMetaData();

                foreach (var sourceItem in source.Items)
                {
                    // The result is keyed by the source item's key, but the metadata is looked up
                    // by its ItemName. These two may differ.
                    ITableMetaData itemDefition = metaData.Tables[sourceItem.Value.ItemName];

                    // creates a new item
                    TItemType item = createItem(itemDefition);
                    
                    // add to the catalog only if returned type is not null
                    if (!Equals(item,default(TItemType)))
                    {
                        Items.Add(sourceItem.Key, item);
                    }
                }

            }
        }

        /// <summary>
        /// Fills in the items of a catalog
        /// </summary>
        /// <param name="createItem"></param>
        public void FillItems(Func<ITableMetaData, TItemType> createItem)
        {
            // This relies on GetMetaData, which throws unless a derived catalog overrides it.
            using (Tracing.NewTraceInputs())
            {
                // get metadata and fill with metadata and callback to item type
                ICatalogMetaData metaData = GetMetaData();

                foreach (var item in metaData.Tables.Values)
                {
                    // create an item
                    TItemType itemType = createItem(item);

                    // add to the catalog only if returned type is not null
                    if (!Equals(itemType, default(TItemType)))
                    {
                        // Items filled here are keyed by table name, and a table name that is
                        // already present makes Add throw.
                        Items.Add(item.TableName, itemType);
                    }
                }
            }
        }

        /// <summary>
        /// Fills item collection 
        /// </summary>
        public abstract void FillItems();

        /// <summary>
        /// Fills the items from a given catalog
        /// </summary>
        /// <typeparam name="TSourceCatalogType"></typeparam>
        /// <typeparam name="TSourceItemType"></typeparam>
        /// <typeparam name="TSourceContainedType"></typeparam>
        /// <param name="source"></param>
        public abstract void FillItems<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source)
            where TSourceItemType : ICatalogItem<TSourceCatalogType, TSourceContainedType>;

        /// <summary>
        /// Opens a catalog. Usually clients are encouraged to close the catalog after
        /// use. To cover cases for which a client forgets to close the catalog the
        /// catalog itself also implements a desctructor which will clean up resources.
        /// The rule is that every operation is expected to open/close it's access to the 
        /// catalog
        /// </summary>
        public abstract void Open();

        /// <summary>
        /// Close catalog
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// Checks if the connection to the datastore is available and
        /// the catalog exists
        /// </summary>
        /// <returns></returns>
        public abstract bool Exists();

        /// <summary>
        /// Cleans a catalog (removes all data)
        /// </summary>
        public virtual void Clean()
        {
            using (Tracing.NewTraceInputs())
            {
                // The base store supports none of these operations. A derived catalog overrides
                // only what it supports, and its Capabilities flags should match, because the
                // export steps choose operations by those flags.
                throw new InvalidOperationException(RTResources.NotSupportedInStore);
            }
        }

        /// <summary>
        /// Clean the given catalog 
        /// </summary>
        /// <typeparam name="TSourceCatalogType"></typeparam>
        /// <typeparam name="TSourceItemType"></typeparam>
        /// <typeparam name="TSourceContainedType"></typeparam>
        /// <param name="source"></param>
        public virtual void Clean<TSourceCatalogType, TSourceItemType, TSourceContainedType>(ICatalog<TSourceCatalogType, TSourceItemType, TSourceContainedType> source)
            where TSourceItemType : ICatalogItem<TSourceCatalogType, TSourceContainedType>
        {
            using (Tracing.NewTraceInputs())
            {
                throw new InvalidOperationException(RTResources.NotSupportedInStore);
            }
        }

        public virtual void Remove()
        {
            using (Tracing.NewTraceInputs())
            {
                throw new InvalidOperationException(RTResources.NotSupportedInStore);
            }
        }

        public virtual void Create(ICatalogMetaData dataStructure)
        {
            using (Tracing.NewTraceInputs(dataStructure))
            {
                throw new InvalidOperationException(RTResources.NotSupportedInStore);
            }
        }

        public virtual ICatalogMetaData GetMetaData()
        {
            using (Tracing.NewTraceInputs())
            {
                throw new InvalidOperationException(RTResources.NotSupportedInStore);
            }
        }

        #endregion                

        /// <summary>
        /// Destructor
        /// </summary>
        ~CatalogBase()
        {
            // Called from the finalizer with false, so overrides must not touch other managed
            // objects on that path.
            Dispose(false);
        }

        /// <summary>
        /// Releases the resources of the catalog
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The resources are already released, so the finalizer is suppressed to keep
            // Dispose(false) from running a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose various objects
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Exports the catalog to the given destination
        /// </summary>
        public void ExportTo<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>(ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination)
            where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>
        {
            using (Tracing.NewTraceInputs(destination))
            {
                // The finally block closes both catalogs on any failure, even one raised before
                // either was opened. Close must therefore tolerate a catalog that is not open. The
                // steps run in a fixed order. The source is opened first because filling items and
                // reading metadata may need it. Cleanup runs before creation, since Remove can
                // delete the destination and CreateDestination then recreates it. The destination
                // is opened last, once it is known to exist.
                try
                {
                    // open source
                    OpenSourceCatalog();

                    // configure catalogs
                    ConfigureCatalogs(destination);

                    // cleanup destination if neccesary
                    CleanupExistingDestination(destination);

                    // create destination if necessary
                    CreateDestination(destination);

                    // open destination
                    OpenDestinationCatalog(destination);

                    // create execution engine
                    var executionEngine = new DepencyAwareExecution<string>();


                        // This reads the source metadata again, so the source must support
                        // GetMetaData.
                        PrepareExecutionEngine(destination, executionEngine);
                        

                        // execute copy sequence
                        try
                        {
                            executionEngine.Execute();
                        }
                        catch (Exception ex)
                        {
                            // Any failure inside a copy is wrapped once more here, including
                            // CatalogExportExceptions raised by CopyItem.
                            throw new CatalogExportException(RTResources.ErrorCopying, ex);
                        }

                    

                }
                finally
                {
                    // cleanup source
                    Close();

                    // cleanup destination
                    destination.Close();
                }
            }
        }

        private void PrepareExecutionEngine<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>(ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination, DepencyAwareExecution<string> executionEngine)
            where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>
        {
            using (Tracing.NewTraceInputs())
            {

                // prepare execution paths
                foreach (var itemName in Items.Keys)
                {
                    // destination item does not exist
                    if (!destination.Items.Keys.Contains(itemName)) continue;

                    // Only items present in both catalogs get a node, so a source item without a
                    // matching destination item is not copied.
                    executionEngine.AddNode(itemName, new Action<string>(s => CopyItem(destination, s)));
                }

                // add dependencies
                var sourceMetaData = GetMetaData();
                // A relation from a table to itself adds no ordering between different items.
                foreach (var relation in sourceMetaData.Relations.Values)
                {
                    // check if there is a dependency between these tables
                    if (relation.TableFrom.Equals(relation.TableTo)) continue;

                    // there are relations defined between tables but that are not exported
                    // this could give an error if client is not carefull and wants to export
                    // a subset of tables
                    if (!destination.Items.Keys.Contains(relation.TableFrom)) continue;
                    // Relations are dropped when either end is not a destination item. Exporting a
                    // subset of tables therefore silently loses those orderings.
                    if (!destination.Items.Keys.Contains(relation.TableTo)) continue;


                    executionEngine.AddDependency(relation.TableFrom, relation.TableTo);
                }
            }
        }

        private static void OpenDestinationCatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>(ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination)
            where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>
        {
            using (Tracing.NewTraceInputs())
            {
                try
                {
                    destination.Open();
                }
                catch (Exception ex)
                {
                    throw new CatalogExportException(RTResources.CannotOpenDestinationCatalog, ex);
                }
            }
        }

        private void ConfigureCatalogs<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>(ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination)
            where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>
        {
            using (Tracing.NewTraceInputs())
            {
                // if not filled fill items from stores
                if (Items.Count == 0)
                    FillItems();

                // we assume that destination has no definitions, if definitions
                // of destination and source have a conflict then we will use the
                // source definition
                if (destination.Items.Count == 0)
                    destination.FillItems(this);
            }
        }

        private void CreateDestination<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>(ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination)
            where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>
        {
            using (Tracing.NewTraceInputs())
            {
                // if destination does not exist and destination supports creation, create the destination
                if (!destination.Exists())
                {
                    // The destination is created from the source metadata, not from the
                    // destination's item definitions.
                    if (destination.Has(CatalogCapabilities.AutoCreateCatalog))
                    {
                        try
                        {
                            destination.Create(GetMetaData());
                        }
                        catch (Exception ex)
                        {
                            throw new CatalogExportException(RTResources.CannotCreateDestinationCatalog, ex);
                        }
                    }
                    else
                    {
                        // A missing destination that cannot be created aborts the export before
                        // anything is written.
                        throw new CatalogExportException(RTResources.DestinationDoesNotExistAndDoesNotSupportCreation);
                    }
                }
            }
        }

        private void CleanupExistingDestination<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>(ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination)
            where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>
        {
            using (Tracing.NewTraceInputs())
            {
                // if destination exists and destination supports cleanup, clean
                if (destination.Exists())
                {
                    // Clean is checked before Remove, so a store that supports both is cleaned.
                    // Clean receives this catalog, so it can limit deletion to the exported items.
                    if (destination.Has(CatalogCapabilities.AutoCleanExistingStore))
                    {
                        try
                        {
                            destination.Clean(this);
                        }
                        catch (Exception ex)
                        {
                            throw new CatalogExportException(RTResources.DestinationExistedCleanFailed, ex);
                        }
                    }
                    else if (destination.Has(CatalogCapabilities.AutoRemoveExistingStore))
                    {
                        try
                        {
                            destination.Remove();
                        }
                        catch (Exception ex)
                        {
                            throw new CatalogExportException(RTResources.DestinationExistedRemovalFailed, ex);
                        }
                    }
                    else
                    {
                        // An existing destination that can be neither cleaned nor removed aborts
                        // the export. Data is never appended to an existing store.
                        throw new CatalogExportException(RTResources.DestinationExistedAndDoesNotSupportRemoval);
                    }
                }
            }
        }

        private void OpenSourceCatalog()
        {
            using (Tracing.NewTraceInputs())
            {
                try
                {
                    if (Exists())
                    {
                        Open();
                    }
                    else
                    {
                        throw new CatalogExportException(RTResources.SourceCatalogCannotBeAccessedOrDoesNotExist);
                    }
                }
                catch (Exception ex)
                {
                    // The "does not exist" exception thrown above is caught here too, and it ends
                    // up as the inner exception of this one.
                    throw new CatalogExportException(RTResources.CannotOpenSourceCatalog, ex);
                }
            }
        }

        private void CopyItem<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType>(ICatalog<TDestinationCatalogType, TDestinationItemType, TDestinationContainedType> destination, string itemName)
            where TDestinationItemType : ICatalogItem<TDestinationCatalogType, TDestinationContainedType>
        {
            using (Tracing.NewTraceInputs(destination, itemName))
            {
                // The writer is opened with the reader, so it can take the field layout from it.
                // Close(dataReader) runs only when every record was written; after a failure the
                // reader and writer are only disposed.
                using (var dataReader = Items[itemName].GetDataReader(Catalog))
                {
                    using (var dataWriter = destination.Items[itemName].GetDataWriter(destination.Catalog))
                    {
                        dataWriter.Open(dataReader);
                        while (dataReader.Read())
                        {
                            try
                            {
                                dataWriter.WriteRecord(dataReader);
                            }
                            catch(Exception ex)
                            {
                                // The message lists the item, the error text and every field name
                                // with its value from the failing row.
                                var debugValues = new StringBuilder();
                                debugValues.AppendLine(string.Format("Error copying data for item {0} : {1}",itemName, ex.Message));
                                for (int i = 0; i < dataReader.FieldCount; i++)
                                {
                                    debugValues.Append(dataReader.GetName(i));
                                    debugValues.Append(" : ");
                                    debugValues.AppendLine(dataReader[i].ToString());
                                }

                                throw new CatalogExportException(debugValues.ToString(), ex);
                            }
                            
                        }
                        dataWriter.Close(dataReader);
                    }
                }
            }
        }




    }
}
