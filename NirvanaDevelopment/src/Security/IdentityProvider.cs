using System;
using System.Collections.Generic;
using System.Linq;
using Nirvana.Common.Security.Principal;
using Nirvana.Core.Common;
using Nirvana.Core.Security.Principal;
using IIdentity = Nirvana.Core.Security.Principal.IIdentity;

namespace Nirvana.Development.Security
{
    /// <summary>
    /// Identity Provider for the test framework, this will allow developers to define identity profiles and 
    /// roles through the config file.
    /// </summary>
    /// <remarks>This class relys on the ConfigurationSection.Default.Security.Identities and will nto work without it.</remarks>
    [Serializable]
    public class IdentityProvider : Common.Security.IdentityProviderBase
    {
        /// <summary>
        /// Retrieves the associated <see cref="IIdentity"/> based on the specified userId and application query parameters.
        /// </summary>
        /// <remarks>Responsible for actually returning the <see cref="Identity"/>, without any roles.</remarks>
        /// <param name="userId">The user identifier.</param>
        /// <param name="application">The application identifier.</param>
        /// <param name="system">The system.</param>
        /// <returns>The associated identity</returns>
        protected override Identity RetrieveIdentity(string userId, string application, string system)
        {
            using (Tracing.NewTraceInputs(userId, application, system))
            {
                // The user id match ignores case and takes the first matching entry in file order.
                // Application and system are not part of the match.
                IdentityElement configIdentity = ConfigurationSection.Default.Security.Identities.Cast<IdentityElement>().FirstOrDefault(i => string.Equals(i.UserId, userId, StringComparison.InvariantCultureIgnoreCase));

                // An unknown user id yields null rather than an exception.
                if (configIdentity == null)
                {
                    return null;
                }

                List<Role> roles = new List<Role>();
                foreach (RoleElement role in configIdentity.Roles)
                {
                    // A missing or empty role key becomes string.Empty, so Role never receives
                    // null for the key.
                    roles.Add(new Role(role.Name, application, string.IsNullOrEmpty(role.Key) ? string.Empty : role.Key, system));
                }

                // Roles are built with the requested application and system, not values from the
                // configuration file.
                return CreateIdentity(configIdentity, roles);
            }
        }

        /// <summary>
        /// Creates the identity.
        /// </summary>
        /// <param name="configurationIdentity">The configuration identity.</param>
        /// <param name="roles">The roles.</param>
        protected virtual Identity CreateIdentity(IdentityElement configurationIdentity, List<Role> roles)
        {
            using (Tracing.NewTraceInputs(configurationIdentity))
            {
                return new Identity(configurationIdentity.UserId,
                                    (string.IsNullOrEmpty(configurationIdentity.FirstName)) ? "John" : configurationIdentity.FirstName,
                                    (string.IsNullOrEmpty(configurationIdentity.LastName)) ? "Doe" : configurationIdentity.LastName,
                                    (string.IsNullOrEmpty(configurationIdentity.FullName)) ? "John Doe" : configurationIdentity.FullName,
                                    (string.IsNullOrEmpty(configurationIdentity.CenterNumber)) ? "E399" : configurationIdentity.CenterNumber,
                                    (string.IsNullOrEmpty(configurationIdentity.CenterNumberHR)) ? "E399" : configurationIdentity.CenterNumberHR,
                                    (string.IsNullOrEmpty(configurationIdentity.CenterNumberSec)) ? "E399" : configurationIdentity.CenterNumberSec,
                                    (string.IsNullOrEmpty(configurationIdentity.CommonName)) ? "Johnny" : configurationIdentity.CommonName,
                                    (string.IsNullOrEmpty(configurationIdentity.EMail)) ? "john.doe@email.com" : configurationIdentity.EMail,
                                    (string.IsNullOrEmpty(configurationIdentity.EmployeeNumber)) ? "00000000" : configurationIdentity.EmployeeNumber,
                                    (string.IsNullOrEmpty(configurationIdentity.EmployerNumber)) ? "00000000" : configurationIdentity.EmployerNumber,
                                    (string.IsNullOrEmpty(configurationIdentity.LanguageCode)) ? "N" : configurationIdentity.LanguageCode,
                                    (string.IsNullOrEmpty(configurationIdentity.PhoneNumber)) ? "000/000000" : configurationIdentity.PhoneNumber,
                                    (string.IsNullOrEmpty(configurationIdentity.Spare)) ? string.Empty : configurationIdentity.Spare,
                                    (string.IsNullOrEmpty(configurationIdentity.Status)) ? "A" : configurationIdentity.Status,
                                    (string.IsNullOrEmpty(configurationIdentity.TypeCode)) ? string.Empty : configurationIdentity.TypeCode, roles);
            }
        }

        /// <summary>
        /// Returns all the associated <see cref="IIdentity"/> based on the specified roleName and and application.
        /// </summary>
        /// <param name="roleName">The name of the role.</param>
        /// <param name="application">The application identifier.</param>
        /// <param name="system">The system.</param>
        /// <returns>A collection of users associated with a role</returns>
        protected override ICollection<IIdentity> RetrieveIdentities(string roleName, string application, string system)
        {
            using (Tracing.NewTraceInputs(roleName, application, system))
            {
                // An identity matches when any of its roles has this name, ignoring case. The role
                // key, application and system do not narrow the match.
                IEnumerable<IdentityElement> configIdentities = ConfigurationSection.Default.Security.Identities.Cast<IdentityElement>().Where(i => null != i.Roles.Cast<RoleElement>().FirstOrDefault(r => string.Equals(r.Name, roleName, StringComparison.InvariantCultureIgnoreCase)));

                List<IIdentity> identities = new List<IIdentity>();
                foreach (IdentityElement configIdentity in configIdentities)
                {
                    // Identities returned here carry null roles, unlike those from
                    // RetrieveIdentity, which always get a list.
                    identities.Add(CreateIdentity(configIdentity, null));
                }

                return identities;
            }
        }
    }
}
