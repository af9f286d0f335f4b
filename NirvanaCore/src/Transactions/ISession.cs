using System;

namespace Nirvana.Core.Transactions
{
    /// <summary>
    /// Session represents a stateful interaction between the application and the data source.
    /// </summary>
    public interface ISession : IDisposable
    {
        /// <summary>
        /// Object that underunderlying provider uses as Session.
        /// </summary>
        object ProviderSession { get; }

        /// <summary>
        /// Creates a new <see cref="ITransaction" /> instance.
        /// </summary>
        /// <returns>The new created <see cref="ITransaction" /> instance.</returns>
        ITransaction CreateTransaction();
    }
}
