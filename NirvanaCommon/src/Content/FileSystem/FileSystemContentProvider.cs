/*
 * Stores, reads, deletes and searches documents as files under a configured server path and
 * application code, and keeps their descriptions in a separate metadata provider. The metadata
 * provider and the search strategy are created on first use, under one lock per field, either from
 * a type name in the settings or from the service container. Each file-system access runs between
 * ImpersonateUser and UndoImpersonateUser, so disk work happens under the configured Windows user
 * or the current identity. StoreDocument first resolves the version and document number against
 * stored metadata. It then creates the folder, writes the file, saves the metadata and finally
 * calls the search strategy's InitializeIndexing.
 */
using System;
using System.Linq;
using System.IO;
using Nirvana.Core.Security;
using Nirvana.Core;
using Nirvana.Core.Globalization;
using Nirvana.Core.Common;
using Nirvana.Core.Content;
using CommonServiceLocator;
using Nirvana.Core.Business;
using Nirvana.Core.Security.Principal;
using Nirvana.Core.Services.Logging;
using Nirvana.Common.Resources;

namespace Nirvana.Common.Content.FileSystem
{
    public class FileSystemContentProvider : IContentProvider
    {
        /// <summary>
        /// Set through the SearchStrategy setter, or filled on first read by CreateSearchStrategy.
        /// </summary>
        private ISearchStrategy _searchStrategy;
        private IFileSystemMetadataProvider _metaDataProvider;
        /// <summary>
        /// Separate locks keep the creation of the search strategy and the creation of the metadata
        /// provider from blocking each other.
        /// </summary>
        private object _searchStrategyLock = new object();
        private object _metaDataProviderLock = new object();

        #region Ctor

        /// <summary>
        /// Reads the root path and the application code from the application settings; together
        /// they form the root folder that every stored path must stay inside.
        /// </summary>
        public FileSystemContentProvider()
        {
            ServerPath = Properties.Settings.Default.FileSystemServerPath;
            AppCode = Properties.Settings.Default.FileSystemAppCode;   
        }

        #endregion

        #region Proprerties

        /// <summary>
        /// Combined with AppCode as ServerPath\AppCode, this is the root used by folder creation,
        /// path building and the path check.
        /// </summary>
        internal string ServerPath
        {
            get;
            set;
        }

        public String AppCode
        {
            get;
            set;
        }

        /// <summary>
        /// The getter creates the strategy on first use; the setter lets a caller supply one and
        /// skip the settings lookup.
        /// </summary>
        public ISearchStrategy SearchStrategy
        {
            get
            {
                // Unlocked check first; CreateSearchStrategy repeats it under the lock, so two
                // threads racing here create only one instance.
                if (_searchStrategy == null)
                {
                    CreateSearchStrategy();
                }

                return _searchStrategy;
            }

            set
            {
                _searchStrategy = value;
            }
        }

        #endregion

        #region Search Indexing

        private void CreateSearchStrategy()
        {
            using (Tracing.NewTraceInputs())
            {
                lock(_searchStrategyLock)
                {
                    if (_searchStrategy != null) return;

                    // A non-empty setting is a type name loaded by reflection; an empty one falls
                    // back to the container registration.
                    string searchStratey = Properties.Settings.Default.FileSystemSearchStrategy;

                    if (string.IsNullOrEmpty(searchStratey))
                    {
                        _searchStrategy = NirvanaContainer.Default.GetInstance<ISearchStrategy>();

                        if (_searchStrategy == null)
                        {
                            // Neither a configured type name nor a container registration gave a
                            // strategy, so the provider cannot search.
                            throw new FrameworkException(RTResources.NoSearchStrategyInConfigFile);
                        }
                    }
                    else
                    {
                        // Passing true makes Type.GetType throw when the name cannot be resolved
                        // instead of returning null; Activator.CreateInstance needs a public
                        // parameterless constructor on the type.
                        Type type = Type.GetType(searchStratey, true);
                        _searchStrategy = Activator.CreateInstance(type) as ISearchStrategy;
                    }
                }
            }
        }

        #endregion

        #region Meta Data Provider

        /// <summary>
        /// Created on first use like SearchStrategy, from the FileSystemMetaDataProvider setting or
        /// the container; the setter allows a provider to be injected.
        /// </summary>
        public IFileSystemMetadataProvider MetaDataProvider
        {
            get
            {
                if (_metaDataProvider == null)
                {
                    CreateMetaDataProvider();
                }

                return _metaDataProvider;
            }

            set
            {
                _metaDataProvider = value;
            }
        }

        private void CreateMetaDataProvider()
        {
            using (Tracing.NewTraceInputs())
            {
                lock (_metaDataProviderLock)
                {
                    // Checked again inside the lock, because another thread may have created the
                    // provider after the unlocked check in the getter.
                    if (_metaDataProvider != null) return;

                    string provider = Properties.Settings.Default.FileSystemMetaDataProvider;
                    if (String.IsNullOrEmpty(provider))
                    {
                        _metaDataProvider = NirvanaContainer.Default.GetInstance<IFileSystemMetadataProvider>();

                        if (_metaDataProvider == null)
                        {
                            throw new FrameworkException(RTResources.NoMetaDataProviderInConfigFile);
                        }
                    }
                    else
                    {
                        Type type = Type.GetType(provider, true);
                        _metaDataProvider = Activator.CreateInstance(type) as IFileSystemMetadataProvider;
                    }
                }
            }
        }

        #endregion

        #region FileSystem Operations

        /// <summary>
        /// Writes the bytes to path under impersonation. FileMode.Create overwrites an existing
        /// file of the same name, so storing the same document number and version again replaces
        /// its content.
        /// </summary>
        private static void CreateDocumentOnFileSystem(Byte[] document, string path)
        {
            using (Tracing.NewTraceInputs(document, path))
            {
                System.Security.Principal.WindowsImpersonationContext impersonatedUser = null;
                try
                {
                    impersonatedUser = ImpersonateUser();

                    FileStream fs = new FileStream(path, FileMode.Create);

                    fs.Write(document, 0, document.Length);

                    fs.Close();
                }
                finally
                {
                    // Runs even when writing fails, so the thread does not keep the impersonated
                    // identity; the context may still be null if ImpersonateUser threw.
                    UndoImpersonateUser(impersonatedUser);
                }
            }
        }

        #endregion

        #region Private  Helper Methods

        /// <summary>
        /// Builds ServerPath\AppCode\FolderNumber\DocumentNumber_Version_FileName. For example,
        /// root C:\content, code APP, folder 12, number 345, version 2 and file a.pdf give
        /// C:\content\APP\12\345_2_a.pdf. DeleteDocument relies on the DocumentNumber_ prefix to
        /// find the files of every version.
        /// </summary>
        private string CreatePhysicalLocationPathFromMetaData(FileSystemMetadata metadata)
        {
            string location = Path.Combine(ServerPath, AppCode);

            location = Path.Combine(location, metadata.FolderNumber);

            location = Path.Combine(
                location,
                metadata.DocumentNumber + "_" + metadata.Version + "_" + metadata.FileName
                );

            // Path.Combine returns its second argument alone when that argument is rooted, and
            // keeps parts such as .. as text, so a folder number or file name could point outside
            // the root; this check rejects such results.
            EnsurePathInsideFolder(Path.Combine(ServerPath, AppCode), location);

            return location;
        }

        /// <summary>
        /// Throws ArgumentException unless path, after full resolution, equals folder or lies
        /// beneath it; a null or empty argument resolves to the current directory.
        /// </summary>
        private static void EnsurePathInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops a sibling such as C:\content\APP2 from passing as
            // inside C:\content\APP just because it starts with the same text.
            string rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? root
                : root + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);

            // The comparison ignores case, as Windows does for paths. For example, with root
            // C:\content\APP, the path C:\content\APP\12\..\..\x resolves to C:\content\x and is
            // rejected.
            if (!string.Equals(fullPath, root, StringComparison.OrdinalIgnoreCase) &&
                !fullPath.StartsWith(rootWithSeparator, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The path must stay inside the content folder.", "path");
            }
        }

        #endregion

        #region IContentProvider Member

        #region Retrieval

        /// <summary>
        /// The four metadata lookups pass straight to MetaDataProvider and return its result
        /// unchanged; StoreDocument and the document retrievals treat a null result as no match.
        /// </summary>
        public IMetadata RetrieveMetadataByBusinessKey(string businessKey)
        {
            using (Tracing.NewTraceInputs(businessKey))
            {
                return MetaDataProvider.GetMetadataByBusinessKey(businessKey);
            }
        }

        public IMetadata RetrieveMetadataByBusinessKeyAndVersion(string businessKey, int documentVersion)
        {
            using (Tracing.NewTraceInputs(businessKey, documentVersion))
            {
                return MetaDataProvider.GetMetadataByBusinessKeyAndVersion(businessKey, documentVersion);
            }
        }

        public IMetadata RetrieveMetadataByDocumentNumber(string documentNumber)
        {
            using (Tracing.NewTraceInputs(documentNumber))
            {
                return MetaDataProvider.GetMetadataByDocumentNumber(documentNumber);
            }
        }

        public IMetadata RetrieveMetadataByDocumentNumberAndVersion(string documentNumber, int documentVersion)
        {
            using (Tracing.NewTraceInputs(documentNumber, documentVersion))
            {
                return MetaDataProvider.GetMetadataByDocumentNumberAndVersion(documentNumber, documentVersion);
            }
        }

        /// <summary>
        /// Only FileSystemMetadata carries the PhysicalLocation to read from, so any other metadata
        /// type, including null, ends in DocumentNotFound.
        /// </summary>
        public IDocument RetrieveDocumentByMetadata(IMetadata metaData)
        {
            using (Tracing.NewTraceInputs(metaData))
            {
                FileSystemMetadata fileSystemMetaData = metaData as FileSystemMetadata;
                IDocument document = new FileSystemDocument();

                if (fileSystemMetaData != null)
                {
                    // Metadata is attached before the read, but the document is returned only when
                    // the file exists and the read succeeds.
                    document.Metadata = fileSystemMetaData;

                    System.Security.Principal.WindowsImpersonationContext impersonatedUser = null;
                    try
                    {
                        impersonatedUser = ImpersonateUser();

                        // The whole file is read into memory under impersonation; a missing file
                        // raises the same DocumentNotFound as a wrong metadata type.
                        if (File.Exists(fileSystemMetaData.PhysicalLocation))
                        {
                            document.DocumentContent = File.ReadAllBytes(fileSystemMetaData.PhysicalLocation);
                        }
                        else
                        {
                            throw new BusinessException(RTResources.DocumentNotFound);
                        }
                    }
                    finally
                    {
                        UndoImpersonateUser(impersonatedUser);
                    }
                }
                else
                {
                    throw new BusinessException(RTResources.DocumentNotFound);
                }

                return document;
            }
        }

        /// <summary>
        /// Resolves the metadata for the business key first; a null result becomes
        /// DocumentWithBusinessKeyNotFound, unlike the DocumentNotFound raised later for a missing
        /// file.
        /// </summary>
        public IDocument RetrieveDocumentByBusinessKey(string businessKey)
        {
            using (Tracing.NewTraceInputs(businessKey))
            {
                IMetadata metaData = RetrieveMetadataByBusinessKey(businessKey);

                if (metaData != null)
                {
                    return RetrieveDocumentByMetadata(metaData);
                }
                else
                {
                    throw new BusinessException(RTResources.DocumentWithBusinessKeyNotFound);
                }
            }
        }

        /// <summary>
        /// Same as the business-key retrieval but pinned to one version, and it uses the same
        /// not-found message.
        /// </summary>
        public IDocument RetrieveDocumentByBusinessKeyAndVersion(string businessKey, Int32 documentVersion)
        {
            using (Tracing.NewTraceInputs(businessKey, documentVersion))
            {
                IMetadata metaData = RetrieveMetadataByBusinessKeyAndVersion(businessKey, documentVersion);

                if (metaData != null)
                {
                    return RetrieveDocumentByMetadata(metaData);
                }
                else
                {
                    throw new BusinessException(RTResources.DocumentWithBusinessKeyNotFound);
                }
            }
        }

        #endregion

        #region Storage

        /// <summary>
        /// Accepts only FileSystemMetadata that has a business key, and returns the same object
        /// after updating its document number, version, audit fields and PhysicalLocation. With
        /// updateVersionNumber set, a stored highest version of 3 and a caller version of 0 becomes
        /// 3, is found, and is written as 4 to a file named with _4_. Without that flag, the
        /// version found is overwritten in place.
        /// </summary>
        public IMetadata StoreDocument(Byte[] document, IMetadata metadata, bool updateVersionNumber)
        {
            using (Tracing.NewTraceInputs(document, metadata, updateVersionNumber))
            {
                FileSystemMetadata fileSystemMetaData = metadata as FileSystemMetadata;

                if (fileSystemMetaData != null)
                {
                    bool updateExisting = false;

                    //Check Availability if BusinessKey
                    if (string.IsNullOrEmpty(fileSystemMetaData.BusinessKey))
                    {
                        throw new BusinessException(RTResources.BusinessKeyIsRequired);
                    }

                    // With version bumping, a caller may only start from the highest stored
                    // version: a version of zero or less is moved to it, and any other version
                    // throws. A highest version of -1 or lower skips this step.
                    if (updateVersionNumber)
                    {
                        //Get Highest Versionnumber of BusinessKey
                        Int32 highestVersion = MetaDataProvider.GetHighestVersionNumberOfBussKey(fileSystemMetaData.BusinessKey);

                        if (highestVersion > -1)
                        {
                            if (fileSystemMetaData.Version <= 0)
                            {
                                //Neu geforkte Version
                                fileSystemMetaData.Version = highestVersion;
                            }
                            else
                            {
                                if (fileSystemMetaData.Version != highestVersion)
                                {
                                    throw new BusinessException(RTResources.UpdatingVersionNumberOnlyPossibleWithLatestVersion);
                                }
                            }
                        }
                    }

                    // Stored metadata found by business key or by document number; when an
                    // existing document is updated, its fields override the caller's.
                    IMetadata lmetadata;

                    //Check Availability of DocumentNumber and possible Versions
                    if (string.IsNullOrEmpty(fileSystemMetaData.DocumentNumber))
                    {
                        // Without a document number, the business key identifies the document; a
                        // positive version narrows the lookup to that version, otherwise the key
                        // alone is used.
                        if (fileSystemMetaData.Version > 0)
                        {
                            lmetadata = RetrieveMetadataByBusinessKeyAndVersion(fileSystemMetaData.BusinessKey, fileSystemMetaData.Version);
                        }
                        else
                        {
                            lmetadata = RetrieveMetadataByBusinessKey(fileSystemMetaData.BusinessKey);
                        }

                        if (lmetadata == null)
                        {
                            // Document does not exist so requested by its BusinessKey (new Document)
                            fileSystemMetaData.DocumentNumber = MetaDataProvider.NewId().ToString();
                            // A new document starts at version 1 whatever version was passed in;
                            // creator and last updater are both set to the current user, with one
                            // shared timestamp.
                            fileSystemMetaData.Version = 1;
                            fileSystemMetaData.CreatedBy = AuthenticationManager.CurrentUser.Identity.UserCode;
                            fileSystemMetaData.CreationDate = DateTime.Now;
                            fileSystemMetaData.LastUpdatedBy = fileSystemMetaData.CreatedBy;
                            fileSystemMetaData.LastUpdated = fileSystemMetaData.CreationDate;
                        }
                        else
                        {
                            //Set creation Date and by, documentNumber and so on
                            updateExisting = true;
                        }
                    }
                    else
                    {
                        // When a document number is given, that document must already exist (in
                        // the given version, when the version is positive), otherwise
                        // DocumentNotFound is thrown; new documents get their number only from
                        // MetaDataProvider.NewId.
                        if (fileSystemMetaData.Version > 0)
                        {
                            lmetadata = RetrieveMetadataByDocumentNumberAndVersion(fileSystemMetaData.DocumentNumber, fileSystemMetaData.Version);
                        }
                        else
                        {
                            lmetadata = RetrieveMetadataByDocumentNumber(fileSystemMetaData.DocumentNumber);
                        }

                        if (lmetadata == null)
                        {
                            throw new BusinessException(RTResources.DocumentNotFound);
                        }

                        updateExisting = true;
                    }

                    if (updateExisting)
                    {
                        // Identity and creation data come from the stored record, so this call
                        // cannot move a document to another folder or change its number or
                        // creator.
                        fileSystemMetaData.CreatedBy = lmetadata.CreatedBy;
                        fileSystemMetaData.CreationDate = lmetadata.CreationDate;
                        fileSystemMetaData.DocumentNumber = lmetadata.DocumentNumber;
                        fileSystemMetaData.FolderNumber = lmetadata.FolderNumber;
                        fileSystemMetaData.Version = lmetadata.Version;
                        if (updateVersionNumber)
                        {
                            // Only the update path increments the version; a new document stays at
                            // version 1 even when updateVersionNumber is set.
                            fileSystemMetaData.Version += 1;
                        }
                        fileSystemMetaData.LastUpdated = DateTime.Now;
                        fileSystemMetaData.LastUpdatedBy = AuthenticationManager.CurrentUser.Identity.UserCode;
                    }

                    // For new documents, FolderNumber is whatever the caller set; CreateFolder
                    // also rejects folders that resolve outside the root.
                    CreateFolder(fileSystemMetaData.FolderNumber);

                    fileSystemMetaData.PhysicalLocation = CreatePhysicalLocationPathFromMetaData(fileSystemMetaData);

                    // The file is written before the metadata is saved, so a failed write throws
                    // before UpdateOrInsertMetadata is reached.
                    CreateDocumentOnFileSystem(document, fileSystemMetaData.PhysicalLocation);

                    MetaDataProvider.UpdateOrInsertMetadata(fileSystemMetaData);

                    // Called after every store, in addition to the call inside CreateFolder, so
                    // the strategy is told about each stored file.
                    SearchStrategy.InitializeIndexing(AppCode, ServerPath);
                }
                else
                {
                    throw new BusinessException(RTResources.InvalidMetadataFormat);
                }

                return fileSystemMetaData;
            }
        }

        /// <summary>
        /// Reads the whole stream into a byte array and closes it before storing. The stream must
        /// support Length, and Convert.ToInt32 throws OverflowException for streams longer than
        /// Int32.MaxValue bytes.
        /// </summary>
        public IMetadata StoreDocument(Stream document, IMetadata metadata, bool updateVersionNumber)
        {
            using (Tracing.NewTraceInputs(document, metadata, updateVersionNumber))
            {
                int size = Convert.ToInt32(document.Length);
                byte[] bytes = new byte[size];
                document.Read(bytes, 0, size);
                document.Close();

                return StoreDocument(bytes, metadata, updateVersionNumber);
            }
        }

        /// <summary>
        /// Stores the document's own content and metadata, and returns the updated metadata object.
        /// </summary>
        public IMetadata StoreDocument(IDocument document, bool updateVersionNumber)
        {
            using (Tracing.NewTraceInputs(document, updateVersionNumber))
            {
                return StoreDocument(document.DocumentContent, document.Metadata, updateVersionNumber);
            }
        }

        #endregion

        #region Deletion

        /// <summary>
        /// Deletes by business key only, so other fields of the passed metadata, such as the
        /// version, are not used.
        /// </summary>
        public void DeleteDocument(IMetadata metadata)
        {
            using (Tracing.NewTraceInputs(metadata))
            {
                DeleteDocument(metadata.BusinessKey);
            }
        }

        /// <summary>
        /// Removes every file in the document's folder whose name starts with its document number
        /// and an underscore, then deletes the metadata by document number. An unknown key or a
        /// missing file throws FileAlreadyDeleted, and in that case the metadata is kept.
        /// </summary>
        public void DeleteDocument(string businesskey)
        {
            using (Tracing.NewTraceInputs(businesskey))
            {
                FileSystemMetadata metadata = MetaDataProvider.GetMetadataByBusinessKey(businesskey);

                System.Security.Principal.WindowsImpersonationContext impersonatedUser = null;
                try
                {
                    impersonatedUser = ImpersonateUser();

                    if (metadata != null && File.Exists(metadata.PhysicalLocation))
                    {
                        string directory = Path.GetDirectoryName(metadata.PhysicalLocation);
                        // A pattern such as 345_* matches both 345_1_a.pdf and 345_2_a.pdf; it
                        // depends on the name layout built in
                        // CreatePhysicalLocationPathFromMetaData.
                        string[] files = Directory.GetFiles(directory, metadata.DocumentNumber + "_*");

                        foreach (string file in files)
                        {
                            using (Tracing.NewTraceInputs(file))
                            {
                                File.Delete(file);
                            }
                        }
                    }
                    else
                    {
                        throw new BusinessException(RTResources.FileAlreadyDeleted);
                    }
                }
                finally
                {
                    UndoImpersonateUser(impersonatedUser);
                }

                // Runs only after the files are deleted and impersonation is undone; metadata
                // cannot be null here, because that case threw above.
                MetaDataProvider.DeleteMetadataByDocumentNumber(metadata.DocumentNumber);
            }
        }
        #endregion

        #region Query and Search

        /// <summary>
        /// Returns the provider's array directly; array covariance lets FileSystemMetadata[] be
        /// returned as IMetadata[].
        /// </summary>
        public IMetadata[] QueryFolder(string folder)
        {
            using (Tracing.NewTraceInputs(folder))
            {
                FileSystemMetadata[] metaData = MetaDataProvider.GetMetadataArrayByFolderName(folder);

                return metaData;
            }
        }

        /// <summary>
        /// Hands the metadata provider and the root settings to the strategy, which decides how
        /// files are found and mapped back to metadata.
        /// </summary>
        public IMetadata[] Search(string searchQuery)
        {
            using (Tracing.NewTraceInputs(searchQuery))
            {
                return SearchStrategy.Search(searchQuery, MetaDataProvider, ServerPath, AppCode).ToArray();
            }
        }

        #endregion

        #region Folder

        /// <summary>
        /// Creates ServerPath\AppCode\folder if it is missing, under impersonation and after
        /// checking that it stays inside the root. It also calls InitializeIndexing, so the search
        /// strategy is notified even when only a folder is created.
        /// </summary>
        public void CreateFolder(string folder)
        {
            System.Security.Principal.WindowsImpersonationContext impersonatedUser = null;

            try
            {
                impersonatedUser = ImpersonateUser();

                string location = Path.Combine(ServerPath, AppCode);

                location = Path.Combine(location, folder);

                EnsurePathInsideFolder(Path.Combine(ServerPath, AppCode), location);

                if (!Directory.Exists(location))
                {
                    Directory.CreateDirectory(location);
                }

                SearchStrategy.InitializeIndexing(AppCode, ServerPath);
            }
            finally
            {
                UndoImpersonateUser(impersonatedUser);
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// New metadata comes from MetaDataProvider.CreateNewMetaData, which creates the provider
        /// first if needed.
        /// </summary>
        public IMetadata CreateMetaData()
        {
            using (Tracing.NewTraceInputs())
            {
                FileSystemMetadata metaData = MetaDataProvider.CreateNewMetaData();
                return metaData;
            }
        }

        /// <summary>
        /// Pairs a new FileSystemDocument with metadata from CreateMetaData.
        /// </summary>
        public IDocument CreateDocument()
        {
            using (Tracing.NewTraceInputs())
            {
                IDocument document = new FileSystemDocument();
                document.Metadata = CreateMetaData();
                return document;
            }
        }

        #endregion

        #region Misc

        /// <summary>
        /// Returns a context for UndoImpersonateUser in both cases. With the Impersonate setting
        /// on, the context is for the configured user, domain and password; otherwise it
        /// impersonates the current Windows identity, so callers always undo the same way.
        /// </summary>
        static private System.Security.Principal.WindowsImpersonationContext ImpersonateUser()
        {
            using (Tracing.NewTraceInputs())
            {
                if (Nirvana.Common.Properties.Settings.Default.Impersonate)
                {
                    //Get the UserName, domain and password 
                    string loginName = Nirvana.Common.Properties.Settings.Default.ImpersonatedUserId;
                    string domain = Nirvana.Common.Properties.Settings.Default.ImpersonatedDomain;
                    string password = Nirvana.Common.Properties.Settings.Default.ImpersonatedPassword;



                    IImpersonator impersonator = new Security.Principal.Impersonator()
                    {
                        UserId = loginName,
                        Domain = domain,
                        Password = password
                    };

                    return impersonator.Impersonate();
                }

                return System.Security.Principal.WindowsIdentity.GetCurrent().Impersonate();

            }
        }

        /// <summary>
        /// Null is accepted because callers pass the variable even when ImpersonateUser threw
        /// before assigning it.
        /// </summary>
        static private void UndoImpersonateUser(System.Security.Principal.WindowsImpersonationContext impersonatedUser)
        {
            using (Tracing.NewTraceInputs(impersonatedUser))
            {
                if (impersonatedUser != null)
                {
                    impersonatedUser.Undo();
                }
            }
        }

        #endregion

        #endregion
    }
}
