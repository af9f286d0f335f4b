/*
 * Runs a session's transactions as System.Transactions scopes and runs registered undo actions
 * when a transaction rolls back. The provider only holds the scope option and timeout that every
 * transaction of its sessions uses. A session pushes each transaction it creates onto a stack and,
 * when disposed, disposes them newest first. Each transaction opens its TransactionScope when
 * constructed and captures the ambient transaction that scope set up. Undo actions run through a
 * volatile enlistment in that transaction, or directly from Rollback when the scope has no
 * transaction.
 */
namespace Nirvana.Core.Transactions
{
    using System;
    using System.Collections.Generic;
    using System.Transactions;

    using Nirvana.Core.Common;

    /// <summary>
    /// Session provider over System.Transactions: each transaction of a session is a <see cref="TransactionScope"/>,
    /// so that connections opened inside it enlist in the ambient transaction. Undo actions run when it rolls back.
    /// </summary>
    public class TransactionScopeSessionProvider : ISessionProvider
    {
        /// <summary>
        /// Required joins an ambient transaction when one exists and otherwise starts a new one.
        /// </summary>
        public TransactionScopeSessionProvider() : this(TransactionScopeOption.Required, TimeSpan.Zero)
        {
        }

        public TransactionScopeSessionProvider(TransactionScopeOption scopeOption, TimeSpan timeout)
        {
            ScopeOption = scopeOption;
            Timeout = timeout;
        }

        public TransactionScopeOption ScopeOption { get; private set; }

        /// <summary>Transaction timeout; <see cref="TimeSpan.Zero"/> takes the machine's default.</summary>
        public TimeSpan Timeout { get; private set; }

        public ISession CreateSession()
        {
            return new TransactionScopeSession(this);
        }
    }

    /// <summary>
    /// A session of <see cref="TransactionScopeSessionProvider"/>; disposing it rolls back the transactions it left open.
    /// </summary>
    internal sealed class TransactionScopeSession : ISession
    {
        private readonly TransactionScopeSessionProvider _provider;
        /// <summary>
        /// Scopes must be disposed in the reverse order of their creation, so a stack gives that
        /// order; committed or rolled back transactions stay on it and their Dispose returns at
        /// once.
        /// </summary>
        private readonly Stack<TransactionScopeTransaction> _open = new Stack<TransactionScopeTransaction>();

        internal TransactionScopeSession(TransactionScopeSessionProvider provider)
        {
            _provider = provider;
        }

        public object ProviderSession
        {
            get { return this; }
        }

        public ITransaction CreateTransaction()
        {
            using (Tracing.NewTraceInputs())
            {
                var transaction = new TransactionScopeTransaction(_provider.ScopeOption, _provider.Timeout);
                _open.Push(transaction);
                return transaction;
            }
        }

        public void Dispose()
        {
            // Each open transaction still commits or rolls back here as its ImplicitCommit says.
            while (_open.Count > 0)
            {
                _open.Pop().Dispose();
            }
        }
    }

    /// <summary>
    /// One transaction scope. <see cref="Commit"/> completes and closes the scope, <see cref="Rollback"/> closes it uncompleted;
    /// disposing an open one does either as <see cref="ImplicitCommit"/> says.
    /// </summary>
    internal sealed class TransactionScopeTransaction : ITransaction, IEnlistmentNotification
    {
        private readonly TransactionScope _scope;
        private readonly Transaction _transaction;
        private readonly List<Action> _undoActions = new List<Action>();
        private bool _ended;
        private bool _enlisted;

        internal TransactionScopeTransaction(TransactionScopeOption scopeOption, TimeSpan timeout)
        {
            // A zero timeout picks the constructor without one, so the default timeout applies.
            _scope = timeout == TimeSpan.Zero ? new TransactionScope(scopeOption) : new TransactionScope(scopeOption, timeout);
            // Read after the scope is created so it is the scope's own transaction; it is null
            // when the option suppresses the ambient transaction.
            _transaction = Transaction.Current;
        }

        public object ProviderTransaction
        {
            get { return _transaction; }
        }

        public bool ImplicitCommit { get; set; }

        public void Commit()
        {
            using (Tracing.NewTraceInputs())
            {
                CheckOpen();
                // Complete must come before End, because End disposes the scope and an uncompleted
                // scope aborts.
                _scope.Complete();
                End();
            }
        }

        public void Rollback()
        {
            using (Tracing.NewTraceInputs())
            {
                CheckOpen();
                End();
                // With a transaction, its abort calls the enlistment's Rollback, which runs the
                // undo actions; without one, nothing else would run them.
                if (_transaction == null)
                {
                    RunUndoActions();
                }
            }
        }

        public void AddUndoAction(Action action)
        {
            CheckOpen();
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // Enlists once, on the first undo action, so a transaction without undo actions never
            // enlists.
            if (_transaction != null && !_enlisted)
            {
                _transaction.EnlistVolatile(this, EnlistmentOptions.None);
                _enlisted = true;
            }

            _undoActions.Add(action);
        }

        public void Dispose()
        {
            if (_ended)
            {
                return;
            }

            if (ImplicitCommit)
            {
                Commit();
            }
            else
            {
                Rollback();
            }
        }

        private void CheckOpen()
        {
            if (_ended)
            {
                throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            }
        }

        private void End()
        {
            // Set before the scope is disposed, so if disposal throws, the transaction still
            // counts as ended and Dispose does not try again.
            _ended = true;
            _scope.Dispose();
        }

        private void RunUndoActions()
        {
            // Runs newest first; each action is caught and logged so one failure does not skip the
            // rest, and the list is cleared so none runs twice.
            for (int i = _undoActions.Count - 1; i >= 0; i--)
            {
                try
                {
                    _undoActions[i]();
                }
                catch (Exception ex)
                {
                    Logging.LogFrameworkException(ex);
                }
            }

            _undoActions.Clear();
        }

        void IEnlistmentNotification.Prepare(PreparingEnlistment preparingEnlistment)
        {
            // Nothing to prepare; the undo actions only matter if the outcome is a rollback.
            preparingEnlistment.Prepared();
        }

        void IEnlistmentNotification.Commit(Enlistment enlistment)
        {
            // On commit the undo actions are dropped without running.
            _undoActions.Clear();
            enlistment.Done();
        }

        void IEnlistmentNotification.Rollback(Enlistment enlistment)
        {
            RunUndoActions();
            enlistment.Done();
        }

        void IEnlistmentNotification.InDoubt(Enlistment enlistment)
        {
            // An unknown outcome acknowledges without running the undo actions.
            enlistment.Done();
        }
    }
}
