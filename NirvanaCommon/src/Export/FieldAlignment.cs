namespace Nirvana.Common.Export
{
    /// <summary>
    /// Alignment of a field's value inside its fixed length (fixed length files only)
    /// </summary>
    public enum FieldAlignment
    {
        /// <summary>
        /// No alignment, the value is cut at the field's length
        /// </summary>
        None,

        /// <summary>
        /// Value is padded on the right, cut at the end
        /// </summary>
        Left,

        /// <summary>
        /// Value is padded on the left, cut at the start
        /// </summary>
        Right
    }
}
