namespace Nirvana.Common.Export {
    using System;
    using System.Runtime.Serialization;
    using Core.Common;

    /// <summary>
    /// Exception thrown in case something goes "wrong" during catalog export operations.
    /// </summary>
    [Serializable]
    public class CatalogExportException : Exception {
        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogExportException"/> class.
        /// </summary>
        public CatalogExportException() {
            // The trace scope records the constructor inputs and ends at once; the empty block
            // does nothing beyond that.
            using (Tracing.NewTraceInputs()) {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogExportException"/> class.
        /// </summary>
        /// <param name="message">The Message.</param>
        public CatalogExportException(string message)
            : base(message) {
            using (Tracing.NewTraceInputs(message)) {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogExportException"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">the StreamingContext.</param>
        protected CatalogExportException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            // A [Serializable] exception needs this constructor, or it cannot be deserialized. The
            // base constructor restores the message and inner exception from the serialized data.
            using (Tracing.NewTraceInputs(info, context)) {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogExportException"/> class.
        /// </summary>
        /// <param name="message">The Message</param>
        /// <param name="innerException">The inner exception.</param>
        public CatalogExportException(string message, Exception innerException)
            : base(message, innerException) {
            using (Tracing.NewTraceInputs(message, innerException)) {
            }
        }
    }
}
