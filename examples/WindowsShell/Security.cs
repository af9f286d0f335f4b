/*
 * Gives the shell a single kind of user, a ShellIdentity built from whatever name it is handed.
 * The provider returns one identity per user id, an unnamed one as the empty identity, and no
 * users for any role. The identity counts as authenticated exactly when its name is non-empty. It
 * answers the user code, common name and full name with that name and gives the authentication
 * type "Windows". Every other text field is null, and the identity has no roles.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;

namespace WindowsShell
{
    /// <summary>The example's users: whoever runs it (the login name is the user code); no roles.</summary>
    public class ShellIdentityProvider : IIdentityProvider
    {
        public IIdentity GetIdentity(string userId) { return new ShellIdentity(userId); }
        /// <summary>
        /// The null name becomes an empty string in the constructor, so this identity reports
        /// IsAuthenticated false.
        /// </summary>
        public IIdentity GetEmptyIdentity() { return new ShellIdentity(null); }
        /// <summary>
        /// Any role, including null, gives a new empty list, since no identity here carries roles.
        /// </summary>
        public ICollection<IIdentity> GetIdentitiesByRole(string role) { return new List<IIdentity>(); }
    }

    [Serializable]
    public class ShellIdentity : IIdentity
    {
        /// <summary>
        /// Null is stored as an empty string, so Name, UserCode and IsAuthenticated never meet
        /// null; for example, new ShellIdentity(null).Name.Length is 0.
        /// </summary>
        public ShellIdentity(string name) { Name = name ?? string.Empty; }
        public string Name { get; private set; }
        public string AuthenticationType { get { return "Windows"; } }
        public bool IsAuthenticated { get { return Name.Length > 0; } }
        public string UserCode { get { return Name; } }
        public string CommonName { get { return Name; } }
        public string FullName { get { return Name; } }
        public string LastName { get { return null; } }
        public string FirstName { get { return null; } }
        public string EmployerNumber { get { return null; } }
        public string EmployeeNumber { get { return null; } }
        public string Status { get { return null; } }
        public string CenterNumber { get { return null; } }
        public string CenterNumberHR { get { return null; } }
        public string CenterNumberSec { get { return null; } }
        public string LanguageCode { get { return null; } }
        public string TypeCode { get { return null; } }
        public string PhoneNumber { get { return null; } }
        public string Email { get { return null; } }
        public string CompanyCode { get { return null; } }
        public string Spare { get { return null; } }
        /// <summary>
        /// Each read builds a new empty read-only collection.
        /// </summary>
        public ReadOnlyCollection<IRole> AvailableRoles { get { return new ReadOnlyCollection<IRole>(new List<IRole>()); } }
    }
}
