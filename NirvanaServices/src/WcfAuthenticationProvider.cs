/*
 * Sets the thread's principal from an identity that the IIdentityService returns for the current
 * WCF caller; the service is resolved from the service locator on each call. Authenticate reaches
 * PreAuthenticate only when Thread.CurrentPrincipal is not an authenticated Principal. CurrentUser
 * and IsAuthenticated read that same thread principal back, so the thread is the only state shared
 * between calls.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.Threading;
using CommonServiceLocator;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;
using Nirvana.Core.State;
using IIdentityService = Nirvana.Services.Security.IIdentityService;

namespace Nirvana.Services
{
    /// <summary>
    /// Authenticates the user through the identity service (<see cref="IIdentityService"/>) resolved
    /// from the service locator; the user is the caller of the current WCF operation unless a
    /// derived class names another one.
    /// </summary>
    public class WcfAuthenticationProvider : IAuthenticationProvider
    {
        private readonly IServiceLocator _serviceLocator;

        public WcfAuthenticationProvider(IServiceLocator serviceLocator)
        {
            // The locator is needed on every PreAuthenticate, so a missing one is rejected here
            // rather than on first use.
            if (serviceLocator == null) throw new ArgumentNullException("serviceLocator");
            _serviceLocator = serviceLocator;
        }

        /// <summary>
        /// The user id to authenticate: the WCF caller, or the user running the process outside an operation.
        /// </summary>
        protected virtual string UserToken
        {
            get
            {
                // Current is null when no WCF operation runs on this thread; the process's user
                // name is then used as the id.
                ServiceSecurityContext context = ServiceSecurityContext.Current;
                if (context == null) return Environment.UserName;
                // An anonymous caller yields an empty token, which is passed to the identity
                // service as it is.
                return context.IsAnonymous ? string.Empty : context.PrimaryIdentity.Name;
            }
        }

        public Principal CurrentUser
        {
            // When the thread principal is not a Principal, a new principal over an empty Identity
            // is built on every call and not kept.
            get { return Thread.CurrentPrincipal as Principal ?? new Principal(new Security.DataContract.Identity()); }
        }

        public bool IsAuthenticated
        {
            get
            {
                Principal principal = Thread.CurrentPrincipal as Principal;
                return principal != null && principal.Identity.IsAuthenticated;
            }
        }

        public bool IsNewSession
        {
            get { return false; }
        }

        public string UserSessionKey
        {
            get { return "Nirvana.Core.DefaultUserSessionKey"; }
        }

        public void Authenticate()
        {
            using (Tracing.NewTraceInputs())
            {
                // Skips the identity service call when the thread already holds an authenticated
                // Principal.
                if (!IsAuthenticated)
                {
                    PreAuthenticate();
                }
            }
        }

        public void PreAuthenticate()
        {
            using (Tracing.NewTraceInputs())
            {
                // A null identity is replaced by an empty Identity, so the thread principal is set
                // even when the service finds no identity.
                var identity = _serviceLocator.GetInstance<IIdentityService>().GetIdentity(UserToken);
                Thread.CurrentPrincipal = new Principal(identity ?? new Security.DataContract.Identity());
            }
        }

        public void Logout()
        {
            using (Tracing.NewTraceInputs())
            {
                // Only the session state is cleared; Thread.CurrentPrincipal is not changed here.
                StateManager.ClearSession();
            }
        }

        public ICredentials WebProxyCredentials(string domain)
        {
            // Proxy credentials are not available from this provider; every call throws.
            throw new NotSupportedException();
        }
    }
}
