using System;
using System.Transactions;

namespace Nirvana.Core.Transactions
{
    /// <summary>
    /// Used to commit or rollback underlying system.
    /// </summary>
    public interface ITransaction : IDisposable
    {
        /// <summary>
        /// Object that underunderlying provider uses as Transaction.
        /// </summary>
        object ProviderTransaction { get; }

        /// <summary>
        /// Willl be executed just before Disposal of transaction. 
        /// Note: This method can be overwritten by implementers.
        /// </summary>
        void Commit();

        /// <summary>
        /// Will be executed in Dispose if ImplicitCommit is false. 
        /// Note: This method can be overwritten by implementers.
        /// </summary>
        void Rollback();

        /// <summary>
        /// If true <see cref="Commit"/> implicitly and<br/>if false <see cref="Rollback"/> will be called in case of missing call to commit, 
        /// like in case of an unhanded exception.
        /// </summary>
        /// <value><c>true</c> if implicit commit; otherwise, <c>false</c>.</value>
        bool ImplicitCommit { get; set; }

        /// <summary>
        /// Will be executed on an rollback
        /// </summary>
        void AddUndoAction(Action action);
    }
}
