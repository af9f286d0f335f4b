// Stand-in for Microsoft.Office.Project.Server.Library.Filter, PSDataType, PSClientError and PSErrorInfo (Project Server): the XML
// filter a PSI Read* call takes (ProjectServerStore applies it), custom-field data types and the errors of a PSI SoapException.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Microsoft.Office.Project.Server.Library
{
    public enum PSDataType : byte { DATE = 4, NUMBER = 15, FLAG = 17, STRING = 21 }

    public class Filter
    {
        public enum SortOrderTypeEnum { None, Asc, Desc }
        public enum FieldOperationType { Equal, NotEqual, Contain, BeginsWith }

        public interface IOperator { XElement ToXml(); }

        public class Field
        {
            public Field(string tableName, string fieldName, SortOrderTypeEnum sortOrder) { TableName = tableName; FieldName = fieldName; SortOrder = sortOrder; }
            public string TableName { get; }
            public string FieldName { get; }
            public SortOrderTypeEnum SortOrder { get; }
        }

        public class FieldOperator : IOperator
        {
            private readonly FieldOperationType _type;
            private readonly string _fieldName;
            private readonly object[] _values;

            public FieldOperator(FieldOperationType type, string fieldName, params object[] values) { _type = type; _fieldName = fieldName; _values = values; }

            public XElement ToXml()
            {
                var element = new XElement("FieldOperator", new XAttribute("fieldOperationType", _type), new XElement("Field", new XAttribute("fieldName", _fieldName)));
                foreach (var value in _values) element.Add(new XElement("Operand", value));
                return element;
            }
        }

        public string FilterTableName { get; set; }
        public List<Field> Fields { get; } = new List<Field>();
        public IOperator Criteria { get; set; }

        public string GetXml()
        {
            var root = new XElement("Filter", new XAttribute("filterTableName", FilterTableName ?? string.Empty));
            var fields = new XElement("Fields");
            foreach (var field in Fields)
                fields.Add(new XElement("Field", new XAttribute("tableName", field.TableName), new XAttribute("fieldName", field.FieldName), new XAttribute("sortOrder", field.SortOrder)));
            root.Add(fields);
            if (Criteria != null) root.Add(new XElement("Criteria", Criteria.ToXml()));
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }
}

namespace Microsoft.Office.Project.Server.Library
{
    using System;
    using System.Linq;
    using System.Web.Services.Protocols;
    using System.Xml;

    /// <summary>Stand-in for PSClientError: the errors a PSI SoapException carries, per item of the call's array of uids.</summary>
    public class PSClientError
    {
        private readonly XmlNode _detail;

        public PSClientError(SoapException ex) { _detail = ex.Detail; }

        /// <summary>The errors of the item with this uid in the named array of the call; null when it has none.</summary>
        public PSErrorInfo[] GetArrayItemErrors(string arrayName, Guid uid)
        {
            var errors = _detail == null ? new PSErrorInfo[0] : _detail.SelectNodes("errinfo/item").Cast<XmlElement>()
                .Where(e => e.GetAttribute("uid") == uid.ToString()).Select(e => new PSErrorInfo(e.GetAttribute("error"))).ToArray();
            return errors.Length == 0 ? null : errors;
        }
    }

    public class PSErrorInfo
    {
        public PSErrorInfo(string errName) { ErrName = errName; }
        public string ErrName { get; }
    }
}
