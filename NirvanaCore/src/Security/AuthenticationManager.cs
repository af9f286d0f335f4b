namespace Nirvana.Core.Security
{
    using System;
    using System.Net;

    using Nirvana.Core.Common;
    using Nirvana.Core.Properties;
    using Nirvana.Core.Resources;
    using Nirvana.Core.Security.Principal;
    using Nirvana.Core.State;

    /// <summary>
    /// Provides static helper methods for working with users and authenication.
    /// </summary>
    public static class AuthenticationManager
    {
        /// <summary>
        /// Request-state key for the cached provider. The CurrentProvider setter writes the same
        /// slot, so a provider assigned there replaces the configured one for the rest of the
        /// request.
        /// </summary>
        private const string _currentProviderKey = "Nirvana.Core.SecurityProvider";

        internal static IAuthenticationProvider LoadedProvider
        {
            // Reads the cache only. Unlike CurrentProvider it never creates a provider, and it
            // returns null when none has been resolved yet in this request.
            get { return StateManager.Request[_currentProviderKey] as IAuthenticationProvider; }
        }

        internal static IAuthenticationProvider CurrentProvider
        {
            get
            {
                var provider = LoadedProvider;
                if (provider == null)
                {
                    // An empty AuthenticationProvider setting falls back to the container. A
                    // non-empty one must name a loadable type, or Type.GetType throws.
                    provider = CreateOrResolve<IAuthenticationProvider>(Settings.Default.AuthenticationProvider);
                    StateManager.Request[_currentProviderKey] = provider;
                }

                return provider;
            }
            set
            {
                StateManager.Request[_currentProviderKey] = value;
            }
        }

        /// <summary>
        /// Follows the same rules as the other managers: an exact-case type name with a public
        /// parameterless constructor, or the container when the name is empty.
        /// </summary>
        private static T CreateOrResolve<T>(string fullyQualifiedTypeName)
        {
            if (!String.IsNullOrEmpty(fullyQualifiedTypeName))
            {
                var type = Type.GetType(fullyQualifiedTypeName, true, false);
                return (T)Activator.CreateInstance(type);
            }

            return NirvanaContainer.Default.GetInstance<T>();
        }

        /// <summary>
        /// Returns the Principal for the current user, or <see langword="null"/>
        /// if there is no current user.
        /// </summary>
        /// <value>The current user.</value>
        public static Principal.Principal CurrentUser
        {
            // Each call goes through CurrentProvider, so the first access in a request resolves
            // and caches the provider.
            get { return CurrentProvider.CurrentUser; }
        }

        /// <summary>
        /// Gets the Nirvana value of the Tracer that should be transparent to all users.
        /// </summary>
        /// <value>The config user token value.</value>
        public static string ConfigUserTokenValue
        {
            get { return Settings.Default.UserTokenValue; }
        }

        /// <summary>
        /// Gets the User Session key that is generated for each login into the application
        /// </summary>
        public static string UserSessionKey
        {
            get { return CurrentProvider.UserSessionKey; }
        }

        /// <summary>
        /// Check whether the user has been be authenticated by the authentication
        /// provider.
        /// </summary>
        /// <remarks>This check is usefull when the authenticated has been happen
        /// outside of the framework. Example: IIS/ASP.NET authentication.</remarks>
        public static bool IsAuthenticated
        {
            get { return CurrentProvider.IsAuthenticated; }
        }

        /// <summary>
        /// Gets a value indicating whether the authentication manager determined if a
        /// new session was started or if an existing session continuing.
        /// </summary>
        public static bool IsNewSession
        {
            get { return CurrentProvider.IsNewSession; }
        }

        /// <summary>
        /// Forcefully logout the current user.
        /// </summary>
        public static void Logout()
        {
            CurrentProvider.Logout();
        }

        /// <summary>
        /// Allows the current authentication provider to perform any actions needed before attempting to authenticate.
        /// </summary>
        public static void PreAuthenticate()
        {
            CurrentProvider.PreAuthenticate();
        }

        /// <summary>
        /// Tries to authenticate the user with the current authentication
        /// provider. If authenticated the <see cref="CurrentUser"/> values
        /// are filled.
        /// </summary>
        /// <exception cref="FrameworkException">The login failed.</exception>
        public static void Authenticate()
        {
            using (Tracing.NewTraceInputs())
            {
                // Skipped when the provider already reports an authenticated user, so a second
                // call in the same request does nothing.
                if (!CurrentProvider.IsAuthenticated)
                {
                    CurrentProvider.Authenticate();
                    // The provider is asked again after the attempt. Only a successful login is
                    // logged, with the user name and session id.
                    if (IsAuthenticated)
                    {
                        Logging.LogFrameworkInfo(RTResources.FWK_00012,
                                                 CurrentUser.Identity.Name,
                                                 StateManager.Session.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Provides a set of credentials for web proxy access.
        /// </summary>
        /// <returns>A new ICredentials</returns>
        /// <remarks>With this method you can use Windows Authentication for web proxy access.</remarks>
        public static ICredentials WebProxyCredentials()
        {
            // Passes a null domain, the same as calling the overload with null.
            return CurrentProvider.WebProxyCredentials(null);
        }

        /// <summary>
        /// Provides a set of credentials for web proxy access.
        /// </summary>
        /// <param name="domain">The Windows domain to use when validating the credentials.</param>
        /// <returns>A new ICredentials</returns>
        /// <remarks>With this method you can use Windows Authentication for web proxy access.</remarks>
        public static ICredentials WebProxyCredentials(string domain)
        {
            return CurrentProvider.WebProxyCredentials(domain);
        }
    }
}
