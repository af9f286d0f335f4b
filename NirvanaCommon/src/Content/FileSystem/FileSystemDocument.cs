/*
 * Concrete document type used by the file-system provider; it adds nothing to DocumentBase.
 */
namespace Nirvana.Common.Content.FileSystem
{
    public class FileSystemDocument : DocumentBase
    {
        public FileSystemDocument()
            : base()
        {

        }
    }
}
