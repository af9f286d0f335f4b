using System.Collections;

namespace Nirvana.Common.Localization
{
    /// <summary>
    /// Reads the localized resources (key/value pairs) of a page or of a global resource class from a data store.
    /// Implemented per data store (e.g. Nirvana.Data.Oracle.Localization.DataResourceHelper); used by Nirvana.Web's DataResourceProvider.
    /// </summary>
    public interface IDataResourceHelper
    {
        /// <summary>
        /// Gets the resources of a local (virtualPath) or global (className) resource set in a language, keyed by upper-case resource key.
        /// </summary>
        /// <param name="virtualPath">Virtual path of the page (local resources), or null.</param>
        /// <param name="className">Global resource class name, or null.</param>
        /// <param name="languageId">Id of the language.</param>
        /// <param name="useDefaultLanguage">When true, keys without a value in the language get the default language's value.</param>
        IDictionary GetResources(string virtualPath, string className, decimal languageId, bool useDefaultLanguage);
    }
}
