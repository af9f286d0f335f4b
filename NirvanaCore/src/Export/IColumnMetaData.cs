/*
 * Describes one column by its name, DbType, nullability, length, precision, scale and whether it
 * belongs to the primary key.
 */
using System;
using System.Data;

namespace Nirvana.Core.Export

{
    public interface IColumnMetaData
    {
        string ColumnName { get; }

        DbType ColumnType { get; }

        /// <summary>
        /// Can the column be nullable
        /// </summary>
        bool Nullable { get; }

        int Length { get; }

        int Precision { get; }

        int Scale { get; }

        bool PrimaryKey { get; }
    }
}
