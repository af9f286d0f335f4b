using System;
using System.Net;
using System.Security.Principal;


namespace Nirvana.Core.Security
{
    /// <summary>
    /// Used to authenticate users.
    /// </summary>
    public interface IAuthenticationProvider
    {

        /// <summary>
        /// Registers a Credential, currently by using OnePass 2.2.
        /// </summary>
        void Authenticate();

        /// <summary>
        /// The current user
        /// </summary>
        Nirvana.Core.Security.Principal.Principal CurrentUser { get; }

        /// <summary>
        /// True if logged in, false otherwise.
        /// </summary>
        bool IsAuthenticated { get; }

        /// <summary>
        /// IAuthenticationService hides CurrentUser with an IPrincipal-typed member, so callers
        /// holding this interface get the Nirvana Principal type.
        /// </summary>
        bool IsNewSession { get; }

        /// <summary>
        /// Logs out current user and session that was registered using the Authenticate method.
        /// </summary>
        void Logout();

        /// <summary>
        /// Takes no arguments and returns nothing, so any outcome must be read afterwards through
        /// IsAuthenticated or CurrentUser.
        /// </summary>
        void PreAuthenticate();

        /// <summary>
        /// Unique key identifying the current user.
        /// </summary>
        String UserSessionKey { get; }

        /// <summary>
        /// Gets NetworkCredentials for SOAP File upload
        /// </summary>
        ICredentials WebProxyCredentials(string domain);
    }
}
