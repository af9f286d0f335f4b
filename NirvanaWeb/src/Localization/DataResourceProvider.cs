using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Compilation;
using Microsoft.Security.Application;
using Nirvana.Common.Localization;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;
using Nirvana.Core.State;

namespace Nirvana.Web.Localization
{
	/// <summary>
	/// Implements IResourceProvider to retrieve resources needed from the database.
	/// Gets all te resources of the virtual path or all the resource if the class name
	/// is specified.
	/// </summary>
	public class DataResourceProvider : IResourceProvider
	{
		#region Fields

		private readonly string _virtualPath;
	    private readonly string _className;
		private readonly IDataResourceHelper _dataResourceHelper;
		/// <summary>
		/// Keyed by language id. Each value is a sanitized dictionary of resource key to value.
		/// Created lazily.
		/// </summary>
		private IDictionary _resourceCache;
		private static object CultureNeutralKey = new object();

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="virtualPath">Local resources virtual path.</param>
        /// <param name="className">Global resources class name.</param>
		public DataResourceProvider(string virtualPath, string className, IDataResourceHelper dataResourceHelper)
		{
            _virtualPath = virtualPath;
            _className = className;
			_dataResourceHelper = dataResourceHelper;
		}

		#endregion

		#region IResourceProvider Members

		/// <summary>
		/// Gets a reader for values of this provider.
		/// </summary>
		IResourceReader IResourceProvider.ResourceReader
		{
			// The reader always exposes the default language, whatever the current language is.
			get { return new DataResourceReader(GetResourceCache(GlobalizationManager.DefaultLanguage.Id)); }
		}
        #endregion

		#region Helpers

		private IDictionary GetResourceCache(decimal languageId)
		{
			if (_resourceCache == null)
			{
				_resourceCache = new ListDictionary();
			}

			// A null entry means the language was never loaded or was cleared by ClearCache.
			var resourceCache = _resourceCache[languageId] as IDictionary;

			if (resourceCache == null)
			{
				resourceCache = _dataResourceHelper.GetResources(_virtualPath, _className, languageId, false);
				// Sanitized once when loaded, so GetObject returns stored values without
				// reprocessing them.
				resourceCache = SanitizeResourceDictionary(resourceCache);
				_resourceCache[languageId] = resourceCache;
			}

			return resourceCache;
		}

		/// <summary>
		/// Pre-sanitizes the resource dictionary to increase performance at run-time rather than doing it on every call to GetObject().
		/// </summary>
		private static IDictionary SanitizeResourceDictionary(IDictionary dictionary)
		{
			var resultDictionary = new Hashtable();
			foreach (DictionaryEntry entry in dictionary)
			{
				var value = entry.Value as string;
				// Only non-empty strings go through AntiXss. Null, empty and non-string values are
				// copied unchanged.
				if (!string.IsNullOrEmpty(value))
				{
					resultDictionary[entry.Key] = AntiXss.GetSafeHtmlFragment(value);
				}
				else
				{
					resultDictionary[entry.Key] = entry.Value;
				}
			}
			return resultDictionary;
		}

		private void ClearCache(decimal languageId)
		{
			if (_resourceCache != null)
			{
				// The entry is set to null rather than removed. GetResourceCache treats null as
				// not loaded, so the next call reloads it.
				_resourceCache[languageId] = null;
			}
		}

		#endregion

		#region IResourceProvider Members

		/// <summary>
		/// Gets an object resource.
		/// </summary>
		/// <param name="resourceKey">Resource key</param>
		/// <param name="culture">Culture</param>
		/// <returns>An object resource.</returns>
		public virtual object GetObject(string resourceKey, CultureInfo culture)
		{
			using (Tracing.NewTraceInputs(resourceKey, culture))
			{
				// An empty key is rejected the same way as a null key.
				if (string.IsNullOrEmpty(resourceKey)) throw new ArgumentNullException("resourceKey");

				//returns string.Empty if not exists the key in resource database
				resourceKey = resourceKey.ToUpper();
				// The key was upper-cased with the current culture, so only upper-case keys in the
				// loaded dictionary can match.
				var result = GetResourceCache(GlobalizationManager.CurrentLanguage.Id)[resourceKey];

				Tracing.Trace("Get resource {0}={1}; virtualPath = {2}", resourceKey, result, _virtualPath);

				if (result == null)
				{
					//Fallback to the global language
					decimal languageDefault = GlobalizationManager.DefaultLanguage.Id;
					// A key missing in the current language falls back to the default language. If
					// it is missing there too, the result is an empty string, never null.
					result = GetResourceCache(languageDefault)[resourceKey] ?? string.Empty;
				}

				// Placeholders are applied only to string results, and only when a session exists
				// and holds "localizationplaceholders".
				if(!(result is string) || StateManager.Session == null || StateManager.Session["localizationplaceholders"] == null)
                    return result; //we can only traslate strings and if session is defined;
				
				var keyValue = StateManager.Session.Placeholders();
				if (keyValue == null || keyValue.Count == 0) return result;
				
				// Example: "Hello {user}" with {"{user}": "Ann"} gives "Hello Ann". Dictionary
				// keys must include the braces.
				return Resolve((string)result, keyValue);
            }
		}

	    public static string Resolve(string value, Dictionary<string, string> keyValue)
	    {
            StringBuilder sb = new StringBuilder(value);
            // The lazy pattern matches the shortest brace span, so "{a} and {b}" yields "{a}" and
            // "{b}" rather than one match. Tokens with no key are left as they are.
            Regex regex = new Regex("({.*?})");
            MatchCollection matches = regex.Matches(value);
            foreach (Match m in matches)
            {
                if (keyValue.ContainsKey(m.Value))
                {
                    // Replace changes every occurrence in the builder. This includes text inserted
                    // by an earlier replacement that contains a later token.
                    sb.Replace(m.Value, keyValue[m.Value]);
                }
            }

	        return sb.ToString();
	    }
        #endregion
	}
}
