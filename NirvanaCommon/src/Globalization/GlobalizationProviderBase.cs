namespace Nirvana.Common.Globalization {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Core.Common;
    using Core.Globalization;
    using Core.Transactions;
    using Resources;
    using ILanguage = Core.Globalization.ILanguage;

    /// <summary>
    /// Provider used to handle the <see cref="GlobalizationManager"/>'s needs.
    /// </summary>
    [Serializable]
    public abstract class GlobalizationProviderBase : IGlobalizationProvider {
        /// <summary>
        /// Gets the languages defined in the system.
        /// </summary>
        /// <returns>A collection of languages.</returns>
        protected abstract ICollection<ILanguage> GetLanguages();

        /// <summary>
        /// Creates a new translatable object.
        /// </summary>
        /// <returns>The newly created object.</returns>
        public abstract ITranslatable CreateTranslatable();

        /// <summary>
        /// Gets a translatable object identified by the specified ID.
        /// </summary>
        /// <param name="translatableId">The ID of the object to get.</param>
        /// <param name="session">The ID of the session to use.</param>
        /// <returns>The translatable object identified by the specified ID.</returns>
        public abstract ITranslatable GetTranslatable(int translatableId, ISession session);

        /// <summary>
        /// Gets a set of translatable objects identified by the specified IDs.
        /// </summary>
        /// <param name="translatableIds">The IDs of the objects to get.</param>
        /// <param name="session">The ID of the session to use.</param>
        /// <returns>The set of translatable objects identified by the specified IDs.</returns>
        public abstract ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds, ISession session);

        /// <summary>
        /// Saves the specified translatable to the data source.
        /// </summary>
        /// <param name="translatable">The object to save.</param>
        /// <param name="session">The ID of the session to use.</param>
        public abstract void SaveTranslatable(ITranslatable translatable, ISession session);

        /// <summary>
        /// Deletes a translatable from the data source.
        /// </summary>
        /// <param name="translatableId">The ID of the object to delete.</param>
        /// <param name="session">The ID of the session to use.</param>
        public abstract void DeleteTranslatable(int translatableId, ISession session);

        /// <summary>
        /// Gets the language that has been marked as the default language.
        /// </summary>
        /// <returns>The language that has been marked as the default language.</returns>
        public virtual ILanguage GetDefaultLanguage() {
            // Returns the first language marked default, in dictionary enumeration order. It
            // throws when none is marked, including when no languages are loaded.
            foreach (ILanguage language in LanguagesByISODictionary.Values) {
                if (language.IsDefault) {
                    return language;
                }
            }
            throw new FrameworkException(RTResources.NoDefaultLanguageFound);
        }

        /// <summary>
        /// Gets a language identified by the specified ISO country code.
        /// </summary>
        /// <param name="isoName">The ISO country code of the language to get.</param>
        /// <returns>A language identified by the specified ISO country code.</returns>
        public virtual ILanguage GetLanguage(string isoName) {
            // Keys were upper-cased with the culture current at load time, and lookups use the
            // culture current now. A null isoName throws.
            if (!LanguagesByISODictionary.ContainsKey(isoName.ToUpper(CultureInfo.CurrentCulture))) {
                  return null;
            }
            return LanguagesByISODictionary[isoName.ToUpper(CultureInfo.CurrentCulture)];
        }

        /// <summary>
        /// Gets a language identified by the specified ID.
        /// </summary>
        /// <param name="languageId">The ID of the language to get.</param>
        /// <returns>A language identified by the specified ID.</returns>
        public virtual ILanguage GetLanguage(int languageId) {
            // An unknown ID yields null rather than an exception, just as the ISO lookup does.
            if (!LanguagesByIdDictionary.ContainsKey(languageId)) {
                return null;
            }
            return LanguagesByIdDictionary[languageId];
        }

         /// <summary>
         /// Both dictionary properties load the languages on first access, so GetLanguages runs
         /// lazily and not during construction.
         /// </summary>
         IDictionary<string, ILanguage> LanguagesByISODictionary {
            get {
                EnsureLanguages();
                return _languagesByISODictionary;
            }
        }

         IDictionary<int, ILanguage> LanguagesByIdDictionary {
            get {
                EnsureLanguages();
                return _languagesByIdDictionary;
            }
        }

        void EnsureLanguages() {
            // An empty result counts as not loaded. A provider that returns no languages is
            // therefore queried again, and a warning logged, on every access.
            if (_languagesByISODictionary == null || _languagesByISODictionary.Count == 0) {
                // This is a problem. If there are no languages there should be at least one default.
                if (_languagesByISODictionary != null) {
                    Logging.LogFrameworkWarning("Re-initializing languages");
                }
                var iso3L = new Dictionary<string, ILanguage>();
                var idL = new Dictionary<int, ILanguage>();
                ICollection<ILanguage> languages = GetLanguages();
                foreach (ILanguage language in languages) {
                    // A duplicate ISO name (after upper-casing) or a duplicate ID makes Add throw.
                    // The fields are assigned only after the loop, so a failed load leaves the
                    // previous dictionaries in place.
                    iso3L.Add(language.IsoName.ToUpper(CultureInfo.CurrentCulture), language);
                    idL.Add(language.Id, language);
                }
                _languagesByISODictionary = iso3L;
                _languagesByIdDictionary = idL;
            }
        }

        /// <summary>
        /// This is the Values view of the current ISO dictionary. After a reload it still reflects
        /// the old dictionary, not the new one.
        /// </summary>
        public ICollection<ILanguage> Languages {
            get { return LanguagesByISODictionary.Values; }
        }

        /// <summary>
        /// Gets a translatable object identified by the specified ID.
        /// </summary>
        /// <param name="translatableId">The ID of the object to get.</param>
        /// <returns>The translatable object identified by the specified ID.</returns>
        public virtual ITranslatable GetTranslatable(int translatableId) {
            // The session is disposed as soon as the call returns, so the returned object outlives
            // the session that loaded it.
            using (ISession session = CreateSession()) {
                return GetTranslatable(translatableId, session);
            }
        }

        /// <summary>
        /// Gets a set of translatable objects identified by the specified IDs.
        /// </summary>
        /// <param name="translatableIds">The IDs of the objects to get.</param>
        /// <returns>The set of translatable objects identified by the specified IDs.</returns>
        public virtual ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds) {
            using (ISession session = CreateSession()) {
                return GetTranslatables(translatableIds, session);
            }
        }

        /// <summary>
        /// Creates a new session to the data source.
        /// </summary>
        /// <returns>The created session object.</returns>
        protected virtual ISession CreateSession() {
            // Both session-less overloads get their session here, so overriding this changes where
            // they read from.
            return SessionManager.CreateSession();
        }

        #region Fields

        private IDictionary<string, ILanguage> _languagesByISODictionary;
        private IDictionary<int, ILanguage> _languagesByIdDictionary;

        #endregion
    }
}
