/*
 * Creates sessions for ISessionService by calling the core SessionManager, which is imported under
 * the alias CoreTransactionManager.
 */
using Nirvana.Core.Transactions;
using CommonServiceLocator;
using CoreTransactionManager = Nirvana.Core.Transactions.SessionManager;


namespace Nirvana.Core.Legacy.Transactions
{
    public class SessionService : ISessionService
    {
        #region ISessionService Members

        public ISession CreateSession()
        {
            return CoreTransactionManager.CreateSession();
        }

        #endregion
    }
}
