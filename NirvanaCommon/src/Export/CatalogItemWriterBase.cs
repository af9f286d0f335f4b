/*
 * Abstract base for catalog item writers. It holds the contained type and the field escape
 * strings, leaves Open, WriteRecord and Close to subclasses, and implements the Dispose pattern
 * with a finalizer.
 */
using System;
using Nirvana.Core.Export;
using Nirvana.Core;

namespace Nirvana.Common.Export
{
    public abstract class CatalogItemWriterBase<TCatalogItemType> : ICatalogItemWriter<TCatalogItemType>
    {
        #region ICatalogItemWriter<TCatalogItemType> Member

        public string FieldEscapeBegin { get; set; }
        public string FieldEscapeEnd { get; set; }

        public CatalogItemWriterBase(TCatalogItemType catalogItemType)
        {
            ContainedType = catalogItemType;
            // Both escapes start as empty strings, so they are never null unless a caller sets
            // them to null.
            FieldEscapeBegin = "";
            FieldEscapeEnd = "";
        }

        public abstract void WriteRecord(ICatalogItemReader catalogItemReader);

        public TCatalogItemType ContainedType
        {
            get;
            protected set;
        }
        #endregion

        #region destructors

        /// <summary>
        /// Runs only when Dispose() was not called, and passes false so that overrides skip other
        /// managed objects.
        /// </summary>
        ~CatalogItemWriterBase()
        {
            Dispose(false);
        }

        #endregion

        #region IDisposable Member

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IFlushReaderWriter Member

        public abstract void Open(ICatalogItemReader catalogItemReader);

        public abstract void Close(ICatalogItemReader catalogItemReader);

        #endregion


        #region IDisposable Member

        public virtual void Dispose(bool disposing)
        {
            //Not to be implemented here
        }

        #endregion

        /// <summary>
        /// Only subclasses can set this count; the base never changes it, so it stays 0 unless a
        /// subclass sets it.
        /// </summary>
        public long WriteErrors
        {
            get;
            protected set;
        }
    }
}
