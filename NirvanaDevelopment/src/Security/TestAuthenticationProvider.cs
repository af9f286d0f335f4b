using System;
using System.Net;
using System.Threading;
using Nirvana.Common.Security.Principal;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;
using Nirvana.Core.State;

namespace Nirvana.Development.Security
{
    /// <summary>
    /// Test provider that always authenticates as the user id from the configuration file and keeps
    /// the principal on Thread.CurrentPrincipal.
    /// </summary>
    public class TestAuthenticationProvider : IAuthenticationProvider
    {
        /// <summary>
        /// A single shared instance is returned to every caller that has no framework principal on
        /// the thread.
        /// </summary>
        private static readonly Principal _emptyPrincipal = new Principal(new Common.Security.Principal.Identity());

        #region IAuthenticationProvider Members

        /// <summary>
        /// Gets the current user logged into the system.
        /// </summary>
        /// <value>The current user.</value>
        public Principal CurrentUser
        {
            get
            {
                // Any principal that is not a framework Principal, including the platform default,
                // counts as no user.
                Principal principal = Thread.CurrentPrincipal as Principal;

                if (principal == null)
                {
                    return _emptyPrincipal;
                }
                return principal;
            }
        }

        /// <summary>
        /// Gets the user id configured for the test suites.
        /// </summary>
        /// <value>The user id from the configuration file.</value>
        protected virtual string UserTokenValue
        {
            get
            {
                string userid = ConfigurationSection.Default.Security.Authentication.UserId;
                if (string.IsNullOrEmpty(userid))
                {
                    // Also reached when the authentication element is absent, because the
                    // configuration system then supplies an empty element.
                    throw new FrameworkException("No userid specified in config file");
                }
                return userid;
            }
        }

        /// <summary>
        /// Gets the name of the user session key.
        /// </summary>
        /// <value>The user session key.</value>
        public string UserSessionKey
        {
            get { return "Nirvana.Core.DefaultUserSessionKey"; }
        }

        /// <summary>
        /// Gets a value indicating whether the user has been authenticated for this request.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                Principal principal = Thread.CurrentPrincipal as Principal;

                if (principal == null)
                {
                    return false;
                }
                return principal.Identity.IsAuthenticated;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user logged on from a recent session. Used with the "Remember me" option.
        /// </summary>
        public bool IsNewSession
        {
            // Always false, so this provider never reports a resumed session.
            get { return false; }
        }

        /// <summary>
        /// Logs out by clearing the session.
        /// </summary>
        public void Logout()
        {
            using (Tracing.NewTraceInputs())
            {
                StateManager.ClearSession();
            }
        }

        /// <summary>
        /// Performs only the PreAuth step of the authentication process, allowing the application logic to determine if an 
        /// authentication check is required or not. This method must be called before Authenticate is called in order to 
        /// properly set the context in which the application will run under.
        /// </summary>
        public void PreAuthenticate()
        {
            #region Preconditions

            using (Tracing.NewTraceInputs())
            #endregion
            {
                // Always replaces the current principal, even one that is already authenticated.
                Thread.CurrentPrincipal = new Principal(IdentityManager.GetIdentity(UserTokenValue));
            }
        }

        /// <summary>
        /// Authenticates the session based on current information, if a session already exists, this method will simply
        /// return that session.
        /// </summary>
        public void Authenticate()
        {
            #region Preconditions

            using (Tracing.NewTraceInputs())
            #endregion
            {
                // Unlike PreAuthenticate, an already authenticated principal is kept, so calling
                // this again does not reload the identity.
                if (!IsAuthenticated)
                {
                    Thread.CurrentPrincipal = new Principal(IdentityManager.GetIdentity(UserTokenValue));
                }
            }
        }

        /// <summary>
        /// Gets the credentials to access the specified web proxy.
        /// </summary>
        /// <returns>A ICredentials interface to the webproxy.</returns>
        public ICredentials WebProxyCredentials(string domain)
        {
            // Always throws, so callers must not ask this provider for proxy credentials.
            throw new NotSupportedException();
        }

        #endregion
    }
}
