using System;
using System.Collections.Generic;
using Nirvana.Common.Security.Principal;
using Nirvana.Core.Common;
using Nirvana.Core.Security;
using IIdentity = Nirvana.Core.Security.Principal.IIdentity;

namespace Nirvana.Common.Security
{
    /// <summary>
    /// Base class for identity providers: retrieves the identities for the application
    /// (IdentityManager.ApplicationCode) and system (System setting) of this program.
    /// </summary>
    [Serializable]
    public abstract class IdentityProviderBase : IIdentityProvider
    {
        /// <summary>
        /// Gets the application code the identities and roles are retrieved for.
        /// </summary>
        protected virtual string Application
        {
            get { return IdentityManager.ApplicationCode; }
        }

        /// <summary>
        /// Gets the system code the identities and roles are retrieved for.
        /// </summary>
        protected virtual string SystemCode
        {
            get { return Properties.Settings.Default.System; }
        }

        /// <summary>
        /// Retrieves the identity of a user with its roles, null when the user is unknown.
        /// </summary>
        protected abstract Identity RetrieveIdentity(string userId, string application, string system);

        /// <summary>
        /// Retrieves the identities of the users having a role.
        /// </summary>
        protected abstract ICollection<IIdentity> RetrieveIdentities(string roleName, string application, string system);

        public IIdentity GetIdentity(string userId)
        {
            using (Tracing.NewTraceInputs(userId))
            {
                // A null or empty user id never reaches the store; the anonymous identity comes
                // back instead.
                if (string.IsNullOrEmpty(userId))
                {
                    return GetEmptyIdentity();
                }

                // Never returns null: an unknown user gets the empty identity, whose
                // IsAuthenticated is false.
                return RetrieveIdentity(userId, Application, SystemCode) ?? GetEmptyIdentity();
            }
        }

        public IIdentity GetEmptyIdentity()
        {
            // Creates a new instance on each call, so no object is shared between callers.
            return new Identity();
        }

        public ICollection<IIdentity> GetIdentitiesByRole(string role)
        {
            using (Tracing.NewTraceInputs(role))
            {
                // Callers always get a collection, empty when the store returns null. The role
                // name is passed on as given.
                return RetrieveIdentities(role, Application, SystemCode) ?? new List<IIdentity>();
            }
        }
    }
}
