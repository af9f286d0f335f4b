/*
 * Checks that the legacy service classes for authentication, identities, feature rights, codes and
 * sessions give the same answers as the managers and test providers behind them.
 */
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Nirvana.Core.Legacy.Codes;
using Nirvana.Core.Legacy.Security;
using Nirvana.Core.Legacy.Transactions;
using Xunit;

namespace Nirvana.Common.Tests
{
    public class LegacyTests
    {
        [Fact]
        public void ServiceWrappersHandOnToTheManagers()
        {
            TestAuthenticationProvider.UserId = "alice";
            var authentication = new AuthenticationService();
            // Logout clears the thread principal first, so Authenticate signs in alice afresh.
            authentication.Logout();
            authentication.Authenticate();
            Assert.True(authentication.IsAuthenticated);
            Assert.Equal("ALICE", authentication.CurrentUser.Identity.Name);

            var identities = new IdentityService();
            Assert.Equal("Administrator", identities.GetIdentity("bob").AvailableRoles.Single().RoleName);
            Assert.Equal("BOB", identities.GetIdentitiesByRole("Administrator").Single().UserCode);

            var features = new FeatureAuthorizationService();
            // Alice has only the User role, which Codes allows and Diagnostics does not.
            Assert.True(features.PrincipalHasFeature(Thread.CurrentPrincipal, "Codes"));
            Assert.False(features.PrincipalHasFeature(Thread.CurrentPrincipal, "Diagnostics"));

            // Only BE is returned for active values; XX ended yesterday.
            Assert.Equal(new[] { "BE" }, new CodeService().GetCodeValues("Country", true, null).Select(v => v.Value));

            using (var session = new SessionService().CreateSession())
            {
                Assert.NotNull(session);
            }
        }
    }
}
