/*
 * Checks the feature-to-role map of FeatureAuthorizationProvider, the rights AuthorizationManager
 * derives from the signed-in user's roles, and the caching of identities.
 */
using System.Linq;
using Nirvana.Common.Security;
using Nirvana.Core.Security;
using Xunit;

namespace Nirvana.Common.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void FeatureRoleMapGivesRolesAndTheMostImportantRoleWins()
        {
            var provider = new FeatureAuthorizationProvider();

            // Roles come back Administrator first; a feature not in the map gives an empty list
            // rather than null.
            Assert.Equal(new[] { "Administrator", "User" }, provider.FeatureNeedsRoles("Codes", null));
            Assert.Empty(provider.FeatureNeedsRoles("Unknown", null));
            // Given both roles in any order, Administrator's ReadWrite wins over User's ReadOnly.
            Assert.Equal(ActionType.ReadWrite, provider.GetSecurityPropertiesForFeature("Codes", new[] { "User", "Administrator" }, null).Action);
            Assert.Equal(ActionType.ReadOnly, provider.GetSecurityPropertiesForFeature("Codes", new[] { "User" }, null).Action);
            // With no roles, Diagnostics is hidden.
            Assert.False(provider.GetSecurityPropertiesForFeature("Diagnostics", new string[0], null).Visible);
        }

        [Fact]
        public void AuthorizationManagerUsesRolesOfCurrentUser()
        {
            TestAuthenticationProvider.UserId = "alice";
            // Logout first, so Authenticate builds a new principal for alice, whose User role
            // gives ReadOnly on Codes.
            AuthenticationManager.Logout();
            AuthenticationManager.Authenticate();

            Assert.Equal(ActionType.ReadOnly, AuthorizationManager.GetSecurityPropertiesForFeature("Codes").Action);
            Assert.False(AuthorizationManager.GetSecurityPropertiesForFeature("Diagnostics").Visible);
        }

        [Fact]
        public void CachingIdentityProviderRetrievesIdentityOnce()
        {
            var inner = new MemoryIdentityProvider();
            var provider = new CachingIdentityProvider(new MemoryCache()) { CachedIdentityProvider = inner };

            var identity = provider.GetIdentity("bob");

            Assert.Same(identity, provider.GetIdentity("bob"));
            // The second look-up is answered from the cache, so there is one retrieval only.
            Assert.Equal(1, inner.Retrievals);
            Assert.Equal("BOB", identity.UserCode);
            Assert.True(identity.IsAuthenticated);
            // Each role links back to the identity that holds it.
            Assert.Same(identity, identity.AvailableRoles.Single(r => r.RoleName == "Administrator").Identity);
            // An unknown user yields an identity that is not authenticated, though the inner
            // provider returns null for it.
            Assert.False(provider.GetIdentity("nobody").IsAuthenticated);
            Assert.Equal("ALICE", provider.GetIdentitiesByRole("User").Single().UserCode);
        }
    }
}
