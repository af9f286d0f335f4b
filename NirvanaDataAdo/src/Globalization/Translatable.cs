/*
 * Holds one text in several languages as a set of Translation objects, each pointing back at its
 * owner, and looks up the text for a language by comparing ISO names. The indexers and ToString
 * scan the set in order. The string indexer's setter adds a new Translation through
 * GlobalizationManager when that language is missing, while the ILanguage setter throws instead.
 * Clone copies each Translation and repoints the copies at the clone. The XML methods write an Id
 * attribute, an IsNew element and, when translations exist, a counted Translations element whose
 * items use Translation's own XML code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Nirvana.Core;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;

namespace Nirvana.Data.Ado.Globalization
{
    [Serializable]
    public class Translatable : ITranslatable, ICloneable<ITranslatable>, IXmlSerializable
    {
        #region Constructors

        public Translatable()
        {
        }

        public Translatable(ITranslatable translatable)
        {
            // The source's Translation objects are shared, not copied, and their Translatable
            // property is left unchanged. IsNew keeps its default of true.
            Id = translatable.Id;translatable.Translations.ToList().ForEach(t => { _translations.Add(t); });
        }

        #endregion Constructors

        #region ITranslatable Members

        public virtual int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public bool IsNew
        {
            get
            {
                return _isNew;
            }
            set
            {
                _isNew = value;
            }
        }

        /// <summary>
        /// Returns the live set, so adding to it changes this object. Translation does not override
        /// equality, so two distinct objects for the same language can both be stored.
        /// </summary>
        public virtual ICollection<ITranslation> Translations
        {
            get
            {
                return _translations;
            }
        }

        public virtual string this[ILanguage language]
        {
            get
            {
                // foreach casts each item to Translation, so an ITranslation of another concrete
                // type throws InvalidCastException. Matching is an ordinal, case-sensitive string
                // comparison, so "en" does not match "EN".
                foreach (Translation translation in _translations)
                {
                    if (translation.Language.IsoName == language.IsoName)
                    {
                        return translation.Value;
                    }
                }
                return null;
            }
            set
            {
                foreach (Translation translation in _translations)
                {
                    if (translation.Language.IsoName == language.IsoName)
                    {
                        translation.Value = value;
                        return;
                    }
                }
                // Unlike the string indexer, this setter does not add a missing language.
                throw new FrameworkException("Language not found");
            }
        }

        public virtual string this[string isoName]
        {
            get
            {
                foreach (Translation translation in _translations)
                {
                    if (translation.Language.IsoName == isoName)return translation.Value;
                }
                return null;
            }
            set
            {
                foreach (Translation translation in _translations)
                {
                    if (translation.Language.IsoName == isoName)
                    {
                        translation.Value = value;
                        return;
                    }
                }

                // No translation exists yet, so the language is looked up by ISO name and a new
                // entry is added. A null result raises FrameworkException instead.
                ILanguage language = GlobalizationManager.GetLanguage(isoName);
                if (language == null)
                {
                    throw new FrameworkException("IsoName not found");
                }

                AddTranslation(language, value);
            }
        }
        #endregion ITranslatable Members

        #region Public Methods

        /// <summary>
        /// Does not check for an existing entry. Calling it twice for one language leaves two
        /// entries, and the lookups return whichever the set enumerates first.
        /// </summary>
        public virtual void AddTranslation(ILanguage language, string value)
        {
            Translation translation = new Translation();
            translation.Translatable = this;
            translation.Language = language;
            translation.Value = value;
            Translations.Add(translation);
        }

        public override string ToString()
        {
            // Unlike the indexers, returns an empty string rather than null when the current
            // language has no translation.
            ILanguage currentLanguage = GlobalizationManager.CurrentLanguage;

            foreach (Translation translation in _translations)
            {
                if (translation.Language.IsoName == currentLanguage.IsoName)
                {
                    return translation.Value;
                }
            }
            return string.Empty;
        }

        public ITranslatable Clone()
        {
            // Each Translation is cloned and its back-reference is reset to the clone, so editing
            // values in the clone leaves this object unchanged. Language instances are still
            // shared.
            Translatable clone = new Translatable {Id = _id, IsNew = _isNew};
            foreach (Translation t in Translations)
            {
                Translation translation = (Translation)t.Clone();
                translation.Translatable = clone;
                clone.Translations.Add(translation);
            }
            return clone;
        }

        #endregion Public Methods

        #region IXmlSerializable members

        public XmlSchema GetSchema()
        {
            return (null);
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            this.Id = Convert.ToInt32(reader.GetAttribute("Id"));
            reader.ReadStartElement();
            // IsNew directly follows the start tag, matching the order WriteXml uses.
            this.IsNew = bool.Parse(reader.ReadElementString("IsNew"));
            // WriteXml omits Translations for an empty set, so the reader may already sit on the
            // outer end tag. IsStartElement then returns false and the block is skipped.
            bool isEmptyElement = reader.IsEmptyElement || !reader.IsStartElement();
            if (!isEmptyElement)
            {
                XmlSerializer translationSerializer = new XmlSerializer(typeof(Translation));
                // The loop is driven by Count, not by looking for an end tag. For example,
                // Count="2" reads exactly two Translation elements.
                int count = Convert.ToInt32(reader.GetAttribute("Count"));
                reader.ReadStartElement();
                for (int i = 0; i < count; i++)
                {
                    Translation translation = translationSerializer.Deserialize(reader) as Translation;
                    // Deserialized translations have no owner until it is set here.
                    translation.Translatable = this;
                    this.Translations.Add(translation);
                }
                reader.ReadEndElement();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Id", Convert.ToString(this.Id));

            writer.WriteElementString("IsNew", Convert.ToString(this.IsNew));

            // An empty set writes nothing here, which is the case ReadXml detects.
            if (this.Translations.Count > 0)
            {
                writer.WriteStartElement("Translations");

                writer.WriteAttributeString("Count", Convert.ToString(this.Translations.Count));

                // Each item becomes a Translation element produced by Translation.WriteXml.
                XmlSerializer translationSerializer = new XmlSerializer(typeof(Translation));
                foreach (ITranslation translation in this.Translations)
                {
                    translationSerializer.Serialize(writer, translation);
                }
                writer.WriteEndElement();
            }
        }

        #endregion
        #region Non Public Properties

        /// <summary>
        /// New objects start with id 0 and IsNew true. Here IsNew is a stored flag, not derived
        /// from the id as it is in Translation.
        /// </summary>
        private int _id = 0;
        private bool _isNew = true;
        private ICollection<ITranslation> _translations = new HashSet<ITranslation>();

        #endregion Non Public Properties
    }
}
