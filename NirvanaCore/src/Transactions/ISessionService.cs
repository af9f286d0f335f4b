namespace Nirvana.Core.Transactions
{
    /// <summary>
    /// The session service is used to create sessions (create<br/>transactions)<br/>agains underlying systems. `
    /// </summary>
    public interface ISessionService
    {
        /// <summary>
        /// Creates a <see cref="ISession"/> instance using default transaction attributes.
        /// </summary>
        ISession CreateSession();


    }
}
