using System;
using System.Diagnostics;
using System.EnterpriseServices;
using System.Globalization;
using System.Resources;
using Nirvana.Core.Common;
using Nirvana.Core.Common.Enums;
using Nirvana.Core.Resources;
using Nirvana.Core.Transactions;

namespace Nirvana.Core.Batch
{
    /// <summary>
    ///     Represents a single running batch process.
    /// </summary>
    public abstract class WorkerJobBase : IDisposable
    {
        private readonly TransactionIsolationLevel _transactionIsolationLevel;

        private readonly TransactionOption _transactionOption;

        private readonly int _transactionTimeout;

        /// <summary>
        ///     Creates a new instance with default settings
        /// </summary>
        protected WorkerJobBase()
            : this(TransactionOption.Required, TransactionIsolationLevel.ReadCommitted,
                   DtcTransactionManager.UseDefaultTimeout)
        {
        }

        /// <summary>
        ///     Creates a new instance with default <see cref="TransactionOption" /> and
        ///     <see cref="TransactionIsolationLevel" />
        /// </summary>
        protected WorkerJobBase(int transactionTimeout)
            : this(TransactionOption.Required, TransactionIsolationLevel.ReadCommitted, transactionTimeout)
        {
        }

        /// <summary>
        ///     Creates a new instance with default <see cref="TransactionIsolationLevel" />
        /// </summary>
        protected WorkerJobBase(TransactionOption transactionOption)
            : this(transactionOption, TransactionIsolationLevel.ReadCommitted, DtcTransactionManager.UseDefaultTimeout)
        {
        }

        /// <summary>
        /// Creates a new instance with the given transaction option and timeout, using
        /// ReadCommitted isolation.
        /// </summary>
        protected WorkerJobBase(TransactionOption transactionOption, int transactionTimeout)
            : this(transactionOption, TransactionIsolationLevel.ReadCommitted, transactionTimeout)
        {
        }

        /// <summary>
        /// Creates a new instance with the given option and isolation level, using the default
        /// transaction timeout.
        /// </summary>
        protected WorkerJobBase(TransactionOption transactionOption,
                                TransactionIsolationLevel transactionIsolationLevel)
            : this(
                transactionOption, transactionIsolationLevel, DtcTransactionManager.UseDefaultTimeout)
        {
        }

        private readonly Guid _uniqueId = Guid.NewGuid();

        /// <summary>
        ///     Creates a new instance
        /// </summary>
        protected WorkerJobBase(
            TransactionOption transactionOption, TransactionIsolationLevel transactionIsolationLevel,
            int transactionTimeOut)
        {
            // These settings are fixed for the life of the job and applied each time Run enters a
            // transaction context, once per loop pass.
            _transactionOption = transactionOption;
            _transactionIsolationLevel = transactionIsolationLevel;
            _transactionTimeout = transactionTimeOut;
        }

        /// <summary>
        ///     Gets the job's unique id.
        /// </summary>
        public Guid UniqueId
        {
            get { return (_uniqueId); }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Determines whether this worker job is transaction aware.
        /// </summary>
        /// <returns>TRUE if this worker job is transaction aware, FALSE otherwise. </returns>
        public virtual bool IsTransactional()
        {
            using (Tracing.NewTraceInputs())
            {
                // Every option except Disabled counts, NotSupported included, so any other value
                // makes Run enter and leave a transaction context on each pass.
                return (!(_transactionOption == TransactionOption.Disabled));
            }
        }

        /// <summary>
        ///     Runs this job instance.
        /// </summary>
        public virtual void Run(MasterJobBase masterJob)
        {
            // Declared outside the loop because the while condition reads it after the finally
            // blocks have run.
            WorkSetBase workSet;

            using (Tracing.NewTraceInputs(masterJob))
            {
                // A null master job makes Run return at once, logging nothing and processing no
                // work set.
                if (masterJob != null)
                {
                    LogInfo(RTResources.MessageStarting);

                    workSet = null;

                    // Each pass takes at most one work set in its own transaction context, so a
                    // work set commits or aborts alone. The loop stops after a pass whose fetch
                    // returns null, and that last pass still enters and leaves a context.
                    do
                    {
                        try
                        {
                            try
                            {
                                if (IsTransactional())
                                {
                                    LogInfo(RTResources.MessageEnteringTransactionContext);

                                    DtcTransactionManager.EnterContext(
                                        _transactionOption,
                                        _transactionIsolationLevel, _transactionTimeout);
                                    // The commit vote is cast up front; the outer catch changes it
                                    // to abort if anything in the pass throws.
                                    DtcTransactionManager.VoteCommit();
                                }

                                try
                                {
                                    // Attempt to get an unprocessed work set from master job
                                    workSet = OnGetWorkSet(masterJob);

                                    // Got one, process it
                                    if (workSet != null)
                                    {
                                        LogInfo(RTResources.MessageProcessingWorkset, workSet.UniqueId.ToString());

                                        OnProcessWorkSet(workSet);
                                    }
                                }
                                catch
                                {
                                    // The status is set here, before the finally runs, so the
                                    // master job gets the work set back already flagged Failed.
                                    if (workSet != null)
                                    {
                                        LogInfo(RTResources.MessageSetWorksetStatusFailed);
                                        workSet.Status = WorkSetStatus.Failed;
                                    }

                                    // Rethrown so the outer handler votes abort and the job stops.
                                    throw;
                                }
                                finally
                                {
                                    if (workSet != null)
                                    {
                                        // Runs on success and failure alike, still inside the
                                        // transaction context, so a work set handed out is always
                                        // given back to the master job.
                                        masterJob.ReturnWorkSet(this, workSet);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // After the abort vote the error is logged and rethrown, which
                                // ends the loop and Run; work sets not yet fetched stay with the
                                // master job.
                                if (IsTransactional())
                                {
                                    DtcTransactionManager.VoteAbort();
                                    LogInfo(RTResources.MessageVotingAbort);
                                }

                                LogInfo(RTResources.MessageTerminatingWorkerJobError);
                                Logging.LogSystemException(e);
                                throw;
                            }
                        }
                        finally
                        {
                            // Runs on every pass, even while an exception is leaving, so each
                            // entered context is left before the next pass or before Run exits.
                            if (IsTransactional())
                            {
                                LogInfo(RTResources.MessageLeavingTransactionContext);
                                DtcTransactionManager.LeaveContext();
                            }
                        }
                    } while (workSet != null);

                    // Reached only when a fetch returned null; an error leaves Run through the
                    // rethrow instead.
                    LogInfo(RTResources.MessageTerminatingWorkerJobNormal);
                }
            }
        }

        /// <summary>
        ///     Scans a batch input object for work set to process
        /// </summary>
        protected virtual WorkSetBase OnGetWorkSet(MasterJobBase masterJob)
        {
            // Overrides must return null once no work is left, since that is the only way Run's
            // loop ends without an error.
            return (masterJob.GetWorkSet(this));
        }

        /// <summary>
        ///     Framework calls this method from within a transaction scope with the retrieved workset
        /// </summary>
        /// <param name="workSet">The workset to process</param>
        protected virtual void OnProcessWorkSet(WorkSetBase workSet)
        {
            // The default does no work and only marks the set Processed; an override that throws
            // makes Run mark it Failed instead.
            workSet.Status = WorkSetStatus.Processed;
        }

        /// <summary>
        ///     Used to stop the process, the framework catches and handles
        ///     this exception though. Can also be used from within the business layer
        ///     to abort the top transaction. For that case however, please use the 
        ///     overload: <see cref="AbortJob(MessageContext)"/>
        /// </summary>
        protected void AbortJob()
        {
            // Never returns normally: the overload it calls always throws a FrameworkException
            // carrying this error code.
            MessageContext m = new MessageContext();
            m.AddErrorMessage("FWK_00105");
            AbortJob(m);
        }

        /// <summary>
        ///     Used to stop the process, the framework catches and handles
        ///     this exception though. Can also be used from within the business layer
        ///     to abort the top transaction
        /// </summary>
        /// <param name="mc">Message context associated</param>
        public virtual void AbortJob(MessageContext mc)
        {
            using (Tracing.NewTraceInputs(mc))
            {
                // The trace scope is disposed as the exception leaves the using block.
                throw (new FrameworkException(mc));
            }
        }

        /// <summary>
        ///     Traces debugging information related to the worker job.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="args">Optional message arguments</param>
        protected void TraceInfo(string msg, params Object[] args)
        {
            // The prefix carries this job's UniqueId so trace lines can be tied to the job that
            // wrote them. It is filled in first, and msg is appended after it.
            string msgBase =
                String.Format(CultureInfo.CurrentCulture, RTResources.WorkerJobPrefixInfo, UniqueId);
            Tracing.Trace(msgBase + msg, args);
        }

        /// <summary>
        ///     Log informational message.
        ///     This version of the method includes a message prefix identifying the worker job.
        /// </summary>
        protected virtual void LogInfo(string msg, params Object[] args)
        {
            LogInfo(msg, LoggingCategory.NirvanaFramework, args);
        }

        /// <summary>
        ///     Log informational message.
        ///     This version of the method includes a message prefix identifying the worker job.
        /// </summary>
        protected virtual void LogInfo(string msg, LoggingCategory category, params Object[] args)
        {
            string msgBase =
                String.Format(CultureInfo.CurrentCulture, RTResources.WorkerJobPrefixInfo, UniqueId);
            Logging.LogInfo(msgBase + msg, category, args);
        }

        /// <summary>
        ///     Log warning message.
        ///     This version of the method includes a message prefix identifying the worker job.
        /// </summary>
        protected virtual void LogWarning(string msg, params Object[] args)
        {
            LogWarning(msg, LoggingCategory.NirvanaFramework, args);
        }

        /// <summary>
        ///     Log warning message.
        ///     This version of the method includes a message prefix identifying the worker job.
        /// </summary>
        protected virtual void LogWarning(string msg, LoggingCategory category, params Object[] args)
        {
            string msgBase =
                String.Format(CultureInfo.CurrentCulture, RTResources.WorkerJobPrefixInfo, UniqueId);
            Logging.LogWarning(msgBase + msg, category, args);
        }

        /// <summary>
        ///     Log error message.
        ///     This version of the method includes a message prefix identifying the worker job.
        /// </summary>
        protected virtual void LogError(string msg, params Object[] args)
        {
            LogError(msg, LoggingCategory.NirvanaFramework, args);
        }

        /// <summary>
        ///     Log error message.
        ///     This version of the method includes a message prefix identifying the worker job.
        /// </summary>
        protected virtual void LogError(string msg, LoggingCategory category, params Object[] args)
        {
            string msgBase =
                String.Format(CultureInfo.CurrentCulture, RTResources.WorkerJobPrefixInfo, UniqueId);
            Logging.LogError(msgBase + msg, category, args);
        }

        /// <summary>
        ///     Log messages in message context.
        /// </summary>
        protected virtual void LogMessageContext(MessageContext mc, ResourceManager resourceManager)
        {
            LogMessageContext(mc, LoggingCategory.NirvanaFramework, resourceManager);
        }

        /// <summary>
        ///     Log messages in message context.
        /// </summary>
        protected virtual void LogMessageContext(MessageContext mc, LoggingCategory category,
                                                 ResourceManager resourceManager)
        {
            // Each message is logged at its own level; any level other than Information or
            // Warning, such as Critical or Verbose, goes to LogError.
            foreach (System.Data.DataRow row in mc.GetAllMessages())
            {
                MessageSet.MessageRow messageRow = (MessageSet.MessageRow)row;

                object[] parms = mc.GetMessageParameters(messageRow);

                // When there is no translation, the fallback text gets one placeholder per
                // parameter, so parms still have a place in the output.
                string message = MessageContext.TranslateCode(messageRow.Code, resourceManager, parms.Length);

                if (messageRow.TraceEventType == (int)TraceEventType.Information)
                {
                    LogInfo(message, category, parms);
                }
                else if (messageRow.TraceEventType == (int)TraceEventType.Warning)
                {
                    LogWarning(message, category, parms);
                }
                else
                {
                    LogError(message, category, parms);
                }
            }
        }

        /// <summary>
        ///     Dispose this job.
        /// </summary>
        protected virtual void Dispose(bool local)
        {
            using (Tracing.NewTraceInputs(local))
            {
            }
        }
    }
}
