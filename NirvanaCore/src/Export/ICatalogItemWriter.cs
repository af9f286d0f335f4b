/*
 * A disposable record writer for a catalog item. Open, WriteRecord and Close each receive the
 * ICatalogItemReader whose records are written, and FieldEscapeBegin and FieldEscapeEnd are
 * settable strings.
 */
using System;

namespace Nirvana.Core.Export
{
    public interface ICatalogItemWriter<TContainedType> : IDisposable
    {
        string FieldEscapeBegin { get; set; }

        string FieldEscapeEnd { get; set; }

        TContainedType ContainedType { get; }

        /// <summary>
        /// start writing a record
        /// </summary>
        void WriteRecord(ICatalogItemReader catalogItemReader);

        void Open(ICatalogItemReader catalogItemReader);

        void Close(ICatalogItemReader catalogItemReader);
    }
}
