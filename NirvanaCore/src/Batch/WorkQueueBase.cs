using System;
using System.Collections.Generic;

namespace Nirvana.Core.Batch
{
    /// <summary>
    ///     Represents a queue of <see cref="WorkSetBase" />.
    ///     <see cref="WorkerJobBase" /> objects retrieve work sets from this queue for processing.
    /// </summary>
    public class WorkQueueBase : Queue<WorkSetBase>
    {
    }

    /// <summary>
    ///     Represents a workset.
    /// </summary>
    /// <seealso cref="WorkerJobBase">
    /// </seealso>
    [Serializable]
    public class WorkSetBase : IDisposable
    {
        private WorkSetStatus _status;

        /// <summary>
        ///     Unique id of this workset.
        /// </summary>
        public Guid UniqueId
        {
            get { return (_uniqueId); }
        }

        /// <summary>
        ///     Workset status
        /// </summary>
        public WorkSetStatus Status
        {
            get { return (_status); }
            set { _status = value; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Dispose
        /// </summary>
        /// <param name="local">True</param>
        protected virtual void Dispose(Boolean local)
        {
            // Only opens a trace scope for the call; a work set holds nothing that this method
            // releases.
            using (Common.Tracing.NewTraceInputs(local))
            {
            }
        }

        /// <summary>
        /// Set once when the instance is created and never changed; Run logs it to identify the
        /// work set being processed.
        /// </summary>
        private readonly Guid _uniqueId = Guid.NewGuid();
    }
}
