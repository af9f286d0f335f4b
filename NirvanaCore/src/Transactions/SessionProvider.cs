namespace Nirvana.Core.Transactions
{
    using System;
    using System.Transactions;

    using Nirvana.Core.Common;
    using Nirvana.Core.Properties;
    using Nirvana.Core.State;

    /// <summary>
    /// Represents a generalized reference to an access-point to a resource manager.
    /// </summary>
    public class DefaultEnlistmentNotification : IEnlistmentNotification
    {
        /// <summary>
        /// The action runs at most once per instance. Whichever notification reaches it first runs
        /// it and clears the field.
        /// </summary>
        private Action _action;

        public DefaultEnlistmentNotification(Action action)
        {
            _action = action;
        }

        /// <summary>
        /// Notifies an enlisted object that a transaction is being prepared for commitment.
        /// </summary>
        /// <param name="preparingEnlistment">A <see cref="T:System.Transactions.PreparingEnlistment"/> used to send a response to the transaction manager.</param>
        public void Prepare(PreparingEnlistment preparingEnlistment)
        {
            _action.Invoke();
            _action = null;
            // Done at the prepare stage tells the transaction manager this participant needs no
            // further notification for the outcome.
            preparingEnlistment.Done();
        }

        /// <summary>
        /// Notifies an enlisted object that a transaction is being committed.
        /// </summary>
        /// <param name="enlistment">A <see cref="T:System.Transactions.Enlistment"/> used to send a response to the transaction manager.</param>
        public void Commit(Enlistment enlistment)
        {
            if (_action != null)
            {
                _action.Invoke();
                _action = null;
            }

            enlistment.Done();
        }

        /// <summary>
        /// Notifies an enlisted object that a transaction is being rolled back (aborted).
        /// </summary>
        /// <param name="enlistment">A <see cref="T:System.Transactions.Enlistment"/> used to send a response to the transaction manager.</param>
        public void Rollback(Enlistment enlistment)
        {
            // A rollback also runs a pending action; an abort does not skip or undo it.
            if (_action != null)
            {
                _action.Invoke();
                _action = null;
            }

            enlistment.Done();
        }

        /// <summary>
        /// Notifies an enlisted object that the status of a transaction is in doubt.
        /// </summary>
        /// <param name="enlistment">A <see cref="T:System.Transactions.Enlistment"/> used to send a response to the transaction manager.</param>
        public void InDoubt(Enlistment enlistment)
        {
            // The in-doubt outcome likewise runs a pending action once.
            if (_action != null)
            {
                _action.Invoke();
                _action = null;
            }

            enlistment.Done();
        }

    }

    /// <summary>
    /// Unlike the other managers, the session provider is cached in application state, so one
    /// instance serves every request until it is replaced.
    /// </summary>
    public static class SessionManager
    {
        private const string _currentProviderKey = "Nirvana.Core.Data.SessionProvider";

        internal static ISessionProvider Current
        {
            get
            {
                var provider = StateManager.Application[_currentProviderKey] as ISessionProvider;
                if (provider == null)
                {
                    provider = CreateOrResolve<ISessionProvider>(Settings.Default.SessionProvider);
                    StateManager.Application[_currentProviderKey] = provider;
                }

                return provider;
            }
            set
            {
                // Assigning a provider here replaces it application-wide, not just for the current
                // request.
                StateManager.Application[_currentProviderKey] = value;
            }
        }

        private static T CreateOrResolve<T>(string fullyQualifiedTypeName)
        {
            if (!String.IsNullOrEmpty(fullyQualifiedTypeName))
            {
                var type = Type.GetType(fullyQualifiedTypeName, true, false);
                return (T)Activator.CreateInstance(type);
            }

            return NirvanaContainer.Default.GetInstance<T>();
        }

        /// <summary>
        /// Creates an instance of ISession.
        /// </summary>
        /// <returns>The new session.</returns>
        public static ISession CreateSession()
        {
            // Each call asks the shared provider for a new session.
            return Current.CreateSession();
        }
    }
}
