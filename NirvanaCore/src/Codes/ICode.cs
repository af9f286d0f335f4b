using Nirvana.Core.Globalization;

namespace Nirvana.Core.Codes
{
    /// <summary>
    /// Code is used to represent a list like of ordered values from which a selection can be made.
    /// </summary>
    public interface ICode
    {
        /// <summary>
        /// Code Id
        /// </summary>
        int Id { get; }
        /// <summary>
        /// Name of code in the source framework, like Performance in AMS
        /// </summary>
        string TypeName { get; set; }
        /// <summary>
        /// Name of the code, for display purposes
        /// </summary>
        ITranslatable Name { get; }
        /// <summary>
        /// Indicates wether the values for this code are generated, if false they are not updated
        /// </summary>
        bool IsGenerated { get; }
    }
}
