using System;
using Nirvana.Core.Security;
using Nirvana.Core;
using Nirvana.Core.Globalization;
using Nirvana.Core.Configuration;
using System.Data.OleDb;
using Nirvana.Core.Properties;

namespace Nirvana.Common.Content.FileSystem
{
    /// <summary>
    /// Metadata for the Filesystemprovider
    /// </summary>
    public class FileSystemMetadata : MetadataBase
    {
        /// <summary>
        /// FileSystem Path for document for faster access
        /// </summary>
        public String PhysicalLocation { get; set; }
    }
}
