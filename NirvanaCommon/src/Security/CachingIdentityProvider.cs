namespace Nirvana.Common.Security {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Text;
    using Core.Caching;
    using Core.Common;
    using Core.Security;
    using Core.Security.Principal;

    /// <summary>
    /// An <see cref="IIdentityProvider"/> implementation that caches identities stored rather than fetching them from the database..
    /// </summary>
    [Serializable]
    public class CachingIdentityProvider : IIdentityProvider {
        /// <summary>
        /// Initializes a new instance of the CachingIdentityProvider class.
        /// </summary>
        public CachingIdentityProvider(ICache cache) {
            // CachedIdentityProvider is not set here and must be assigned before use; every method
            // calls it without a null check.
            _cache = cache;
        }

        /// <summary>
        /// Gets the cache used for this operation.
        /// </summary>
        public virtual ICache Cache {
            get { return _cache; }
        }

        /// <summary>
        /// Gets or sets the identity provider that should be cached.
        /// </summary>
        public virtual IIdentityProvider CachedIdentityProvider {
            get { return _cachedIdentityProvider; }
            set { _cachedIdentityProvider = value; }
        }

        /// <summary>
        /// Generates a cache key suitable for the cache using the specified parameters.
        /// </summary>
        /// <param name="methodIdentifier">A method identifier.</param>
        /// <param name="parameters">Additional values whose string representations are then concatenated to the cache key.</param>
        /// <returns>A string representing the cache key.</returns>
        protected virtual string GenerateCacheKey(string methodIdentifier, params object[] parameters) {
            StringBuilder sb = new StringBuilder();
            sb.Append(methodIdentifier);
            foreach (object value in parameters) {
                // Invariant culture keeps keys the same whatever the thread culture, and a null
                // value adds an empty segment. For example, ("GetIdentity", "jdoe") gives
                // "GetIdentity:jdoe".
                sb.Append(":").Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the identity of the user.
        /// </summary>
        /// <param name="userId">The identifier of the user for which the identity should be returned.</param>
        /// <returns>The identity of the user.</returns>
        public IIdentity GetIdentity(string userId) {
            using (Tracing.NewTraceInputs(userId)) {
                // Only single identities go through the cache, keyed by the user id exactly as
                // given. The wrapped provider is called only through the delegate handed to the
                // cache.
                return Cache.Get<IIdentity>(GenerateCacheKey("GetIdentity", userId), () => CachedIdentityProvider.GetIdentity(userId));
            }
        }

        /// <summary>
        /// Gets an empty identity that holds nothing.
        /// </summary>
        /// <returns>An empty identity..</returns>
        public IIdentity GetEmptyIdentity() {
            using (Tracing.NewTraceInputs()) {
                // Empty identities and role lookups are not cached; they always reach the wrapped
                // provider.
                return CachedIdentityProvider.GetEmptyIdentity();
            }
        }

        /// <summary>
        /// Gets a collection of identities that are in the specified role.
        /// </summary>
        /// <param name="role">A string representing the name of the role.</param>
        /// <returns>A collection of identities in the specified role.</returns>
        public ICollection<IIdentity> GetIdentitiesByRole(string role) {
            using (Tracing.NewTraceInputs(role)) {
                return CachedIdentityProvider.GetIdentitiesByRole(role);
            }
        }

        private IIdentityProvider _cachedIdentityProvider;
        private readonly ICache _cache;
    }
}
