using System;
using System.Collections.Generic;
using Nirvana.Core.Common;

namespace Nirvana.Core.Globalization
{
    /// <summary>
    /// A Translatable in Nirvana is an item that holds different values depending on the active language of the system.
    /// This is used instead of using several resource strings.
    /// </summary>
    public interface ITranslatable : ICloneable<ITranslatable>
    {
        /// <summary>
        /// Create a new Translation from the language specified and the value and add it to the collection of translations.  
        /// </summary>
        void AddTranslation(ILanguage language, String value);

        /// <summary>
        /// Key of entity.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Reads or writes the value for one language, by ISO name here or by ILanguage below.
        /// </summary>
        String this[String isoName] { get; set; }

        String this[ILanguage language] { get; set; }

        /// <summary>
        /// Redeclared on the interface; any class's public ToString already satisfies it.
        /// </summary>
        String ToString();

        /// <summary>
        /// Gets/sets the collection of translations.
        /// </summary>
        ICollection<ITranslation> Translations { get; }
    }
}
