/*
 * Adapts any IDataReader to the catalog item reader base by forwarding each reader member straight
 * to the wrapped instance. It adds no buffering or conversion, so values, positions and exceptions
 * are those of the wrapped reader. The wrapper owns the reader: disposing the wrapper disposes it.
 */
using System;
using System.Data;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// Catalog item reader handing every call on to a wrapped <see cref="IDataReader"/>.
    /// </summary>
    public class DataReaderWrapper : CatalogItemReaderBase
    {
        private readonly IDataReader _reader;

        public DataReaderWrapper(IDataReader reader)
        {
            // Rejecting null here lets every forwarding member use the field without further
            // checks.
            if (reader == null) throw new ArgumentNullException("reader");
            _reader = reader;
        }

        /// <summary>
        /// Gets the wrapped reader
        /// </summary>
        protected IDataReader Reader { get { return _reader; } }

        /// <summary>
        /// Closing goes to the wrapped reader, so IsClosed below reports that reader's own state.
        /// </summary>
        public override void Close() { _reader.Close(); }
        public override int Depth { get { return _reader.Depth; } }
        public override DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }
        public override bool IsClosed { get { return _reader.IsClosed; } }
        public override bool NextResult() { return _reader.NextResult(); }
        /// <summary>
        /// Advances the wrapped reader; every Get call then reads its current row.
        /// </summary>
        public override bool Read() { return _reader.Read(); }
        public override int RecordsAffected { get { return _reader.RecordsAffected; } }
        public override int FieldCount { get { return _reader.FieldCount; } }
        public override bool GetBoolean(int i) { return _reader.GetBoolean(i); }
        public override byte GetByte(int i) { return _reader.GetByte(i); }
        public override long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { return _reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length); }
        public override char GetChar(int i) { return _reader.GetChar(i); }
        public override long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { return _reader.GetChars(i, fieldoffset, buffer, bufferoffset, length); }
        public override IDataReader GetData(int i) { return _reader.GetData(i); }
        public override string GetDataTypeName(int i) { return _reader.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return _reader.GetDateTime(i); }
        public override decimal GetDecimal(int i) { return _reader.GetDecimal(i); }
        public override double GetDouble(int i) { return _reader.GetDouble(i); }
        public override Type GetFieldType(int i) { return _reader.GetFieldType(i); }
        public override float GetFloat(int i) { return _reader.GetFloat(i); }
        public override Guid GetGuid(int i) { return _reader.GetGuid(i); }
        public override short GetInt16(int i) { return _reader.GetInt16(i); }
        public override int GetInt32(int i) { return _reader.GetInt32(i); }
        public override long GetInt64(int i) { return _reader.GetInt64(i); }
        public override string GetName(int i) { return _reader.GetName(i); }
        public override int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
        public override string GetString(int i) { return _reader.GetString(i); }
        public override object GetValue(int i) { return _reader.GetValue(i); }
        /// <summary>
        /// Fills the caller's array from the wrapped reader and returns how many values it copied.
        /// </summary>
        public override int GetValues(object[] values) { return _reader.GetValues(values); }
        public override bool IsDBNull(int i) { return _reader.IsDBNull(i); }
        /// <summary>
        /// Name lookup, including its case rules and its error for an unknown name, is left to the
        /// wrapped reader.
        /// </summary>
        public override object this[string name] { get { return _reader[name]; } }
        public override object this[int i] { get { return _reader[i]; } }

        public override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the wrapped reader. The base class is disposed in
            // both cases, after the reader.
            if (disposing)
            {
                _reader.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
