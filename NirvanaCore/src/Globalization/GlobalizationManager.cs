/*
 * Uses the current thread's culture to format, parse and compare text, and keeps the session's
 * chosen language and culture in session state. Language and translatable calls go to one
 * globalization provider. That provider is created on first use from a configured type name or the
 * container, then cached in application state. Setting a session language picks the matching
 * culture, which in turn sets the current thread's culture and UI culture, so later Format and
 * Parse calls on that thread use it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Nirvana.Core.Common;
using Nirvana.Core.Properties;
using Nirvana.Core.State;
using Nirvana.Core.Transactions;

namespace Nirvana.Core.Globalization
{
    /// <summary>
    /// Culture-aware formatting and parsing, the session's language and culture, and the languages and
    /// translatables of the configured <see cref="IGlobalizationProvider"/>.
    /// </summary>
    public static class GlobalizationManager
    {
        /// <summary>
        /// The provider is kept in application state; the language and culture are kept in session
        /// state.
        /// </summary>
        const string _currentProviderKey = "Nirvana.Core.Globalization.GlobalizationProvider";
        const string _sessionLanguageKey = "Nirvana.Core.Globalization.Language";
        const string _sessionCultureKey = "Nirvana.Core.Globalization.Culture";

        /// <summary>
        /// Gets the current globalization provider.
        /// </summary>
        internal static IGlobalizationProvider Current
        {
            get
            {
                var provider = StateManager.Application[_currentProviderKey] as IGlobalizationProvider;
                if (provider == null)
                {
                    // A configured type name takes precedence over the container. Type.GetType
                    // with true throws when that type cannot be found.
                    var typeName = Settings.Default.GlobalizationProvider;
                    provider = !String.IsNullOrEmpty(typeName)
                        ? (IGlobalizationProvider)Activator.CreateInstance(Type.GetType(typeName, true))
                        : NirvanaContainer.Default.GetInstance<IGlobalizationProvider>();
                    // Cached, so later calls reuse the same instance until the setter replaces it.
                    StateManager.Application[_currentProviderKey] = provider;
                }

                return provider;
            }
            set
            {
                StateManager.Application[_currentProviderKey] = value;
            }
        }

        #region Culture, formatting and parsing

        public static CultureInfo CurrentCulture
        {
            get { return Thread.CurrentThread.CurrentCulture; }
        }

        public static string Format(string formatSpec, params object[] args)
        {
            // With no arguments the text is returned unparsed, so braces in plain text such as
            // "{x}" cause no format error.
            if (args == null || args.Length == 0)
            {
                return formatSpec;
            }

            return String.Format(CurrentCulture, formatSpec, args);
        }

        /// <summary>
        /// The text of a value in the current culture; empty for null and DBNull.
        /// </summary>
        public static string StringOf(object value)
        {
            if (value == null || value is DBNull)
            {
                return String.Empty;
            }

            var formattable = value as IFormattable;
            // A null format gives the value's general format in the current culture, so 1.5
            // becomes "1,5" under nl-BE.
            return formattable != null ? formattable.ToString(null, CurrentCulture) : value.ToString();
        }

        public static bool ParseBool(string value, bool defaultValue)
        {
            bool result;
            // Boolean.TryParse accepts "true" or "FALSE" in any case. "1" and "0" are tried next,
            // and anything else, such as "yes" or null, yields the default.
            if (Boolean.TryParse((value ?? String.Empty).Trim(), out result))
            {
                return result;
            }

            switch ((value ?? String.Empty).Trim())
            {
                case "1":
                    return true;
                case "0":
                    return false;
                default:
                    return defaultValue;
            }
        }

        public static DateTime ParseDateTime(string date)
        {
            return DateTime.Parse(date, CurrentCulture);
        }

        public static decimal ParseDecimal(string number)
        {
            // NumberStyles.Number allows a sign, thousands separators and a decimal point of the
            // current culture, but no currency symbol. Invalid text throws FormatException.
            return Decimal.Parse(number, NumberStyles.Number, CurrentCulture);
        }

        public static int ParseInt(string number)
        {
            return Int32.Parse(number, NumberStyles.Integer, CurrentCulture);
        }

        public static int Compare(string valueA, string valueB, bool ignoreCase)
        {
            return String.Compare(valueA, valueB, ignoreCase, CurrentCulture);
        }

        /// <summary>
        /// Sets the culture of the session (and of the current thread).
        /// </summary>
        public static void SetSessionCulture(CultureInfo culture)
        {
            using (Tracing.NewTraceInputs(culture))
            {
                // Both the formatting culture and the UI culture of the calling thread change, and
                // the session keeps the culture.
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                StateManager.Session[_sessionCultureKey] = culture;
            }
        }

        /// <summary>
        /// Sets the culture of the session; a thread given as user context gets the culture too.
        /// </summary>
        public static void SetSessionCulture(CultureInfo culture, object userContext)
        {
            SetSessionCulture(culture);
            // A user context of any type other than Thread is ignored.
            var thread = userContext as Thread;
            if (thread != null)
            {
                thread.CurrentCulture = culture;
                thread.CurrentUICulture = culture;
            }
        }

        public static void SetSessionLanguage(ILanguage language)
        {
            SetSessionLanguage(language, null);
        }

        /// <summary>
        /// Sets the language of the session, and the culture of that language in the given region.
        /// </summary>
        public static void SetSessionLanguage(ILanguage language, string region)
        {
            using (Tracing.NewTraceInputs(language, region))
            {
                StateManager.Session[_sessionLanguageKey] = language;
                // The region is appended to the language's ISO name, so "nl" with "BE" gives
                // "nl-BE". GetCultureInfo throws when no such culture exists; by then the language
                // is already stored in the session.
                SetSessionCulture(CultureInfo.GetCultureInfo(String.IsNullOrEmpty(region) ? language.IsoName : language.IsoName + "-" + region));
            }
        }

        /// <summary>
        /// Turns the language code of the ID2 user files (N, F, E, D or a two-letter code) into an ISO language name.
        /// </summary>
        public static string ConvertId2LanguageToIsoLanguage(string id2Language)
        {
            // The input is trimmed and upper-cased first. " n" gives "nl" and "EN" gives "en",
            // while null or "ENG" gives the default language's ISO name.
            var code = (id2Language ?? String.Empty).Trim().ToUpperInvariant();
            switch (code)
            {
                case "N":
                    return "nl";
                case "F":
                    return "fr";
                case "E":
                    return "en";
                case "D":
                    return "de";
                default:
                    return code.Length == 2 ? code.ToLowerInvariant() : DefaultLanguage.IsoName;
            }
        }

        #endregion

        #region Languages and translatables

        /// <summary>
        /// The session's language, else the language of the current culture, else the default language.
        /// </summary>
        public static ILanguage CurrentLanguage
        {
            get
            {
                // For example, with no session language and the culture fr-BE, the provider is
                // asked for "fr"; if it returns null, the default language is used.
                return StateManager.Session[_sessionLanguageKey] as ILanguage
                       ?? Current.GetLanguage(CurrentCulture.TwoLetterISOLanguageName)
                       ?? DefaultLanguage;
            }
        }

        public static ILanguage DefaultLanguage
        {
            get { return Current.GetDefaultLanguage(); }
        }

        public static ICollection<ILanguage> Languages
        {
            get { return Current.Languages; }
        }

        public static ILanguage GetLanguage(string isoName)
        {
            return Current.GetLanguage(isoName);
        }

        public static ILanguage GetLanguage(int id)
        {
            return Current.GetLanguage(id);
        }

        public static ITranslatable CreateTranslatable()
        {
            return Current.CreateTranslatable();
        }

        public static ITranslatable GetTranslatable(int translatableId, ISession session)
        {
            return Current.GetTranslatable(translatableId, session);
        }

        public static ITranslatable GetTranslatable(decimal translatableId, ISession session)
        {
            // Decimal.ToInt32 drops the fraction and throws OverflowException beyond the int
            // range.
            return Current.GetTranslatable(Decimal.ToInt32(translatableId), session);
        }

        public static ITranslatable GetTranslatable(int translatableId)
        {
            return Current.GetTranslatable(translatableId);
        }

        public static ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds, ISession session)
        {
            return Current.GetTranslatables(translatableIds, session);
        }

        public static ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds)
        {
            return Current.GetTranslatables(translatableIds);
        }

        public static void SaveTranslatable(ITranslatable translatable, ISession session)
        {
            Current.SaveTranslatable(translatable, session);
        }

        public static void SaveTranslatables(ICollection<ITranslatable> translatables, ISession session)
        {
            // Each translatable is saved in its own provider call, in enumeration order, all with
            // the same session.
            foreach (var translatable in translatables)
            {
                Current.SaveTranslatable(translatable, session);
            }
        }

        public static void DeleteTranslatable(int translatableId, ISession session)
        {
            Current.DeleteTranslatable(translatableId, session);
        }

        public static void DeleteTranslatables(decimal[] translatableIds, ISession session)
        {
            foreach (var translatableId in translatableIds)
            {
                // Ids are converted as in GetTranslatable, so one id out of the int range stops
                // the loop after the earlier deletes.
                Current.DeleteTranslatable(Decimal.ToInt32(translatableId), session);
            }
        }

        #endregion
    }
}
