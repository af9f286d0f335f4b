/*
 * Holds one code definition (id, type name, translatable name, version and generated flag) and
 * writes it to and reads it from XML by hand. Id keeps a nullable backing field so that zero means
 * "no stored id", which IsNew reports. ReadXml expects the exact attribute and element order that
 * WriteXml produces, with the name nested as a serialized Globalization.Translatable.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using Nirvana.Core.Codes;
using Nirvana.Core.Globalization;

namespace Nirvana.Data.Ado.Codes
{
	
	/// <summary>
	/// Represents a list of codes
	/// </summary>
	[Serializable]
	public class Code : ICode, IXmlSerializable
	{
		/// <summary>
		/// Null while the code has no stored id; the Id property maps null to and from 0.
		/// </summary>
		private int? _id;

		#region .ctor
		public Code()
		{
		}
		
		public Code(ITranslatable name)
		{
			this.Name = name;
		}

		public Code(int id, string typeName, ITranslatable name, bool isGenerated)
		{
			this.Id = id;
			this.TypeName = typeName;
			this.Name = name;
			this.IsGenerated = isGenerated;
		}
		#endregion

		public int Id
		{
			get
			{
				if (_id == null)
				{
					return 0;
				}
				else
				{
					return _id.Value;
				}
			}
			// Assigning 0 clears the id. After Id = 0, IsNew is true and Id reads back 0; after Id
			// = 5, IsNew is false and Id reads back 5.
			set
			{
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
			get { return _id == null; }
		}

		public string TypeName
		{
			get;
			set;
		}

		public ITranslatable Name
		{
			get;
			set;
		}

		public virtual int Version
		{
			get;
			set;
		}

		public override string ToString()
		{
			return Name.ToString();
		}

		public bool IsGenerated { get; private set; }

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			reader.MoveToContent();
			// Convert.ToInt32 turns a missing attribute (a null string) into 0, which the Id
			// setter treats as a new code.
			Id = Convert.ToInt32(reader.GetAttribute("Id"));
			Version = Convert.ToInt32(reader.GetAttribute("Version"));
			// Captured before ReadStartElement moves past the start tag. A self-closing element
			// such as <Code Id="3"/> has no children and no end tag, so the body and
			// ReadEndElement are skipped.
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (!empty)
			{
				// ReadElementString consumes elements in sequence, so TypeName, IsGenerated and
				// the Translatable must appear in the order WriteXml emits them.
				TypeName = reader.ReadElementString("TypeName");
				// bool.Parse accepts the True/False text that Convert.ToString writes. Besides the
				// full constructor, this is the only place that sets IsGenerated, because its
				// setter is private.
				IsGenerated = bool.Parse(reader.ReadElementString("IsGenerated"));
				XmlSerializer ser = new XmlSerializer(typeof(Globalization.Translatable));
				Name = ser.Deserialize(reader) as Globalization.Translatable;
				reader.ReadEndElement();
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteAttributeString("Id", Convert.ToString(Id));
			writer.WriteAttributeString("Version", Convert.ToString(Version));
			writer.WriteElementString("TypeName", TypeName);
			writer.WriteElementString("IsGenerated", Convert.ToString(IsGenerated));
			XmlSerializer ser = new XmlSerializer(typeof(Globalization.Translatable));
			// Name becomes a nested element that ReadXml reads back with a serializer of the same
			// type.
			ser.Serialize(writer, Name);
		}
	}
}
