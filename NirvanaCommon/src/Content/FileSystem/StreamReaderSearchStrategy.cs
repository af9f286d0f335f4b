/*
 * Searches by opening every file below the server path as text and keeping those whose content
 * contains the query, ignoring case. It keeps no index, so InitializeIndexing does nothing beyond
 * tracing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using Nirvana.Core.Globalization;
using Nirvana.Core;
using Nirvana.Core.Common;
using Nirvana.Core.Content;

namespace Nirvana.Common.Content.FileSystem
{
    /// <summary>
    /// Simple Searchstrategie read each contetnet from the data container and compare it with
    /// the search string.
    /// </summary>
    public class StreamReaderSearchStrategy : ISearchStrategy
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public StreamReaderSearchStrategy()
        {

        }

        /// <summary>
        /// Implementation of the ISearchStrategy IF
        /// </summary>
        List<IMetadata> ISearchStrategy.Search(string searchQuery, IFileSystemMetadataProvider metadataProvider, string serverPath, string appCode)
        {
            using (Tracing.NewTraceInputs(searchQuery))
            {
                List<IMetadata> metaDatas = new List<IMetadata>();

                // Reads every file in all subdirectories of serverPath, not only those under
                // appCode, and reads each one in full on every search.
                string[] files = Directory.GetFiles(serverPath, "*.*", SearchOption.AllDirectories);

                foreach (string file in files)
                {
                    using (StreamReader sr = File.OpenText(file))
                    {
                        string content = sr.ReadToEnd();
                        sr.Close();

                        // Both sides are upper-cased with the invariant culture to match without
                        // regard to case; an empty query matches every file.
                        if (content.ToUpper(CultureInfo.InvariantCulture).Contains(searchQuery.ToUpper(CultureInfo.InvariantCulture)))
                        {
                            // The file path is mapped back to metadata through the provider, and
                            // the result is added as returned.
                            FileSystemMetadata metaData = metadataProvider.GetMetadataByPhysicalLocation(file);
                            metaDatas.Add(metaData);
                        }
                    }
                }

                return metaDatas;
            }
        }

        /// <summary>
        /// No initialisation of an index necessary. 
        /// </summary>
        void ISearchStrategy.InitializeIndexing(string appCode, string serverPath)
        {
            using (Tracing.NewTraceInputs(appCode, serverPath))
            {

            }
        }
    }
}
