/*
 * Authenticates web requests against a user id carried in an HTTP header whose name comes from
 * settings, and keeps the resulting Principal in the session under UserSessionKey. Authenticate
 * looks the id up through IdentityManager and stores the principal in both the session and
 * Thread.CurrentPrincipal. On later requests, PreAuthenticate copies the session principal to the
 * thread only while its name still matches the header, and logs the user out otherwise.
 * IsAuthenticated reads the session alone, while CurrentUser falls back to the thread principal
 * and then to a shared empty principal.
 */
using System.Net;
using System.Threading;
using System.Web;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;
using Nirvana.Core.State;
using Nirvana.Web.Properties;
using Nirvana.Web.Resources;

namespace Nirvana.Web.Security
{
    /// <summary>
    /// Authenticates the user a front proxy (WebSeal) names in an HTTP header (setting UserTokenName, "iv-user"):
    /// the identity is read through the IdentityManager and the principal is kept in the session.
    /// </summary>
    public class WebAuthenticationProvider : IAuthenticationProvider
    {
        /// <summary>
        /// One empty principal shared by every request and thread; CurrentUser returns it as the
        /// last fallback and Logout sets it on the thread.
        /// </summary>
        private static readonly Principal EmptyPrincipal = new Principal(new Nirvana.Common.Security.Principal.Identity());

        /// <summary>The user id of the request, from its HTTP header.</summary>
        protected virtual string UserToken
        {
            get
            {
                var context = HttpContext.Current;
                // A call without an HttpContext is handled like a request without the header.
                var value = context == null ? null : context.Request.Headers[Settings.Default.UserTokenName];
                // An empty value throws as well, so every caller of UserToken can get a
                // FrameworkException naming the header.
                if (string.IsNullOrEmpty(value))
                    throw new FrameworkException(string.Format(RTResources.NoValueFoundInHttpHeader, Settings.Default.UserTokenName));
                return value;
            }
        }

        public string UserSessionKey
        {
            get { return "Nirvana.Web.AuthenticatedPrincipal"; }
        }

        private Principal SessionPrincipal
        {
            // Null when there is no session, or when the entry is missing or is not a Principal.
            get { return StateManager.Session == null ? null : StateManager.Session[UserSessionKey] as Principal; }
        }

        public Principal CurrentUser
        {
            get { return SessionPrincipal ?? Thread.CurrentPrincipal as Principal ?? EmptyPrincipal; }
        }

        public bool IsAuthenticated
        {
            get
            {
                var principal = SessionPrincipal;
                return principal != null && principal.Identity.IsAuthenticated;
            }
        }

        public bool IsNewSession
        {
            get
            {
                var context = HttpContext.Current;
                return context != null && context.Session != null && context.Session.IsNewSession;
            }
        }

        /// <summary>Checks the session's user against the request's token; a different user loses the session.</summary>
        public void PreAuthenticate()
        {
            // The token is read first, so a request without the header throws even when the
            // session holds no principal yet.
            var token = UserToken;
            var principal = SessionPrincipal;
            // With no session principal the method returns without touching the thread principal.
            if (principal == null)
            {
                Logging.LogFrameworkInfo(RTResources.UserNotPreauthenticated);
                return;
            }
            // The comparison ignores case, so a session user "USER1" matches a header value
            // "user1".
            if (!string.Equals(principal.Identity.Name, token, System.StringComparison.OrdinalIgnoreCase))
            {
                Logging.LogFrameworkWarning(RTResources.UserDifferentFromTokenValue, principal.Identity.Name, token);
                // Logout clears the session entry and resets the thread to the empty principal, so
                // IsAuthenticated is false afterwards.
                Logout();
                return;
            }
            Thread.CurrentPrincipal = principal;
            Logging.LogFrameworkInfo(RTResources.UserSuccessfullyPreauthenticated, token);
        }

        public void Authenticate()
        {
            var token = UserToken;
            // A new principal is built and replaces any principal already in the session, without
            // being compared with it.
            var principal = new Principal(IdentityManager.GetIdentity(token));
            StateManager.Session[UserSessionKey] = principal;
            Thread.CurrentPrincipal = principal;
            Logging.LogFrameworkInfo(RTResources.UserSuccessfullyAuthenticated, token);
        }

        public void Logout()
        {
            if (StateManager.Session != null) StateManager.Session[UserSessionKey] = null;
            Thread.CurrentPrincipal = EmptyPrincipal;
        }

        public ICredentials WebProxyCredentials(string domain)
        {
            // The process's default credentials are returned whatever domain is asked for.
            return CredentialCache.DefaultCredentials;
        }
    }
}
