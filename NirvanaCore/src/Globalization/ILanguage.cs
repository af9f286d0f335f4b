namespace Nirvana.Core.Globalization
{
    /// <summary>
    /// One configured language. Id is the numeric key GetLanguage(int) accepts, and IsoName is the
    /// code GetLanguage(string) accepts.
    /// </summary>
    public interface ILanguage
    {
        /// <summary>
        /// Identifies the language instance
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Indicates wether a language is the default language for a Nirvana installation
        /// </summary>
        bool IsDefault { get; set; }

        /// <summary>
        /// The ISO code for the language, such as En-EN for English, or Da-DK for Dansk
        /// </summary>
        string IsoName { get; set; }

        /// <summary>
        /// A friendly name for the language
        /// </summary>
        string Name { get; set; }
    }
}
