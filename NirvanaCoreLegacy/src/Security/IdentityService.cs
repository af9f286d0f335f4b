/*
 * Supplies the application code, the company code and identity lookups for IIdentityService by
 * forwarding to IdentityManager. Each call is wrapped in a Tracing.NewTraceInputs scope that is
 * given the call's arguments. The class has no access modifier, so it is internal to its assembly.
 */
using System.Collections.Generic;
using Nirvana.Core.Services;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Core.Legacy.Security
{
    class IdentityService : IIdentityService
    {
        #region IIdentityProvider Members

        public string ApplicationCode
        {
            get { using (Tracing.NewTraceInputs()) { return IdentityManager.ApplicationCode; } }
        }

        public string CompanyCode
        {
            get { using (Tracing.NewTraceInputs()) { return IdentityManager.CompanyCode; } }
        }

        public IIdentity GetIdentity(string userId)
        {
            using (Tracing.NewTraceInputs(userId)) { return IdentityManager.GetIdentity(userId); }
        }

        public IIdentity GetEmptyIdentity()
        {
            using (Tracing.NewTraceInputs()) { return IdentityManager.GetEmptyIdentity(); }
        }

        /// <summary>
        /// Returns whatever collection IdentityManager builds for role, with no filtering here.
        /// </summary>
        public ICollection<IIdentity> GetIdentitiesByRole(string role)
        {
            using (Tracing.NewTraceInputs(role)) { return IdentityManager.GetIdentitiesByRole(role); }
        }

        #endregion
    }
}
