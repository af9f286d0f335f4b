namespace Nirvana.Windows.Forms.Controls
{
    /// <summary>
    /// Style of number to be entered in the box
    /// </summary>
    public enum NumberFormatStyle
    {
        /// <summary>
        /// Delimters may be added e.g. 12.345,23
        /// </summary>
        Formatted,
        /// <summary>
        /// No delimiters may be entered e.g. 1234523
        /// </summary>
        Unformatted
    }
}
