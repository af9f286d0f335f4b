/*
 * Stores one language's text for a Translatable, together with an id and a version. It serializes
 * itself to XML as Id and Version attributes, a Value element and a nested Language element. The
 * id is a nullable int, and the Id property treats 0 and "no id" as the same, so IsNew is true
 * when no nonzero id is held. Clone keeps the same Translatable and Language references, and
 * Translatable.Clone repoints the owner afterwards.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;

namespace Nirvana.Data.Ado.Globalization
{
    [Serializable]
    public class Translation : ITranslation, ICloneable<ITranslation>, IXmlSerializable
    {
        /// <summary>
        /// Null means no id; the Id property maps null to 0 and 0 back to null.
        /// </summary>
        private int? _id;
        private int _version;
        private ITranslatable _translatable;
        private ILanguage _language;
        private string _value;

        #region Constructors

        public Translation()
        {
        }

        /// <summary>
        /// Assigns the field directly, bypassing the Id setter. Passing 0 therefore stores 0, and
        /// IsNew is false even though Id reads 0.
        /// </summary>
        public Translation(int id, ITranslatable translatable, ILanguage language, string value, int version)
        {
            _id = id;
            _translatable = translatable;
            _language = language;
            _value = value;
            _version = version;
        }

        #endregion Constructors

        #region ITranslation Members

        public int Id
        {
            get
            {
                return _id.HasValue ? _id.Value : 0;
            }
            set
            {
                // Assigning 0 clears the id. For example, Id = 0 makes IsNew true again, while Id
                // = 5 makes it false.
                if (value == 0)
                {
                    _id = null;
                }
                else
                {
                    _id = value;
                }
            }
        }

        public bool IsNew
        {
            get
            {
                return !_id.HasValue;
            }
        }

        public virtual int Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        public virtual ITranslatable Translatable
        {
            get
            {
                return _translatable;
            }

            set
            {
                _translatable = value;
            }
        }

        public virtual ILanguage Language
        {
            get
            {
                return _language;
            }

            set
            {
                _language = value;
            }
        }

        public virtual string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        #endregion ITranslation Members

        #region Public Methods

        public ITranslation Clone()
        {
            // The initializer copies the raw nullable field after the constructor runs, so a clone
            // of a new translation stays new instead of holding a stored 0.
            return new Translation(Id, Translatable, Language, Value, Version) { _id = this._id };
        }

        #endregion

        #region IXmlSerializable members

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // Goes through the Id setter, so a missing or 0 attribute leaves the translation new.
            // Translatable is not set here; the owning Translatable's ReadXml sets it.
            this.Id = Convert.ToInt32(reader.GetAttribute("Id"));
            this.Version = Convert.ToInt32(reader.GetAttribute("Version"));
            bool isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!isEmptyElement)
            {
                // Value must come before the Language element, matching WriteXml.
                Value = reader.ReadElementString("Value");
                XmlSerializer languageSerializer = new XmlSerializer(typeof(Language));
                // Deserialize runs Language.ReadXml on the nested element.
                Language = languageSerializer.Deserialize(reader) as Language;
                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Id", Convert.ToString(this.Id));
            writer.WriteAttributeString("Version", Convert.ToString(this.Version));
            writer.WriteElementString("Value", this.Value);
            XmlSerializer languageSerializer = new XmlSerializer(typeof(Language));
            // The serializer wraps the language in a Language element, which ReadXml expects after
            // Value.
            languageSerializer.Serialize(writer, this.Language);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }


        #endregion
    }
}
