using System;
using System.Collections.Generic;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Core.Security
{
    /// <summary>
    /// The IIdentityProvider is used to either get a user identity object (IIdentity) from a session or to retrieve a IIdentity form 
    /// the underlying config management system.
    /// </summary>
    public interface IIdentityProvider
    {
        /// <summary>
        /// Gets a user identity IIdentity from the config management system.
        /// </summary>
        /// <param name="userId">The id of the user (HPK).</param>
        /// <returns>A user identity object.</returns>
        /// <exception cref="Nirvana.Core.Security.Principal.IdentityException">Error retrieving identity.</exception>
        IIdentity GetIdentity(String userId);

        /// <summary>
        /// Returns an empty identity.
        /// </summary>
        IIdentity GetEmptyIdentity();

        /// <summary>
        /// Gets all identities having a specified role.
        /// </summary>
        /// <param name="role">key to the role defined in the role profile</param>
        /// <returns>A collection of user identity objects</returns>
        /// <exception cref="Nirvana.Core.Security.Principal.IdentityException">Error retrieving identity.</exception>
        ICollection<IIdentity> GetIdentitiesByRole(String role);

    }
}
