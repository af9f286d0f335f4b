/*
 * Represents a language with an id, display name, ISO name and default flag, and converts it to
 * and from XML by hand. The copy constructor takes the four values from any ILanguage. The XML
 * methods write and read an Id attribute followed by IsoName, Name and IsDefault child elements in
 * a fixed order, and Translation relies on this order when it nests a language inside its own XML.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Nirvana.Core.Globalization;

namespace Nirvana.Data.Ado.Globalization
{
    [Serializable]
    public class Language : ILanguage, IXmlSerializable
    {
        /// <summary>
        /// Starts at -1 when the parameterless constructor is used.
        /// </summary>
        private int _id = -1;
        private string _name;
        private string _isoName;
        private bool _isDefault;

        public Language()
        {
        }

        public Language(ILanguage language)
            : this(language.Id, language.Name, language.IsoName, language.IsDefault)
        {

        }

        public Language(int id, string name, string isoName, bool isDefault)

        {
            _id = id;
            _name = name;
            _isoName = isoName;
            _isDefault = isDefault;
        }

        #region ILanguage Members

        public virtual int Id
        {
            get
            {
                return _id;
            }
            // The setter is protected, so outside code sets the id only through a constructor or
            // ReadXml.
            protected set
            {
                _id = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public virtual string IsoName
        {
            get
            {
                return _isoName;
            }
            set
            {
                _isoName = value;
            }
        }

        public virtual bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                _isDefault = value;
            }
        }

        #endregion

        #region IXmlSerializable members

        public XmlSchema GetSchema()
        {
            return (null);
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // Convert.ToInt32 of a null string gives 0, so a missing Id attribute yields 0, not
            // -1.
            this.Id = Convert.ToInt32(reader.GetAttribute("Id"));
            // The flag must be read before ReadStartElement moves past the start tag. An empty
            // element such as <Language Id="3"/> is consumed whole and has no end tag to read.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!isEmptyElement)
            {
                // Elements are read in the order WriteXml writes them. ReadElementString throws if
                // the next element has a different name.
                this.IsoName = reader.ReadElementString("IsoName");
                this.Name = reader.ReadElementString("Name");
                // bool.Parse accepts the "True" or "False" text that Convert.ToString(bool)
                // produces in WriteXml.
                this.IsDefault = bool.Parse(reader.ReadElementString("IsDefault"));
                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // The attribute has to come before any child element, because attributes cannot follow
            // element content.
            writer.WriteAttributeString("Id", Convert.ToString(this.Id));
            writer.WriteElementString("IsoName", this.IsoName);
            writer.WriteElementString("Name", this.Name);
            writer.WriteElementString("IsDefault", Convert.ToString(this.IsDefault));
        }

        #endregion
    }

}
