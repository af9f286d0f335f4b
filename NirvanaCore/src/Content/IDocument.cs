namespace Nirvana.Core.Content
{
    /// <summary>
    /// Document that contains both content (stream) and metadata.
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// Get or set document content.
        /// </summary>
        byte[] DocumentContent { get; set; }

        /// <summary>
        /// Get or set document metadata.
        /// </summary>
        IMetadata Metadata { get; set; }
    }
}
