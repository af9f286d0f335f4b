using System.EnterpriseServices;

using Nirvana.Core.Common;


namespace Nirvana.Core.Transactions
{
    /// <summary>
    /// Handles enroll/unenroll of web and serviced components in DTC transactions.
    /// 
    /// Since SQL Provides ways to handle transactions automatically to a degree sufficient for most cases, we use them
    /// </summary>                                                                                                                                                          
    public static class DtcTransactionManager
    {
        /// <summary>
        /// Sentinel only. EnterContext compares against it and, when it matches, leaves
        /// ServiceConfig.TransactionTimeout unset so the configured default applies. Any other
        /// value is assigned as seconds.
        /// </summary>
        public static readonly int UseDefaultTimeout = -1;
        /// <summary>
        /// Unlike UseDefaultTimeout, 0 is passed through to ServiceConfig as is.
        /// </summary>
        public static readonly int UseInfiniteTimeout = 0; // infinite, may be dangerous when working with a database since it can fill up it's translog and hence defaults to 60 seconds

        /// <summary>
        /// Enters transactional context using <see cref="System.EnterpriseServices.TransactionOption.Required"/>, <see cref="TransactionIsolationLevel.ReadCommitted"/>, and <see cref="UseDefaultTimeout"/>
        /// </summary>
        public static void EnterContext()
        {
            // Each shorter overload fills in the missing arguments and delegates to the
            // three-argument overload, whose trace scope nests inside this one.
            using (Tracing.NewTraceInputs())
            {
                EnterContext(System.EnterpriseServices.TransactionOption.Required,
                    System.EnterpriseServices.TransactionIsolationLevel.ReadCommitted,
                    DtcTransactionManager.UseDefaultTimeout);
            }
        }

        /// <summary>
        /// Enters transactional context using <see cref="System.EnterpriseServices.TransactionOption.Required"/> and <see cref="TransactionIsolationLevel.ReadCommitted"/>
        /// </summary>
        /// <param name="transactionTimeout">The tranasction time in seconds after which the transaction will be aborted</param>
        public static void EnterContext(int transactionTimeout)
        {
            using (Tracing.NewTraceInputs(transactionTimeout))
            {
                EnterContext(System.EnterpriseServices.TransactionOption.Required,
                    System.EnterpriseServices.TransactionIsolationLevel.ReadCommitted,
                    transactionTimeout);
            }
        }

        /// <summary>
        /// Enters transactional context using <see cref="UseDefaultTimeout"/>
        /// </summary>
        /// <param name="transactionOption">The behavior of the transactional context</param>
        /// <param name="transactionIsolationLevel">The isolation level of the transactional context</param>
        public static void EnterContext(TransactionOption transactionOption, TransactionIsolationLevel transactionIsolationLevel)
        {
            using (Tracing.NewTraceInputs(transactionOption,
                transactionIsolationLevel))
            {
                EnterContext(transactionOption,
                    transactionIsolationLevel,
                    DtcTransactionManager.UseDefaultTimeout);
            }
        }

        /// <summary>
        /// Enters transactional context
        /// </summary>
        /// <param name="transactionOption">The behavior of the transactional context</param>
        /// <param name="transactionIsolationLevel">The isolation leveol of the transactional context</param>
        /// <param name="transactionTimeout">The tranasction time in seconds after which the transaction will be aborted</param>
        public static void EnterContext(TransactionOption transactionOption, TransactionIsolationLevel transactionIsolationLevel, int transactionTimeout)
        {
            using (Tracing.NewTraceInputs(transactionOption,
                transactionIsolationLevel,
                transactionTimeout))
            {

                // Create the new service config for the transaction
                ServiceConfig config = new ServiceConfig();

                // Set the transaction type we require
                config.Transaction = transactionOption;

                // Set the isolation level we require
                config.IsolationLevel = transactionIsolationLevel;

                // The number of seconds between when the transaction is initiated and 
                //   when it shuts down automatically.  
                if (transactionTimeout != UseDefaultTimeout)
                    config.TransactionTimeout = transactionTimeout;

                // Enter the new context 
                ServiceDomain.Enter(config);


                // Voting commit right after entering means the transaction commits when the
                // context is left unless VoteAbort is called first. Without a transaction, as with
                // TransactionOption.NotSupported, the context is still entered but no vote is
                // cast.
                if (ContextUtil.IsInTransaction)
                {
                    // if we are in a transactional context, vote for a commit
                    VoteCommit();
                    Tracing.Trace("Entering transaction context {0} with transaction id {1}", ContextUtil.ContextId.ToString(), ContextUtil.TransactionId.ToString());
                }
                else
                {
                    Tracing.Trace("Entering transaction context {0} with no transaction", ContextUtil.ContextId.ToString());
                }
            }
        }


        /// <summary>
        /// Leaves or aborts context if content wasn't committed
        /// </summary>
        public static void LeaveContext()
        {
            // Call once for each EnterContext, on the same thread; ServiceDomain contexts nest,
            // and each Leave pops only the innermost.
            using (Tracing.NewTraceInputs())
            {
                // Just to let the client know.
                if (ContextUtil.IsInTransaction)
                {
                    Tracing.Trace("Leaving transaction context {0} with transaction id {1}", ContextUtil.ContextId.ToString(), ContextUtil.TransactionId.ToString());
                    // Status is read before Leave, so it shows the state before the transaction
                    // completes.
                    Tracing.Trace("Transaction status was {0}", ContextUtil.SystemTransaction.TransactionInformation.Status);
                }
                else
                {
                    Tracing.Trace("Leaving transaction context with no transaction");
                }

                // The outcome follows the last vote cast: Commit from EnterContext unless
                // VoteAbort ran since.
                ServiceDomain.Leave();
            }

        }



        /// <summary>
        /// Votes for an <see cref="TransactionVote.Abort"/> on current transactional context
        /// </summary>
        public static void VoteAbort()
        {
            using (Tracing.NewTraceInputs())
            {
                // Outside a transaction the vote is skipped and only traced.
                if (ContextUtil.IsInTransaction)
                {
                    Tracing.Trace("Voting for transaction ABORT on current context {0} with transaction id {1}", ContextUtil.ContextId, ContextUtil.TransactionId);
                    // The vote takes effect when LeaveContext runs.
                    ContextUtil.MyTransactionVote = TransactionVote.Abort;
                }
                else
                {
                    Tracing.Trace("skip voting for transaction COMMIT on current context {0}, since not in transaction", ContextUtil.ContextId);
                }
            }
        }

        /// <summary>
        /// Votes for an <see cref="TransactionVote.Commit"/> on current transactional context
        /// </summary>
        public static void VoteCommit()
        {
            using (Tracing.NewTraceInputs())
            {
                if (ContextUtil.IsInTransaction)
                {
                    Tracing.Trace("Voting for transaction COMMIT on current context {0} with transaction id {1}", ContextUtil.ContextId, ContextUtil.TransactionId);
                    // Replaces the vote stored by any earlier call on this context, including a
                    // VoteAbort.
                    ContextUtil.MyTransactionVote = TransactionVote.Commit;
                }
                else
                {
                    Tracing.Trace("skip voting for transaction COMMIT on current context {0}, since not in transaction", ContextUtil.ContextId);
                }
            }
        }

    }
}
