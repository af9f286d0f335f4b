namespace Nirvana.Core.Business
{
    using CommonServiceLocator;
    using Nirvana.Core.Transactions;

    /// <summary>
    /// Base of business operations: holds the session they run in and a service locator. The
    /// one-argument constructor uses NirvanaContainer.Default.
    /// </summary>
    public abstract class Operation
    {
        private readonly ISession _session;

        /// <summary>
        /// Initializes a new instance of the <see cref="Operation"/> class.
        /// </summary>
        /// <param name="session">The session instance.</param>
        protected Operation(ISession session) : this(session, NirvanaContainer.Default)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Operation"/> class.
        /// </summary>
        /// <param name="session">The session instance.</param>
        /// <param name="serviceLocator">The service locator.</param>
        protected Operation(ISession session, IServiceLocator serviceLocator)
        {
            // Both values are stored as given, with no null check.
            this.ServiceLocator = serviceLocator;
            _session = session;
        }

        /// <summary>
        /// Gets the Session.
        /// </summary>
        public ISession Session
        {
            get { return _session; }
        }

        /// <summary>
        /// Gets or sets the service locator.
        /// </summary>
        /// <value>The service locator.</value>
        protected IServiceLocator ServiceLocator { get; private set; }
    }
}
