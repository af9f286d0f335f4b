namespace Nirvana.Core.View
{
    /// <summary>
    /// Implement this interface if object can handle necessary security and page flow
    /// parameters
    /// </summary>
    public interface ISecurableControl
    {
        /// <summary>
        /// Two independent flags; the interface does not tie Required to ReadOnly.
        /// </summary>
        bool ReadOnly
        {
            get;
            set;
        }
        
        bool Required
        {
            get;
            set;
        }
    }
}
