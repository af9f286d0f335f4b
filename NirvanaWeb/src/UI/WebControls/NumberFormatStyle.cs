namespace Nirvana.Web.UI.WebControls
{
    /// <summary>How a number text box shows its value: with group separators, or plain.</summary>
    public enum NumberFormatStyle
    {
        /// <summary>
        /// Shown with group separators, e.g. 1234567 as 1,234,567.
        /// </summary>
        Formatted,
        Unformatted
    }
}
