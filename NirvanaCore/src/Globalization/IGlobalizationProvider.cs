using System.Collections.Generic;
using Nirvana.Core.Transactions;

namespace Nirvana.Core.Globalization
{
    /// <summary>
    /// Globalization Provider is used to retrieve configured languages and related translatable values, 
    /// as well as create and save values.
    /// </summary>
    public interface IGlobalizationProvider
    {
        /// <summary>
        /// Language instances consists of ISO code and name,(eg en-US, English).
        /// </summary>
        ICollection<ILanguage> Languages { get; }

        /// <summary>
        /// Get the default language.
        /// </summary>
        /// <returns>Language instance with ISO code and the default language set.</returns>
        ILanguage GetDefaultLanguage();

        /// <summary>
        /// Get a language by using an ISO code.
        /// </summary>
        /// <param name="isoName">Can be either the two char ISO code, eg "en", or a full culture ISO code, eg "en-US"</param>
        /// <returns>Returns null if no translatable is found with the Id</returns>
        ILanguage GetLanguage(string isoName);

        /// <summary>
        /// Get the language by numeric key.
        /// </summary>
        /// <param name="id">Numeric key of a language.</param>
        /// <returns>Returns null if no translatable is found with the Id</returns>
        ILanguage GetLanguage(int id);

        /// <summary>
        ///  Create new and empty translatable to be filled in.
        /// </summary>
        /// <returns>A translatable instance.</returns>
        ITranslatable CreateTranslatable();

        /// <summary>
        /// Get a translatable by using an id and transaction.
        /// </summary>
        /// <param name="translatableId">Id of a translatable to retrieve from underlying data store</param>
        /// <param name="session">Current session</param>
        /// <returns>Returns null if no translatable is found with the Id</returns>
        ITranslatable GetTranslatable(int translatableId, ISession session);

        /// <summary>
        /// Get a translatable by using an Id(un-transactional).
        /// </summary>
        /// <param name="translatableId">Id of a translatable to retrieve from underlying data store</param>
        /// <returns>Returns null if no translatable is found with the Id</returns>
        ITranslatable GetTranslatable(int translatableId);

        /// <summary>
        /// Retrieve a collection of translatables identified by a collection of Ids.
        /// </summary>
        /// <param name="translatableIds">Id of a translatables to retrieve from underlying data store</param>
        /// <param name="session">Current session</param>
        ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds, ISession session);

        /// <summary>
        /// Retrieve a collection of translatables identified by a collection Ids.
        /// </summary>
        /// <param name="translatableIds">Id of a translatables to retrieve from underlying data store</param>
        ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds);

        /// <summary>
        /// Create a translatable
        /// </summary>
        /// <param name="translatable">Translatable to be updated</param>
        /// <param name="session">Current session</param>
        void SaveTranslatable(ITranslatable translatable, ISession session);

        /// <summary>
        /// Delete a translatable
        /// </summary>
        /// <param name="translatableId">Id of translatable to be deleted.</param>
        /// <param name="session">Current session</param>
        void DeleteTranslatable(int translatableId, ISession session);

    }
}
