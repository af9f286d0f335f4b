using System.IO;

namespace Nirvana.Core.Content
{
    /// <summary>
    /// IContent provider is used to get/set documents(content) with or without using metadata.
    /// </summary>
    public interface IContentProvider
    {
        /// <summary>
        /// Returns Metadata for a content using the businessKey associated with the document.
        /// If document is not found null will be returned.
        /// </summary>
        IMetadata RetrieveMetadataByBusinessKey(string businessKey);

        /// <summary>
        /// Returns Metadata for a document using the businessKey and documentNumber associated with the content.
        /// If document is not found null will be returned.
        /// </summary>
        IMetadata RetrieveMetadataByBusinessKeyAndVersion(string businessKey, int documentVersion);

        /// <summary>
        /// Returns the meta data for a document using the documentNumber associated with the content. 
        /// If no document is found a null will be returned.
        /// </summary>
        IMetadata RetrieveMetadataByDocumentNumber(string documentNumber);

        /// <summary>
        /// Returns Metadata for a document using the documentNumber associated with the content. 
        /// If no document is found a null will be returned.
        /// </summary>
        IMetadata RetrieveMetadataByDocumentNumberAndVersion(string documentNumber, int documentVersion);

        /// <summary>
        /// Returns the document by using a Metadata object. If Metadata Version is not populated the newest document will be returned.
        /// If document is not found null will be returned.
        /// </summary>
        IDocument RetrieveDocumentByMetadata(IMetadata metadata);

        /// <summary>
        /// Returns the document by using a businessKey. The newest document will be returned.
        /// If document is not found a null will be returned.
        /// </summary>
        IDocument RetrieveDocumentByBusinessKey(string businessKey);

        /// <summary>
        /// Returns the document by using a businessKey and version. 
        /// <br/><c>-1</c> - last version
        /// <br/><c>0</c> - current version
        /// <br/><c>Any other</c> - a specific version
        /// If no document is found a null will be returned. <br/>
        /// </summary>
        IDocument RetrieveDocumentByBusinessKeyAndVersion(string businessKey, int documentVersion);

        /// <summary>
        /// Stores <i>document</i> with corresponding <i>metadata</i> to document management system. Returns the metadata with updated key fields.
        /// </summary>
        /// <param name="updateVersionNumber">if true will increment Version number, otherwise document will be stored as is.</param>
        IMetadata StoreDocument(byte[] document, IMetadata metadata, bool updateVersionNumber);

        /// <summary>
        /// Stores <i>document</i> with corresponding <i>metadata</i> to document management system. Returns the metadata with updated key fields.
        /// </summary>
        IMetadata StoreDocument(Stream document, IMetadata metadata, bool updateVersionNumber);

        /// <summary>
        /// Stores <i>document</i> to document management system. <i>document</i> must contain
        /// metadata. Returns the metadata with updated key fields.
        /// </summary>
        IMetadata StoreDocument(IDocument document, bool updateVersionNumber);

        /// <summary>
        /// Deletes document from data store
        /// </summary>
        void DeleteDocument(IMetadata metadata);

        /// <summary>
        /// Delete document by businesskey
        /// </summary>
        /// <param name="businesskey">Business Key</param>
        void DeleteDocument(string businesskey);

        /// <summary>
        /// Returns meta data list of all documents within folder.
        /// </summary>
        IMetadata[] QueryFolder(string folder);

        /// <summary>
        /// Search for documents within Document Management System
        /// </summary>
        IMetadata[] Search(string searchQuery);

        /// <summary>
        /// Create a new folder within a Document Management System
        /// </summary>
        void CreateFolder(string folder);

        /// <summary>
        /// Create an empty Metadate instance
        /// </summary>
        IMetadata CreateMetaData();

        /// <summary>
        /// Create an empty Document instance
        /// </summary>
        IDocument CreateDocument();
    }
}
