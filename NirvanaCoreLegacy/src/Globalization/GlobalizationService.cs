/*
 * Presents language, culture, formatting, parsing and translation features as an
 * IGlobalizationService by forwarding each member straight to the static GlobalizationManager. All
 * state, such as the current culture, the session language and stored translatables, therefore
 * lives in that manager and is shared with any other code that uses it. Members are grouped by
 * interface. The provider part covers the current and default language and culture plus formatting
 * and parsing. The service part adds comparison, session culture and language setters, language
 * lookup and translatable persistence. No member adds checks or caching of its own, so null, empty
 * or unparsable input behaves exactly as GlobalizationManager handles it.
 */
using System.Globalization;
using System.Collections.Generic;
using Nirvana.Core.Globalization;
using Nirvana.Core.Transactions;
using Nirvana.Core.Services;
using CommonServiceLocator;

namespace Nirvana.Core.Legacy.Globalization
{
    public class GlobalizationService : IGlobalizationService
    {
        public IServiceLocator ServiceLocator { get; set; }

        #region IGlobalizationProvider Members

        public ILanguage CurrentLanguage
        {
            get { return GlobalizationManager.CurrentLanguage; }
        }

        public CultureInfo CurrentCulture
        {
            get { return GlobalizationManager.CurrentCulture; }
        }

        public ILanguage DefaultLanguage
        {
            get { return GlobalizationManager.DefaultLanguage; }
        }

        /// <summary>
        /// Formatting and the Parse methods below use whatever culture GlobalizationManager
        /// applies, because this wrapper passes no culture of its own.
        /// </summary>
        public string Format(string formatSpec, params object[] args)
        {
            return GlobalizationManager.Format(formatSpec, args);
        }

        public string StringOf(object value)
        {
            return GlobalizationManager.StringOf(value);
        }

        /// <summary>
        /// defaultValue is passed through unchanged with the text, and GlobalizationManager decides
        /// how it is applied.
        /// </summary>
        public bool ParseBool(string value, bool defaultValue)
        {
            return GlobalizationManager.ParseBool(value, defaultValue);
        }

        public System.DateTime ParseDateTime(string date)
        {
            return GlobalizationManager.ParseDateTime(date);
        }

        public decimal ParseDecimal(string number)
        {
            return GlobalizationManager.ParseDecimal(number);
        }

        public int ParseInt(string number)
        {
            return GlobalizationManager.ParseInt(number);
        }

        #endregion

        #region IGlobalizationService Members


        public int Compare(string valueA, string valueB, bool ignoreCase)
        {
            return GlobalizationManager.Compare(valueA, valueB, ignoreCase);
        }

        /// <summary>
        /// Two overloads: this one passes a userContext along with the culture, and the next one
        /// sets the culture without it.
        /// </summary>
        public void SetSessionCulture(CultureInfo culture, object userContext)
        {
            GlobalizationManager.SetSessionCulture(culture, userContext);
        }

        public void SetSessionCulture(CultureInfo culture)
        {
            GlobalizationManager.SetSessionCulture(culture);
        }

        public void SetSessionLanguage(ILanguage language)
        {
            GlobalizationManager.SetSessionLanguage(language);
        }

        public void SetSessionLanguage(ILanguage language, string region)
        {
            GlobalizationManager.SetSessionLanguage(language, region);
        }

        public string ConvertId2LanguageToIsoLanguage(string id2Language)
        {
            return GlobalizationManager.ConvertId2LanguageToIsoLanguage(id2Language);
        }

        public ICollection<ILanguage> Languages
        {
            get { return GlobalizationManager.Languages; }
        }

        /// <summary>
        /// Returns the same value as the DefaultLanguage property, offered as a method for callers
        /// of the service interface.
        /// </summary>
        public ILanguage GetDefaultLanguage()
        {
            return GlobalizationManager.DefaultLanguage;
        }

        /// <summary>
        /// Languages can be looked up by ISO name or by numeric id, and both overloads forward
        /// directly.
        /// </summary>
        public ILanguage GetLanguage(string isoName)
        {
            return GlobalizationManager.GetLanguage(isoName);
        }

        public ILanguage GetLanguage(int id)
        {
            return GlobalizationManager.GetLanguage(id);
        }

        public ITranslatable CreateTranslatable()
        {
            return GlobalizationManager.CreateTranslatable();
        }

        /// <summary>
        /// Translatable reads come in pairs. One overload takes the caller's ISession, and the
        /// other omits it and leaves the session to GlobalizationManager.
        /// </summary>
        public ITranslatable GetTranslatable(int translatableId, ISession session)
        {
            return GlobalizationManager.GetTranslatable(translatableId, session);
        }

        public ITranslatable GetTranslatable(int translatableId)
        {
            return GlobalizationManager.GetTranslatable(translatableId);
        }

        public ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds, ISession session)
        {
            return GlobalizationManager.GetTranslatables(translatableIds, session);
        }

        public ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds)
        {
            return GlobalizationManager.GetTranslatables(translatableIds);
        }

        public void SaveTranslatable(ITranslatable translatable, ISession session)
        {
            GlobalizationManager.SaveTranslatable(translatable, session);
        }

        public void DeleteTranslatable(int translatableId, ISession session)
        {
            GlobalizationManager.DeleteTranslatable(translatableId, session);
        }

        public void SaveTranslatables(ICollection<ITranslatable> translatables, ISession session)
        {
            GlobalizationManager.SaveTranslatables(translatables, session);
        }

        /// <summary>
        /// The read methods use int ids, but ids for bulk deletion arrive as a decimal array and
        /// are forwarded in that form.
        /// </summary>
        public void DeleteTranslatables(decimal[] translatableIds, ISession session)
        {
            GlobalizationManager.DeleteTranslatables(translatableIds, session);
        }

        #endregion
    }
}
