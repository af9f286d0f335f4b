/*
 * Stores the metadata of every document version of one application folder as a serialized list in
 * one XML file, reading the whole file on each query and rewriting the whole file on each change.
 * All reads and writes go through one static lock shared by every instance, so in-process callers
 * do not see a half-written file. Queries run a LINQ filter over the freshly loaded list. NewId
 * also remembers the ids already handed out per file, because issuing an id writes nothing to the
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Nirvana.Core.Common;

namespace Nirvana.Common.Content.FileSystem
{
    /// <summary>
    /// Keeps the metadata of all documents of an application in one XML file (metadata.xml)
    /// beside the documents, in the application's folder under the server path.
    /// </summary>
    public class XmlFileSystemMetadataProvider : IFileSystemMetadataProvider
    {
        /// <summary>
        /// Static, so it serializes access across every instance and every metadata file in the
        /// process.
        /// </summary>
        private static readonly object _sync = new object();
        private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<FileSystemMetadata>));
        /// <summary>
        /// Holds the last id issued for each full metadata file path, compared case-insensitively,
        /// so two NewId calls made before the first document is saved still get different numbers.
        /// </summary>
        private static readonly Dictionary<string, int> _issuedIds = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Uses the FileSystemServerPath and FileSystemAppCode settings.
        /// </summary>
        public XmlFileSystemMetadataProvider()
            : this(Properties.Settings.Default.FileSystemServerPath, Properties.Settings.Default.FileSystemAppCode)
        {
        }

        public XmlFileSystemMetadataProvider(string serverPath, string appCode)
        {
            // Null parts count as empty. With server path "D:\docs" and app code "APP" the file is
            // "D:\docs\APP\metadata.xml".
            MetadataFile = Path.Combine(Path.Combine(serverPath ?? string.Empty, appCode ?? string.Empty), "metadata.xml");
        }

        /// <summary>
        /// Gets the file holding the metadata
        /// </summary>
        public string MetadataFile { get; private set; }

        private List<FileSystemMetadata> Load()
        {
            // A missing file means no documents yet, so queries return null, an empty array or -1
            // instead of throwing.
            if (!File.Exists(MetadataFile)) return new List<FileSystemMetadata>();
            using (var stream = File.OpenRead(MetadataFile))
            {
                return (List<FileSystemMetadata>)_serializer.Deserialize(stream);
            }
        }

        private void Save(List<FileSystemMetadata> items)
        {
            // The path is made absolute first so that a bare relative file name still yields a
            // directory to create. FileMode.Create below truncates the old file, so the list
            // passed in must be complete.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(MetadataFile)));
            using (var stream = new FileStream(MetadataFile, FileMode.Create))
            {
                _serializer.Serialize(stream, items);
            }
        }

        private T Read<T>(Func<List<FileSystemMetadata>, T> query)
        {
            lock (_sync) { return query(Load()); }
        }

        private static FileSystemMetadata Latest(IEnumerable<FileSystemMetadata> items)
        {
            // The entry with the highest Version wins; the result is null when no item matches.
            return items.OrderByDescending(m => m.Version).FirstOrDefault();
        }

        public FileSystemMetadata CreateNewMetaData()
        {
            return new FileSystemMetadata();
        }

        public int NewId()
        {
            using (Tracing.NewTraceInputs())
            {
                return Read(items =>
                {
                    // Non-numeric document numbers count as 0. For example, numbers "3", "7" and
                    // "x" give 8; if 9 was already issued for this file, 10 is returned and
                    // remembered instead.
                    int id = items.Select(m => int.TryParse(m.DocumentNumber, out int n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
                    string key = Path.GetFullPath(MetadataFile);
                    if (_issuedIds.TryGetValue(key, out int last) && last >= id) id = last + 1;
                    _issuedIds[key] = id;
                    return id;
                });
            }
        }

        public FileSystemMetadata GetMetadataByBusinessKey(string businessKey)
        {
            return Read(items => Latest(items.Where(m => m.BusinessKey == businessKey)));
        }

        public FileSystemMetadata GetMetadataByBusinessKeyAndVersion(string businessKey, int version)
        {
            return Read(items => items.FirstOrDefault(m => m.BusinessKey == businessKey && m.Version == version));
        }

        public FileSystemMetadata GetMetadataByDocumentNumber(string documentNumber)
        {
            return Read(items => Latest(items.Where(m => m.DocumentNumber == documentNumber)));
        }

        public FileSystemMetadata GetMetadataByDocumentNumberAndVersion(string documentNumber, int version)
        {
            return Read(items => items.FirstOrDefault(m => m.DocumentNumber == documentNumber && m.Version == version));
        }

        public FileSystemMetadata GetMetadataByPhysicalLocation(string physicalLocation)
        {
            string location = Path.GetFullPath(physicalLocation);
            // Both sides are turned into full paths and compared ignoring case, so relative and
            // absolute spellings of one file match.
            return Read(items => items.FirstOrDefault(m => m.PhysicalLocation != null &&
                string.Equals(Path.GetFullPath(m.PhysicalLocation), location, StringComparison.OrdinalIgnoreCase)));
        }

        public FileSystemMetadata[] GetMetadataArrayByFolderName(string folder)
        {
            return Read(items => items.Where(m => m.FolderNumber == folder).ToArray());
        }

        public int GetHighestVersionNumberOfBussKey(string businessKey)
        {
            // DefaultIfEmpty yields -1 when the business key has no versions.
            return Read(items => items.Where(m => m.BusinessKey == businessKey).Select(m => m.Version).DefaultIfEmpty(-1).Max());
        }

        public void UpdateOrInsertMetadata(FileSystemMetadata metadata)
        {
            using (Tracing.NewTraceInputs(metadata))
            {
                lock (_sync)
                {
                    var items = Load();
                    // Document number plus version identify an entry: a matching entry is
                    // replaced, otherwise the metadata is appended.
                    items.RemoveAll(m => m.DocumentNumber == metadata.DocumentNumber && m.Version == metadata.Version);
                    items.Add(metadata);
                    Save(items);
                }
            }
        }

        public void DeleteMetadataByDocumentNumber(string documentNumber)
        {
            using (Tracing.NewTraceInputs(documentNumber))
            {
                lock (_sync)
                {
                    var items = Load();
                    // Removes every version of the document, then rewrites the file.
                    items.RemoveAll(m => m.DocumentNumber == documentNumber);
                    Save(items);
                }
            }
        }
    }
}
