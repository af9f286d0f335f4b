using System;
using System.IO;
using Nirvana.Core.Export;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// Text file definition (either fixed or delimited)
    /// </summary>
    public abstract class TextFile : CatalogItemBase<DirectoryInfo, Stream>
    {
        private readonly char _delimiter;
        
        /// <summary>
        /// Gets delimiter used in a delimited file
        /// </summary>
        public char Delimiter
        {
            get { return _delimiter; }
        }

        /// <summary>
        /// Get the definition of the record
        /// </summary>
        public TextRecord RecordLayout { get; private set; }


        /// <summary>
        /// The delimiter is stored for both delimited and fixed files; a fixed file simply has no
        /// use for it.
        /// </summary>
        public TextFile(string fileName, char delimiter, TextRecord textRecord)
            : base(fileName)
        {
            RecordLayout = textRecord;
            _delimiter = delimiter;
        }

        /// <summary>
        /// Ensures that the given file has the appropriate extension
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        internal static string EnsureExtension(string fileName, string extension)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (extension == null)
            {
                throw new ArgumentNullException("extension");
            }

            // An extension is added only when none is present. For example, "data" with "txt"
            // gives "data.txt", while "data.csv" is returned unchanged.
            if (!Path.HasExtension(fileName))
            {
                return Path.ChangeExtension(fileName, extension);
            }

            return fileName;
        }

        /// <summary>
        /// Gets the appropriate header for this type of file (if it exists at all)
        /// </summary>
        /// <returns></returns>
        public virtual string GetFileHeader()
        {
            // An empty string means the file has no header.
            return string.Empty;
        }

        /// <summary>
        /// Gets the approprate trailer for this type of file (if it exists at all)
        /// </summary>
        /// <returns></returns>
        public virtual string GetFileTrailer()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets a data reader
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public override ICatalogItemReader GetDataReader(DirectoryInfo catalog)
        {
            // Text files are write-only in this model, so asking for a reader always throws.
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets a data writer for the text file
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public override ICatalogItemWriter<Stream> GetDataWriter(DirectoryInfo catalog)
        {
            // FileMode.Create replaces any existing file of that name. The directory must already
            // exist, which CreateDestination ensures during an export.
            FileStream textFile = new FileStream(Path.Combine(catalog.FullName, ItemName), FileMode.Create);
            return new TextFileStreamWriter(textFile, this);
        }

    }
}
