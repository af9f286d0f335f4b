using Nirvana.Core.Transactions;
using Microsoft.Practices.ServiceLocation;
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
