/*
 * Holds one value of a code list: its owning CodeId, raw Value, Rank, default flag, validity
 * dates, version and a translatable display value. It also has XML read and write methods that
 * mirror each other. As in Code, Id treats zero as "no id" through a nullable field read by IsNew.
 * Dates default to the widest possible range. In XML, only Id is an attribute; every other field
 * is an ordered child element, with dates in local-time mode, followed by the serialized display
 * value.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using Nirvana.Core.Codes;
using Nirvana.Core.Globalization;

namespace Nirvana.Data.Ado.Codes
{
	[Serializable]
	public class CodeValue : ICodeValue, IXmlSerializable
	{
		/// <summary>
		/// Null until a nonzero id is set; until then Id reads 0 and IsNew reads true.
		/// </summary>
		private int? _id;

		/// <summary>
		/// Without explicit dates a value spans DateTime.MinValue to DateTime.MaxValue, so an unset
		/// range covers every representable date.
		/// </summary>
		private DateTime _startDate = DateTime.MinValue;
		private DateTime _endDate = DateTime.MaxValue;

		#region .ctor
		public CodeValue()
		{
		}

		/// <summary>
		/// Leaves Id at 0, so the value stays new until an id is assigned.
		/// </summary>
		public CodeValue(int codeId, ITranslatable displayValue)
		{
			this.DisplayValue = displayValue;
			this.CodeId = codeId;
		}
		public CodeValue(int id, string value, int rank, bool isDefault, DateTime startDate, DateTime endDate, int codeId, ITranslatable displayValue, int version)
		{
			this.Id = id;
			this.Value = value;
			this.Rank = rank;
			this.IsDefault = isDefault;
			this.StartDate = startDate;
			this.EndDate = endDate;
			this.DisplayValue = displayValue;
			this.CodeId = codeId;
			this.Version = version;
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
			// Zero is stored as null, so setting Id = 0 marks the value as unsaved again.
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

		public int CodeId
		{
			get;
			set;
		}

		public string Value
		{
			get;
			set;
		}

		public int Rank
		{
			get;
			set;
		}

		public bool IsDefault
		{
			get;
			set;
		}

		public DateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		public DateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		public ITranslatable DisplayValue
		{
			get;
			set;
		}

		public int Version
		{
			get;
			set;
		}

		public override string ToString()
		{
			return this.DisplayValue.ToString();
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			reader.MoveToContent();
			Id = Convert.ToInt32(reader.GetAttribute("Id"));
			// Checked before ReadStartElement moves past the start tag. A self-closing element has
			// no children or end tag to read, so only Id is set.
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (!empty)
			{
				// Each call consumes the next element, so names and order must match WriteXml
				// exactly. int.Parse and bool.Parse throw on malformed text.
				Value = reader.ReadElementString("Value");
				Rank = int.Parse(reader.ReadElementString("Rank"));
				IsDefault = bool.Parse(reader.ReadElementString("IsDefault"));
				// Local mode converts the stored text, including any offset, into local time,
				// which matches the mode WriteXml formats with.
				StartDate = XmlConvert.ToDateTime(reader.ReadElementString("StartDate"), XmlDateTimeSerializationMode.Local);
				EndDate = XmlConvert.ToDateTime(reader.ReadElementString("EndDate"), XmlDateTimeSerializationMode.Local);
				CodeId = int.Parse(reader.ReadElementString("CodeId"));
				Version = int.Parse(reader.ReadElementString("Version"));
				XmlSerializer ser = new XmlSerializer(typeof(Globalization.Translatable));
				// After Version the reader sits on the Translatable element. The serializer
				// consumes it, and then the closing tag of the value is read.
				DisplayValue = ser.Deserialize(reader) as Globalization.Translatable;
				reader.ReadEndElement();
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Version is written here as a child element, whereas Code writes it as an attribute.
			writer.WriteAttributeString("Id", Convert.ToString(Id));
			writer.WriteElementString("Value", this.Value);
			writer.WriteElementString("Rank", Convert.ToString(Rank));
			writer.WriteElementString("IsDefault", Convert.ToString(IsDefault));
			writer.WriteElementString("StartDate", XmlConvert.ToString(StartDate, XmlDateTimeSerializationMode.Local));
			writer.WriteElementString("EndDate", XmlConvert.ToString(EndDate, XmlDateTimeSerializationMode.Local));
			writer.WriteElementString("CodeId", Convert.ToString(CodeId));
			writer.WriteElementString("Version", Convert.ToString(Version));
			XmlSerializer ser = new XmlSerializer(typeof(Globalization.Translatable));
			ser.Serialize(writer, this.DisplayValue);
		}
	}
}
