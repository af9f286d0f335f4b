namespace Nirvana.Core.Transactions
{
    /// <summary>
    /// Session provider is used to create sessions (create<br/>transactions)<br/>agains underlying systems.
    /// </summary>
    public interface ISessionProvider
    {
        /// <summary>
        /// Creates a <see cref="ISession"/> instance using default transaction attributes.
        /// </summary>
        ISession CreateSession();
    }
}
