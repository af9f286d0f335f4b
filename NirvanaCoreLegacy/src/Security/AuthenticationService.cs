/*
 * Exposes the current user's authentication state and actions as an IAuthenticationService by
 * delegating to the core AuthenticationManager. Every member wraps its call in a using block
 * around Tracing.NewTraceInputs and passes the call's arguments where it has any. The trace scope
 * is disposed once the call returns or throws.
 */
using System.Security.Principal;
using Nirvana.Core.Services;
using System.Net;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;
using AuthenticationManager = Nirvana.Core.Security.AuthenticationManager;

namespace Nirvana.Core.Legacy.Security
{
    public class AuthenticationService : IAuthenticationService
    {
        #region IAuthenticationProvider Members

        public IPrincipal CurrentUser
        {
            get { using (Tracing.NewTraceInputs()) { return AuthenticationManager.CurrentUser; } }
        }

        public bool IsAuthenticated
        {
            get { using (Tracing.NewTraceInputs()) { return AuthenticationManager.IsAuthenticated; } }
        }

        public bool IsNewSession
        {
            get { using (Tracing.NewTraceInputs()) { return AuthenticationManager.IsNewSession; } }
        }

        public void Logout()
        {
            using (Tracing.NewTraceInputs()) { AuthenticationManager.Logout(); }
        }

        public void PreAuthenticate()
        {
            using (Tracing.NewTraceInputs()) { AuthenticationManager.PreAuthenticate(); }
        }

        #endregion

        #region IAuthenticationService Members

        public void Authenticate()
        {
            using (Tracing.NewTraceInputs()) { AuthenticationManager.Authenticate(); }
        }

        /// <summary>
        /// Explicit implementation for IAuthenticationProvider, whose CurrentUser is typed as
        /// Principal. Callers holding that interface get this one, and callers holding the class
        /// get the IPrincipal property above. Both read AuthenticationManager.CurrentUser.
        /// </summary>
        Principal IAuthenticationProvider.CurrentUser
        {
            get { using (Tracing.NewTraceInputs()) { return AuthenticationManager.CurrentUser; } }
        }


        #endregion
        #region IAuthenticationProvider Members


        public string UserSessionKey
        {
            get { using (Tracing.NewTraceInputs()) { return AuthenticationManager.UserSessionKey; } }
        }

        #endregion

        #region IAuthenticationProvider Members


        /// <summary>
        /// Unlike the parameterless members above, this passes its domain argument to
        /// Tracing.NewTraceInputs as well as to the manager.
        /// </summary>
        public ICredentials WebProxyCredentials(string domain)
        {
            using (Tracing.NewTraceInputs(domain)) { return AuthenticationManager.WebProxyCredentials(domain); }
        }

        #endregion
    }
}
