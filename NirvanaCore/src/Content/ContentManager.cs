namespace Nirvana.Core.Content
{
    using System;
    using System.IO;
    using Nirvana.Core.Properties;
    using Nirvana.Core.State;

    /// <summary>
    /// Provides static helper methods for working with content.
    /// </summary>
    public static class ContentManager
    {
        #region Retreival Functions

        /// <summary>
        /// Retrieves the content meta data by business key.
        /// </summary>
        /// <param name="businessKey">The business key to retrieve.</param>
        /// <returns>The metadata for the document requested.</returns>
        public static IMetadata RetrieveMetadataByBusinessKey(string businessKey)
        {
            // Every public member forwards to the provider for the current request without
            // validating its arguments. Null keys, unknown keys and lookup failures behave as the
            // configured provider decides.
            return Current.RetrieveMetadataByBusinessKey(businessKey);
        }

        /// <summary>
        /// Retrieves the metadata for a particular version of the document.
        /// </summary>
        /// <param name="businessKey">The business key of the document required.</param>
        /// <param name="documentVersion">The version to retrieve the metadata for.</param>
        /// <returns>The metadata for the document requested.</returns>
        public static IMetadata RetrieveMetadataByBusinessKeyAndVersion(string businessKey, int documentVersion)
        {
            return Current.RetrieveMetadataByBusinessKeyAndVersion(businessKey, documentVersion);
        }

        /// <summary>
        /// Retrieves the content meta data by document number
        /// </summary>
        /// <param name="documentNumber">The document number to retrieve.</param>
        /// <returns>The metadata for the document requested.</returns>
        public static IMetadata RetrieveMetadataByDocumentNumber(string documentNumber)
        {
            return Current.RetrieveMetadataByDocumentNumber(documentNumber);
        }

        /// <summary>
        /// Retrieves the metadata for a particular version of the document.
        /// </summary>
        /// <param name="documentNumber">The document number of the document required.</param>
        /// <param name="documentVersion">The version to retrieve the metadata for.</param>
        /// <returns>The metadata for the document requested.</returns>
        public static IMetadata RetrieveMetadataByDocumentNumberAndVersion(string documentNumber, int documentVersion)
        {
            return Current.RetrieveMetadataByDocumentNumberAndVersion(documentNumber, documentVersion);
        }

        /// <summary>
        /// Retrieves the content from the store based on the metadata passed in.
        /// </summary>
        /// <param name="metadata"><see cref="IDocument"/> to document to retrieve
        /// form the store</param>
        /// <returns>The <see cref="IDocument"/> from store. Null if the Metadata
        /// given is invalid</returns>
        public static IDocument RetrieveDocumentByMetadata(IMetadata metadata)
        {
            return Current.RetrieveDocumentByMetadata(metadata);
        }

        /// <summary>
        /// Retrieves the content from the store.
        /// </summary>
        /// <param name="businessKey">The business key to Retrieve</param>
        /// <returns>The <see cref="IDocument"/> from store by the document id given. Null if
        /// the <paramref name="businessKey"/> given is invalid</returns>
        public static IDocument RetrieveDocumentByBusinessKey(string businessKey)
        {
            return Current.RetrieveDocumentByBusinessKey(businessKey);
        }

        /// <summary>
        /// Retrieves the content from the store based on businessKey and version
        /// </summary>
        /// <param name="businessKey">The business key to Retrieve</param>
        /// <param name="documentVersion">The version to Retrieve</param>
        /// <returns>The IDocument from store by the document id given. Null if
        /// the <paramref name="businessKey"/> or <paramref name="documentVersion"/> given is invalid</returns>
        /// <remarks>If document version number is 0 or less than zero it does
        /// look for current version. The latest version is marked as latest by
        /// content manager</remarks>
        public static IDocument RetrieveDocumentByBusinessKeyAndVersion(string businessKey, int documentVersion)
        {
            // The rule that a version of zero or below selects the current version belongs to the
            // provider, not to this method.
            return Current.RetrieveDocumentByBusinessKeyAndVersion(businessKey, documentVersion);
        }

        #endregion Retreival Functions

        #region Store and Update Functions

        /// <summary>
        /// Stores the specified document in the store
        /// </summary>
        /// <param name="document">The document to store</param>
        /// <param name="metadata">The MetaData to store with the document</param>
        /// <param name="updateVersionNumber">Determines whether to update version number when the
        /// document with same business key is stored</param>
        /// <returns>Returns IMetadata with updated fields by content manager</returns>
        public static IMetadata StoreDocument(byte[] document, IMetadata metadata, bool updateVersionNumber)
        {
            // The three StoreDocument overloads differ only in how the content is passed. Each
            // returns the metadata as updated by the provider.
            return Current.StoreDocument(document, metadata, updateVersionNumber);
        }

        /// <summary>
        /// Stores the specified document in the store
        /// </summary>
        /// <param name="document">The document to store</param>
        /// <param name="metadata">The MetaData to store with the document</param>
        /// <param name="updateVersionNumber">Determines whether to update version number when the
        /// document with same business key is stored</param>
        /// <returns>Returns IMetadata with updated fields by content manager</returns>
        public static IMetadata StoreDocument(Stream document, IMetadata metadata, bool updateVersionNumber)
        {
            return Current.StoreDocument(document, metadata, updateVersionNumber);
        }

        /// <summary>
        /// Stores the specified document in the store
        /// </summary>
        /// <param name="document">The document to store</param>
        /// <param name="updateVersionNumber">Determines whether to update version number when the
        /// document with same business key is stored</param>
        /// <returns>Returns IMetadata with updated fields by content manager</returns>
        public static IMetadata StoreDocument(IDocument document, bool updateVersionNumber)
        {
            return Current.StoreDocument(document, updateVersionNumber);
        }

        #endregion Store and Update Functions

        #region Delete Functions

        /// <summary>
        /// Deletes the document from store.
        /// </summary>
        /// <param name="metadata">The metadata of the document to be deleted</param>
        public static void DeleteDocument(IMetadata metadata)
        {
            Current.DeleteDocument(metadata);
        }

        /// <summary>
        /// Deletes the document from store.
        /// </summary>
        /// <param name="businesskey">The Business key of Document to Delete</param>
        public static void DeleteDocument(string businesskey)
        {
            Current.DeleteDocument(businesskey);
        }

        #endregion Delete Functions

        #region Query Functions

        /// <summary>
        /// Queries and return the list of IMetadata entries matching specified search criteria
        /// in the defined (folder in fileServer implementations) "folder".
        /// </summary>
        /// <param name="folder">The folder in which to search</param>
        /// <returns>An array of IMetadata objects respesenting the content of the
        /// specified folder</returns>
        public static IMetadata[] QueryFolder(string folder)
        {
            return Current.QueryFolder(folder);
        }

        /// <summary>
        /// Searches the content store for a list of documents matching the query.
        /// </summary>
        /// <param name="searchQuery">The search string</param>
        /// <returns>Returns an array of IMetadata objects based on the given search query</returns>
        public static IMetadata[] Search(string searchQuery)
        {
            return Current.Search(searchQuery);
        }

        #endregion Query Functions

        #region Folder Functions

        /// <summary>
        /// Creates a new folder in the content store.
        /// </summary>
        /// <param name="folder">Folder to be created</param>
        public static void CreateFolder(string folder)
        {
            Current.CreateFolder(folder);
        }

        #endregion Folder Functions

        #region MetaData and Document Creation Functions

        /// <summary>
        /// Creates an empty instance of IMetadata
        /// </summary>
        /// <returns>An empty instance of IMetadata</returns>
        public static IMetadata CreateMetaData()
        {
            return Current.CreateMetaData();
        }

        /// <summary>
        /// Creates an empty instance of IDocument
        /// </summary>
        /// <returns>An empty instance of IDocument</returns>
        public static IDocument CreateDocument()
        {
            return Current.CreateDocument();
        }
        #endregion

        /// <summary>
        /// Provides access to the default Content Manager for this application.
        /// </summary>
        /// <value>The <see cref="IContentProvider"/>.</value>
        private static IContentProvider Current
        {
            get
            {
                // The provider is cached in request state under the interface's full type name.
                // Later calls in the same request reuse the instance resolved first.
                var key = typeof (IContentProvider).ToString();
                var provider = StateManager.Request[key] as IContentProvider;

                // A missing entry, or one that is not an IContentProvider, causes a fresh resolve
                // that overwrites the slot.
                if (provider == null)
                {
                    // An empty ContentProvider setting hands creation to the container. A
                    // non-empty setting must name a concrete type.
                    provider = CreateOrResolve<IContentProvider>(Settings.Default.ContentProvider);
                    StateManager.Request[key] = provider;
                }
                return provider;
            }
        }

        /// <summary>
        /// Creates T from a fully qualified type name. When the name is null or empty it falls back
        /// to the default container.
        /// </summary>
        private static T CreateOrResolve<T>(string fullyQualifiedTypeName)
        {
            if (!String.IsNullOrEmpty(fullyQualifiedTypeName))
            {
                // throwOnError is true and ignoreCase is false. A misspelled or differently cased
                // name throws here instead of yielding null.
                var type = Type.GetType(fullyQualifiedTypeName, true, false);
                // The named type needs a public parameterless constructor and must be assignable
                // to T, or the activation or the cast throws.
                return (T)Activator.CreateInstance(type);
            }

            // If the container returns null, that null is stored and the provider is resolved
            // again on the next access.
            return NirvanaContainer.Default.GetInstance<T>();
        }
    }
}
