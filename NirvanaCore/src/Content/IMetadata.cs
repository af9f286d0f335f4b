using System;

namespace Nirvana.Core.Content
{
    /// <summary>
    /// Metadata for a content(file). 
    /// </summary>
    public interface IMetadata
    {
        /// <summary>
        /// Folder the document belongs to. BusinessKey, DocumentNumber and Version are the keys
        /// IContentProvider looks documents up by. StoreDocument returns this metadata with those
        /// key fields updated, and RetrieveDocumentByMetadata falls back to the newest version when
        /// Version is not populated.
        /// </summary>
        string FolderNumber { get; set; }

        /// <summary>
        /// Gets the date and time when document was updated for last
        /// </summary>
        DateTime LastUpdated { get; set; }

        /// <summary>
        /// Gets the login name of the user who last updated the document
        /// </summary>
        string LastUpdatedBy { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets name of the created by.
        /// </summary>
        /// <value>Name of the created by.</value>
        string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the document number.
        /// </summary>
        /// <value>The document number.</value>
        string DocumentNumber { get; set; }

        /// <summary>
        /// Gets or sets the business key.
        /// </summary>
        /// <value>The business key.</value>
        string BusinessKey { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        int Version { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        string FileName { get; set; }
    }
}
