using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Web.UI;
using Nirvana.Core.Globalization;
using Nirvana.Core.State;

namespace Nirvana.Web
{
    /// <summary>
    /// Helpers shared by the web controls, pages and resource provider.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Manifest name of the embedded script. It must match the embedded resource exactly, or
        /// the script URL cannot be resolved.
        /// </summary>
        internal const string ValidationScript = "Nirvana.Web.Resources.Validation.js";

        /// <summary>Value of a dotted property path ("Customer.Address.City", "Lines[0].Amount") on a data item.</summary>
        public static object GetIndexedPropertyValue(object container, string expression)
        {
            PropertyInfo property;
            return GetIndexedPropertyValue(container, expression, out property);
        }

        /// <summary>Value of a dotted property path on a data item, with the reflected property of its last step.</summary>
        public static object GetIndexedPropertyValue(object container, string expression, out PropertyInfo property)
        {
            property = null;
            var value = container;
            // "Lines[0].Amount" is split into "Lines[0]" and "Amount". A bracketed part goes
            // through DataBinder's indexed lookup. Its out property is that of the collection
            // ("Lines"), not of the element.
            foreach (var part in expression.Split('.'))
            {
                // A null in the middle of the path yields null instead of throwing.
                if (value == null) return null;
                var bracket = part.IndexOf('[');
                var name = bracket < 0 ? part : part.Substring(0, bracket);
                // A part that starts with '[' has an empty name, so no property is reported for
                // it.
                property = name.Length == 0 ? null : value.GetType().GetProperty(name);
                value = bracket >= 0 ? DataBinder.GetIndexedPropertyValue(value, part)
                      : property != null ? property.GetValue(value, null) : DataBinder.GetPropertyValue(value, name);
            }
            return value;
        }

        /// <summary>Joins two URL path parts with exactly one '/'.</summary>
        public static string PathCombine(string path1, string path2)
        {
            // Either part empty returns the other unchanged. ("a/", "/b") gives "a/b".
            if (string.IsNullOrEmpty(path1)) return path2;
            if (string.IsNullOrEmpty(path2)) return path1;
            return path1.TrimEnd('/') + "/" + path2.TrimStart('/');
        }

        /// <summary>Runs the current request in the user's culture.</summary>
        public static void SetCultureInfo()
        {
            Thread.CurrentThread.CurrentCulture = GlobalizationManager.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = GlobalizationManager.CurrentCulture;
        }

        /// <summary>The "{name}" → value pairs the resource provider puts into translated texts (session key "localizationplaceholders").</summary>
        public static Dictionary<string, string> Placeholders(this Session session)
        {
            var value = session["localizationplaceholders"];
            var result = value as Dictionary<string, string>;
            // A stored Dictionary<string,string> is returned as is, and a missing or
            // non-dictionary value gives null. Any other IDictionary is copied, with keys as
            // strings and null values as "". The copy is not stored back.
            if (result != null || !(value is IDictionary)) return result;
            result = new Dictionary<string, string>();
            foreach (DictionaryEntry entry in (IDictionary)value)
                result[entry.Key.ToString()] = entry.Value == null ? string.Empty : entry.Value.ToString();
            return result;
        }

        /// <summary>Registers the client-side validation functions once per page.</summary>
        internal static void RegisterValidationScript(Page page)
        {
            // A null page is ignored. The page registers a given type and resource only once, so
            // repeated calls add no extra script tags.
            if (page != null)
                page.ClientScript.RegisterClientScriptResource(typeof(Utilities), ValidationScript);
        }
    }
}
