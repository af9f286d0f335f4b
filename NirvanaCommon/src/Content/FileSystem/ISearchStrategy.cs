using System.Collections.Generic;
using Nirvana.Core.Content;

namespace Nirvana.Common.Content.FileSystem
{
    /// <summary>
    /// Strategy used by the <see cref="FileSystemContentProvider"/> to search the content of the documents.
    /// </summary>
    public interface ISearchStrategy
    {
        /// <summary>
        /// Returns the metadata of the documents whose content matches the query.
        /// </summary>
        List<IMetadata> Search(string searchQuery, IFileSystemMetadataProvider metadataProvider, string serverPath, string appCode);

        /// <summary>
        /// (Re)builds the search index after the documents changed.
        /// </summary>
        void InitializeIndexing(string appCode, string serverPath);
    }
}
