using Microsoft.VisualStudio.TestTools.UnitTesting;
using Nirvana.Core.Security;
using Nirvana.Core.Transactions;

namespace Nirvana.Development
{
    /// <summary>
    /// Base class for test classes that will take place in the middle of a transaction that will always be rolled back.
    /// </summary>
    [TestClass]
    public class TransactionalTest
    {
        /// <summary>
        /// Created in TestInitialize and disposed in TestCleanup, so it is null outside a test.
        /// </summary>
        private ISession _session;
        private readonly bool _rollback = true;
        /// <summary>
        /// Constructor defaults to rollback the transaction at the end of the test
        /// </summary>
        public TransactionalTest()
        {
            _rollback = true;
        }

        /// <summary>
        /// Constructor where the transaction rollback can be set to false.
        /// </summary>
        /// <param name="rollback">if true, then transaction will be rolled back after each test.</param>
        public TransactionalTest(bool rollback)
        {
            _rollback = rollback;
        }

        /// <summary>
        /// Test initialization.
        /// </summary>
        [TestInitialize]
        public void TestInitialize()
        {
            AuthenticationManager.Authenticate();
            _session = SessionManager.CreateSession();
            ITransaction transaction = _session.CreateTransaction();
            // ImplicitCommit is the only switch between committing and rolling back. The default
            // constructor leaves it false.
            transaction.ImplicitCommit = !_rollback;
            // Runs after the transaction exists, so derived setup work takes part in it.
            CustomTestInitialize();
        }

        /// <summary>
        /// Should be overridden by derrived classes in order for the the derrived class to do some additional test preperations.
        /// </summary>
        protected virtual void CustomTestInitialize()
        {
        }

        /// <summary>
        /// Test cleanup call. 
        /// </summary>
        [TestCleanup]
        public void TestCleanup()
        {
            CustomTestCleanup();
            // Derived cleanup runs first, while the session and its transaction are still open.
            _session.Dispose();
        }

        /// <summary>
        /// Should be overridden by derrived classes in order for the the derrived class to do some additional test cleanup.
        /// </summary>
        protected virtual void CustomTestCleanup()
        {
        }

        /// <summary>
        /// Gets the session thats active for the test.
        /// </summary>
        /// <value>The session.</value>
        protected virtual ISession Session
        {
            get { return _session; }
        }
    }
}
