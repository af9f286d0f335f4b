namespace Nirvana.Common.Content.FileSystem
{
    /// <summary>
    /// Keeps the metadata of the documents stored by the <see cref="FileSystemContentProvider"/>.
    /// </summary>
    public interface IFileSystemMetadataProvider
    {
        /// <summary>
        /// Blank record used by CreateDocument. Number and version are set later by StoreDocument.
        /// </summary>
        FileSystemMetadata CreateNewMetaData();

        /// <summary>
        /// Returns a new unique document number.
        /// </summary>
        int NewId();

        /// <summary>
        /// Latest version of the document with the business key, null if none.
        /// </summary>
        FileSystemMetadata GetMetadataByBusinessKey(string businessKey);

        /// <summary>
        /// Exact version only. StoreDocument treats a null result as "not stored".
        /// </summary>
        FileSystemMetadata GetMetadataByBusinessKeyAndVersion(string businessKey, int version);

        /// <summary>
        /// Latest version of the document with the number, null if none.
        /// </summary>
        FileSystemMetadata GetMetadataByDocumentNumber(string documentNumber);

        FileSystemMetadata GetMetadataByDocumentNumberAndVersion(string documentNumber, int version);

        FileSystemMetadata GetMetadataByPhysicalLocation(string physicalLocation);

        /// <summary>
        /// Matches on FolderNumber.
        /// </summary>
        FileSystemMetadata[] GetMetadataArrayByFolderName(string folder);

        /// <summary>
        /// Highest version stored for the business key, -1 if none.
        /// </summary>
        int GetHighestVersionNumberOfBussKey(string businessKey);

        /// <summary>
        /// StoreDocument relies on an entry with the same document number and version being
        /// replaced, not duplicated.
        /// </summary>
        void UpdateOrInsertMetadata(FileSystemMetadata metadata);

        /// <summary>
        /// Removes the metadata of all versions of the document.
        /// </summary>
        void DeleteMetadataByDocumentNumber(string documentNumber);
    }
}
