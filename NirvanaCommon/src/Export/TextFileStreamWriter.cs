/*
 * Writes a catalog export to a stream as lines of text. Open writes an optional header line and
 * Close writes an optional trailer line, both taken from the shared TextFile settings. Between
 * them, WriteRecord writes one formatted line per record.
 */
namespace Nirvana.Common.Export {
    using System.Data;
    using System.IO;
    using Core.Export;
    using Core.Utilities;

    /// <summary>
    /// Handles writing to the file stream.
    /// </summary>
    internal class TextFileStreamWriter : CatalogItemWriterBase<Stream> {
        private readonly StreamWriter _streamWriter;
        private readonly TextFile _textFile;

        public TextFileStreamWriter(Stream stream, TextFile textFile)
            : base(stream) {
            _streamWriter = new StreamWriter(stream);
            _textFile = textFile;
        }

        public override void Open(ICatalogItemReader catalogItemReader) {
            var fileHeader = _textFile.GetFileHeader();
            if (!string.IsNullOrEmpty(fileHeader)) {
                _streamWriter.WriteLine(fileHeader);
            }
        }

        public override void Close(ICatalogItemReader catalogItemReader) {
            var fileTrailer = _textFile.GetFileTrailer();
            if (!string.IsNullOrEmpty(fileTrailer)) {
                _streamWriter.WriteLine(fileTrailer);
            }
        }

        public override void WriteRecord(ICatalogItemReader catalogItemReader) {
            // The reader must also implement IDataRecord or the cast throws. The file's record
            // layout renders the current row using the file's delimiter.
            _streamWriter.WriteLine(_textFile.RecordLayout.ToString((IDataRecord)catalogItemReader, _textFile.Delimiter));
        }

        public override void Dispose(bool disposing) {
            // Closing the StreamWriter also closes the stream passed to the constructor.
            if (disposing && _streamWriter!=null) {
                _streamWriter.Close();
                _streamWriter.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
