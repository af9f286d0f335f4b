/*
 * Describes a delimited text file item. The constructors default the delimiter to ';' and the
 * layout to an empty TextRecord. A "csv" extension is added only when the file name has none, and
 * the header lists each field name in double quotes.
 */
using Nirvana.Core.Common;
using System.Text;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// Text file with a delimited configuration
    /// </summary>
    public class DelimitedFile : TextFile
    {
        public DelimitedFile(string fileName)
            : this(fileName, ';', new TextRecord())
        { }

        public DelimitedFile(string fileName, TextRecord textRecord)
            : this(fileName, ';', textRecord)
        { }

        public DelimitedFile(string fileName, char delimiter)
            : this(fileName, delimiter, new TextRecord())
        { }

        public DelimitedFile(string fileName, char delimiter, TextRecord textRecord)
            : base(EnsureExtension(fileName, "csv"), delimiter, textRecord)
        {
        }

        public override string GetFileHeader()
        {
            var fieldNames = RecordLayout.GetFieldNames();
            var header = new StringBuilder();

            bool firstTime = true;
            foreach (var fieldName in fieldNames)
            {
                // The delimiter goes before every name except the first, so fields A and B give
                // "A";"B" with no trailing delimiter.
                if (firstTime)
                    firstTime = false;
                else
                    header.Append(Delimiter);
                
                header.Append("\"");
                header.Append(fieldName);
                header.Append("\"");
            }

            return header.ToString();
        }
    }
}
