/*
 * Abstract base for catalog item readers. Every reading member, from Read and the typed getters to
 * both indexers, is left abstract for concrete readers, while disposal follows the Dispose
 * pattern. Dispose() calls the virtual Dispose(true) and then suppresses finalization;
 * Dispose(bool) does nothing here, so subclasses that hold resources override it.
 */
using System;
using System.Data;
using Nirvana.Core.Export;
using Nirvana.Core;

namespace Nirvana.Common.Export
{
    public abstract class CatalogItemReaderBase : ICatalogItemReader
    {
        #region IDataReaderMembers

        #region IDataReader Member


        public abstract void Close();

        public abstract int Depth
        {
            get;
        }

        public abstract DataTable GetSchemaTable();

        public abstract bool IsClosed
        {
            get;
        }

        public abstract bool NextResult();

        /// <summary>
        /// Abstract, so each concrete reader defines how it moves to the next record and how it
        /// reports that none remain.
        /// </summary>
        public abstract bool Read();

        public abstract int RecordsAffected
        {
            get;
        }
        #endregion

        #region IDataRecord Member

        #region IDisposable Member

        public void Dispose()
        {
            Dispose(true);
            // Stops any finalizer a subclass declares from running again once resources were
            // released explicitly.
            GC.SuppressFinalize(this);
        }
        #endregion
        public abstract int FieldCount
        {
            get;
        }

        public abstract bool GetBoolean(int i);

        public abstract byte GetByte(int i);

        public abstract long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length);

        public abstract char GetChar(int i);

        public abstract long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length);

        public abstract IDataReader GetData(int i);

        public abstract string GetDataTypeName(int i);

        public abstract DateTime GetDateTime(int i);

        public abstract decimal GetDecimal(int i);

        public abstract double GetDouble(int i);

        public abstract Type GetFieldType(int i);

        public abstract float GetFloat(int i);

        public abstract Guid GetGuid(int i);

        public abstract short GetInt16(int i);

        public abstract int GetInt32(int i);

        public abstract long GetInt64(int i);

        public abstract string GetName(int i);

        public abstract int GetOrdinal(string name);

        public abstract string GetString(int i);

        public abstract object GetValue(int i);

        public abstract int GetValues(object[] values);

        public abstract bool IsDBNull(int i);

        public abstract object this[string name]
        {
            get;
        }

        public abstract object this[int i]
        {
            get;
        }
        #endregion

        #endregion

        #region IDisposable Member

        /// <summary>
        /// Public and virtual with an empty body; overrides should release managed resources only
        /// when disposing is true. This class declares no finalizer, so here only Dispose() calls
        /// it.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
        }

        #endregion

    }
}
