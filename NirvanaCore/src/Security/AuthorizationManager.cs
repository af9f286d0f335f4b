namespace Nirvana.Core.Security
{
    using System;
    using System.Linq;

    using Nirvana.Core.Common;
    using Nirvana.Core.Properties;
    using Nirvana.Core.Security.Principal;
    using Nirvana.Core.State;

    /// <summary>
    /// Adds nothing beyond FrameworkException. Built from a message, it carries no MessageContext
    /// unless one is assigned later.
    /// </summary>
    [Serializable]
    public class AuthorizationException : FrameworkException
    {
        public AuthorizationException()
        {
        }

        public AuthorizationException(string message)
            : base(message)
        {
        }

        protected AuthorizationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public AuthorizationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Determines whether a user has sufficient rights to execute a specific service.
    /// </summary>
    public static class AuthorizationManager
    {
        /// <summary>
        /// Cached per request like the other providers. Assigning CurrentProvider replaces it for
        /// the rest of the current request only.
        /// </summary>
        private const string _currentProviderKey = "Nirvana.Core.Security.AuthorizationProvider";

        internal static IFeatureAuthorizationProvider CurrentProvider
        {
            get
            {
                var provider = StateManager.Request[_currentProviderKey] as IFeatureAuthorizationProvider;
                if (provider == null)
                {
                    provider = CreateOrResolve<IFeatureAuthorizationProvider>(Settings.Default.FeatureAuthorizationProvider);
                    StateManager.Request[_currentProviderKey] = provider;
                }

                return provider;
            }
            set
            {
                StateManager.Request[_currentProviderKey] = value;
            }
        }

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
        /// Gets the security properties for a specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>The <see cref="IFeatureProperties"/> for the specified feature.</returns>
        public static IFeatureProperties GetSecurityPropertiesForFeature(string feature)
        {
            return GetSecurityPropertiesForFeature(feature, null);
        }

        /// <summary>
        /// Gets the security properties for a specified feature and the user context.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="userContext">The context of the user</param>
        /// <returns>The <see cref="IFeatureProperties"/> for the specified feature.</returns>
        public static IFeatureProperties GetSecurityPropertiesForFeature(string feature, object userContext)
        {
            using (Tracing.NewTraceInputs(feature, userContext))
            {
                // The provider receives the roles the current user may use for the feature, not
                // every role the feature accepts.
                var roles = GetAllowedUserRolesForFeature(feature, userContext);
                return CurrentProvider.GetSecurityPropertiesForFeature(feature, roles, userContext);
            }
        }

        /// <summary>
        /// Determines the user roles for a requested feature in a specific context.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="userContext">The user context.</param>
        /// <returns>An array which contains all the required roles for the specified feature.</returns>
        public static string[] GetAllowedUserRolesForFeature(string feature, object userContext)
        {
            using (Tracing.NewTraceInputs(feature, userContext))
            {
                // The feature's roles come from the provider, and the user's side comes from the
                // current principal.
                var rolesForFeature = CurrentProvider.FeatureNeedsRoles(feature, userContext);

                var principal = AuthenticationManager.CurrentUser;

                // With an active role only that role counts. Example: feature roles {Admin, Clerk}
                // with active role Clerk gives {Clerk}; with active role Guest it gives an empty
                // array.
                if (principal.ActiveRole != null)
                {
                    return rolesForFeature.Contains(principal.ActiveRole.RoleName) ? new[] { principal.ActiveRole.RoleName } : new string[0];
                }

                // Without an active role every available role counts. Intersect drops duplicates
                // and compares names exactly, case included. Example: feature {Admin, Clerk} and
                // available {Clerk, Guest} give {Clerk}.
                return rolesForFeature
                    .Intersect(principal.Identity.AvailableRoles.Select(r => r.RoleName))
                    .ToArray();
            }
        }
    }
}
