// Stand-in for Microsoft.VisualBasic.FileIO.TextFieldParser (Microsoft.VisualBasic is not shipped by Mono here): the members
// the business layer and its callers use. Delimited parsing (quoted fields, blank lines, end of data) is handed on to CsvHelper.
using System;
using System.Globalization;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

namespace Microsoft.VisualBasic.FileIO
{
    public enum FieldType
    {
        Delimited
    }

    public class TextFieldParser : IDisposable
    {
        private readonly TextReader _reader;
        private CsvParser _parser;
        private string[] _next;

        public TextFieldParser(string path) : this(new StreamReader(path, true)) { }

        public TextFieldParser(Stream stream) : this(new StreamReader(stream, true)) { }

        public TextFieldParser(TextReader reader)
        {
            _reader = reader;
            HasFieldsEnclosedInQuotes = true;
            TrimWhiteSpace = true;
        }

        public FieldType TextFieldType { get; set; }

        /// <summary>The field delimiters; only the first one is used.</summary>
        public string[] Delimiters { get; set; }

        public bool HasFieldsEnclosedInQuotes { get; set; }

        public bool TrimWhiteSpace { get; set; }

        public void SetDelimiters(params string[] delimiters)
        {
            Delimiters = delimiters;
        }

        /// <summary>True when no non-blank line is left.</summary>
        public bool EndOfData
        {
            get { return Peek() == null; }
        }

        /// <summary>The fields of the next non-blank line; null at the end of the data.</summary>
        public string[] ReadFields()
        {
            string[] fields = Peek();
            _next = null;
            return fields;
        }

        private string[] Peek()
        {
            if (_next != null) return _next;
            if (_parser == null)
            {
                if (Delimiters == null || Delimiters.Length == 0) throw new InvalidOperationException("No delimiters are set.");
                _parser = new CsvParser(_reader, new Configuration(CultureInfo.InvariantCulture)
                {
                    Delimiter = Delimiters[0],
                    IgnoreQuotes = !HasFieldsEnclosedInQuotes,
                    TrimOptions = TrimWhiteSpace ? TrimOptions.Trim : TrimOptions.None,
                    IgnoreBlankLines = true
                });
            }
            _next = _parser.Read();
            return _next;
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (_parser != null) _parser.Dispose();
            _reader.Dispose();
        }
    }
}
