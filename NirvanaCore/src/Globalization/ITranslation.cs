using System;
using Nirvana.Core.Common;

namespace Nirvana.Core.Globalization
{
    /// <summary>
    /// One language's value within a translatable; a null Language means the system base language
    /// is used.
    /// </summary>
    public interface ITranslation : ICloneable<ITranslation>
    {
        /// <summary>
        /// Key of entity.
        /// </summary>
        int Id { get;}
        /// <summary>
        /// If null the base language of the System is used.
        /// </summary>
        ILanguage Language { get; set; }
        /// <summary>
        /// Translated String.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Reference to Master Class.
        /// The translations where done for 
        /// </summary>
        ITranslatable Translatable { get; set; }
    }
}
