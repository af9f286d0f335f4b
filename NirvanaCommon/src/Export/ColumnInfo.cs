/*
 * Describes one export column: a name fixed at construction, except that code in the same assembly
 * can set it, plus a settable type, nullability, length, precision, scale and primary-key flag.
 */
using System;
using System.Data;
using Nirvana.Core.Export;

namespace Nirvana.Common.Export
{
    public class ColumnInfo : IColumnMetaData
    {
        public ColumnInfo(string columnName)
        {
            ColumnName = columnName; 
        }

        #region IColumnMetaData Member

        public string ColumnName { get; internal set; }

        public DbType ColumnType { get; set; }

        public bool Nullable { get; set; }

        public int Length { get; set; }

        public int Precision { get; set; }

        public int Scale { get; set; }

        public bool PrimaryKey { get; set; }

        #endregion
    }
}
