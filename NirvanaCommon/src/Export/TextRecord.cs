namespace Nirvana.Common.Export {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Core.Common;
    using Core.Globalization;
    using Resources;
    /// <summary>
    /// A text record is used to write text records (fixed length/comma separated).
    /// </summary>
    /// <example>
    /// The example shows how to read from a database, and how to setup a text file where
    /// the records are comma separated.
    /// <code>
    /// localDb = Db.Current; // returns a database connection
    /// IDbCommand command = localDb.CreateCommand();
    /// command.CommandText = "select * from Title";
    /// 
    /// TextRecord textRecord = new TextRecord();
    /// textRecord.AddField(new TextField("TitleNo", 0, FieldAlignment.None, null, null));
    /// textRecord.AddField(new TextField("TitleLabel", 0, FieldAlignment.None, null, new FieldTransformation(ConvertToUpper)));
    /// textRecord.AddField(new TextField("TitleName", 40, FieldAlignment.Left, "{0,-40}", null));
    /// 
    /// TextFile file = new TextFile(filename, textRecord);
    /// file.Delimiter = ';';
    /// file.FileHeader = "file header";
    /// file.FileTrailer = "file trailer";
    /// 
    /// IDataReader reader = command.ExecuteReader();
    /// int lineNo = file.Write(reader);
    /// </code>
    /// </example>
    public class TextRecord {
        /// <summary>
        /// Adds the specified text field.
        /// </summary>
        /// <param name="field">The field.</param>
        public void AddField(TextField field) {
            // Ordinals and format strings are cached from the field list on first use, so a field
            // added afterwards would have neither.
            if (_cachedFieldsConfigured) {
                throw new InvalidOperationException(RTResources.FieldsMustBeAddedBeforeRecordHasBeenUsed);
            } _cachedFields.Add(new CachedField(field));
        }

        /// <summary>
        /// Gets the field names.
        /// </summary>
        /// <returns></returns>
        public List<string> GetFieldNames() {
            var fieldNames = new List<string>();
            foreach (CachedField cachedField in _cachedFields) {
                fieldNames.Add(cachedField.Field.Name);
            } return fieldNames;
        }

        /// <summary>
        /// Turns the specified data record into a node.
        /// </summary>
        /// <param name="dataRecord">The data record.</param>
        /// <returns></returns>
        public string ToString(IDataRecord dataRecord) {
            // '\0' means no delimiter: fields are joined directly and string values are not
            // quoted.
            return ToString(dataRecord, '\0');
        }

        /// <summary>
        /// Turns the specified data record into a node.
        /// </summary>
        /// <param name="dataRecord">The data record.</param>
        /// <param name="delimiter">The delimiter.</param>
        /// <returns></returns>
        public string ToString(IDataRecord dataRecord, char delimiter) {
            var args = new object[_cachedFields.Count];
            // The builder is reused across calls, so it is cleared first. An instance builds only
            // one record at a time.
            _textRecord.Length = 0;
            string nodeString;
            bool firstField = true;
            object value;
            foreach (CachedField cachedField in _cachedFields) {
                // This runs once per instance. Ordinals and format strings come from the first
                // record seen, so later records must have the same columns and types.
                if (!_cachedFieldsConfigured) {
                    CacheFormatAndOrdinal(dataRecord);
                } value = cachedField.Field.Transformation == null ? dataRecord.GetValue(cachedField.Ordinal) : cachedField.Field.Transformation(dataRecord.GetValue(cachedField.Ordinal)); // args array is used for escaping brackets "{", "}" in strings being passed to the format method.
                // see method EscapeTextRecord
                nodeString = string.Format(cachedField.FormatString, value); // apply length and alignment
                // apply length and alignment
                if (cachedField.Field.Length > 0) {
                    // The format string already pads to Length, so Substring only trims longer
                    // values. Left and the default keep the leading characters. Right keeps the
                    // trailing ones: "abcdefg" with Length 5 becomes "cdefg".
                    switch (cachedField.Field.Alignment) {
                        case FieldAlignment.Left:
                            nodeString = nodeString.Substring(0, cachedField.Field.Length);
                            break;
                        case FieldAlignment.Right:
                            int offset = nodeString.Length - cachedField.Field.Length;
                            if (offset < 0) {
                                offset = 0;
                            } nodeString = nodeString.Substring(offset, cachedField.Field.Length);
                            break;
                        default:
                            nodeString = nodeString.Substring(0, cachedField.Field.Length);
                            break;
                    }
                } // apply delimiter
                if (delimiter != '\0') {
                    if (!firstField) {
                        _textRecord.Append(delimiter);
                    } else {
                        firstField = false;
                    } if (dataRecord.GetFieldType(cachedField.Ordinal) == typeof(string)) {
                        // String columns are wrapped in double quotes and each inner quote becomes
                        // \", so ab"c is written as "ab\"c".
                        nodeString = "\"" + nodeString.Replace("\"", "\\\"") + "\"";
                    }
                } _textRecord.Append(nodeString);
            } string escapedTextRecordString = EscapeTextRecord(_textRecord.ToString());
            // The braces were doubled just before, so this call only turns them back into single
            // braces. No placeholder is left for args to fill.
            return string.Format(GlobalizationManager.CurrentCulture, escapedTextRecordString, args);
        }

        private static string EscapeTextRecord(string textRecordString) {
            // Escape the curly brackets in the string as it will be passed through a string.Format method. http://msdn.microsoft.com/en-us/library/vstudio/fht0f5be.aspx
            textRecordString = textRecordString.Replace("{", "{{");
            textRecordString = textRecordString.Replace("}", "}}");
            return textRecordString;
        }

        private void CacheFormatAndOrdinal(IDataRecord dataRecord) {
            foreach (CachedField cachedField in _cachedFields) {
                // GetOrdinal throws if a field name is not a column of the record.
                cachedField.Ordinal = dataRecord.GetOrdinal(cachedField.Field.Name);
                string fieldTemplate = cachedField.Field.FormatTemplate;
                if (string.IsNullOrEmpty(fieldTemplate) && cachedField.Field.Length > 0) {
                    fieldTemplate = GetDefaultFormatTemplateForField(cachedField, dataRecord);
                } if (string.IsNullOrEmpty(fieldTemplate)) {
                    // No format template specified
                    if (cachedField.Field.Length > 0) {
                        // Without a template, Length becomes the alignment width. For example,
                        // Length 8 with Left gives "{0,-8}" (padded on the right), and Right or
                        // None give "{0,8}" (padded on the left).
                        cachedField.FormatString = "{0," + (cachedField.Field.Alignment == FieldAlignment.Left ? "-" : "") + cachedField.Field.Length + "}";
                    } else {
                        cachedField.FormatString = "{0}";
                    }
                } else {
                    // Format template specified by the user prescribes length too
                    if (cachedField.Field.Length > 0) {
                        // For example, Length 6, Right and template "0000" give "{0,6:0000}".
                        cachedField.FormatString = "{0," + (cachedField.Field.Alignment == FieldAlignment.Left ? "-" : "") + cachedField.Field.Length + ":" + fieldTemplate + "}";
                    } else {
                        cachedField.FormatString = "{0:" + fieldTemplate + "}";
                    }
                }
            } _cachedFieldsConfigured = true;
        }

        /// <summary>
        /// Only string and decimal values get a default template: Length spaces or Length zeros, so
        /// a decimal 42 with Length 5 becomes "00042". Other types, including DBNull, get an empty
        /// template and fall back to plain width padding.
        /// </summary>
        private static string GetDefaultFormatTemplateForField(CachedField textField, IDataRecord record) {
            var sb = new StringBuilder();
            if (record[textField.Ordinal].GetType() == typeof(string)) {
                for (var i = 0; i < textField.Field.Length; i++) {
                    sb.Append(" ");
                }
            } else if (record[textField.Ordinal].GetType() == typeof(decimal)) {
                for (var i = 0; i < textField.Field.Length; i++) {
                    sb.Append("0");
                }
            }
            return sb.ToString();
        }

        private readonly StringBuilder _textRecord;
        private readonly List<CachedField> _cachedFields;
        private bool _cachedFieldsConfigured;

        /// <summary>
        /// Initializes a new instance of the record class.
        /// </summary>
        public TextRecord() {
            _textRecord = new StringBuilder();
            _cachedFields = new List<CachedField>();
        }
    }
}
