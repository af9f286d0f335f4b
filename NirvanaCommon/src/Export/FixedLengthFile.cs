/*
 * Describes a fixed-length text file item. A "txt" extension is added when the name has none, and
 * (char)0 is passed as the delimiter.
 */
using Nirvana.Core.Common;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// Text file with a fixed length configuration
    /// </summary>
    public class FixedLengthFile : TextFile
    {
        public FixedLengthFile(string fileName)
            : this(fileName, new TextRecord())
        {
            
        }

        public FixedLengthFile(string fileName, TextRecord textRecord)
            : base(EnsureExtension(fileName,"txt"), (char)0, textRecord)
        {
            
        }

    }
}
