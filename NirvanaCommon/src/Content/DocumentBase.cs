using Nirvana.Core.Content;

namespace Nirvana.Common.Content
{
    /// <summary>
    /// A base class for <see cref="IDocument"/> implementations.
    /// </summary>
    public abstract class DocumentBase : IDocument
    {
        #region IDocument Members

        /// <summary>
        /// The array is stored and returned by reference, so callers share the same bytes.
        /// </summary>
        public byte[] DocumentContent { get; set; }

        public IMetadata Metadata { get; set; }

        #endregion
    }
}
