/*
 * Holds a user's profile fields and roles as an immutable object: every value is set in the
 * constructor and exposed through private setters. Each role gets a back-reference to the identity
 * that takes it. The user code serves as the name and decides whether the identity counts as
 * authenticated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nirvana.Core.Security;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Common.Security.Principal
{
    /// <summary>
    /// The identity of a user with the roles available to him; the empty identity is not authenticated.
    /// </summary>
    [Serializable]
    public class Identity : IIdentity
    {
        /// <summary>
        /// Read-only view built once in the constructor; it is never null.
        /// </summary>
        private readonly ReadOnlyCollection<IRole> _roles;

        /// <summary>
        /// Creates the empty (anonymous) identity.
        /// </summary>
        public Identity()
            : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                   string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// The roles are typed as the concrete Role so that the constructor can set their internal
        /// Identity property.
        /// </summary>
        public Identity(string userId, string firstName, string lastName, string fullName, string centerNumber, string centerNumberHR,
                        string centerNumberSec, string commonName, string email, string employeeNumber, string employerNumber,
                        string languageCode, string phoneNumber, string spare, string status, string typeCode, IEnumerable<Role> roles)
        {
            // Null becomes empty, and the code is upper-cased invariantly, so "jdoe" becomes
            // "JDOE" and Name and ToString give one spelling.
            UserCode = (userId ?? string.Empty).ToUpperInvariant();
            FirstName = firstName;
            LastName = lastName;
            FullName = fullName;
            CenterNumber = centerNumber;
            CenterNumberHR = centerNumberHR;
            CenterNumberSec = centerNumberSec;
            CommonName = commonName;
            Email = email;
            EmployeeNumber = employeeNumber;
            EmployerNumber = employerNumber;
            LanguageCode = languageCode;
            PhoneNumber = phoneNumber;
            Spare = spare;
            Status = status;
            TypeCode = typeCode;
            // The company code comes from the identity manager at construction, not from the
            // caller.
            CompanyCode = IdentityManager.CompanyCode;

            var list = new List<IRole>();
            if (roles != null)
            {
                foreach (Role role in roles)
                {
                    // Each role points back to this identity; a role already linked to another
                    // identity is relinked here.
                    role.Identity = this;
                    list.Add(role);
                }
            }
            // A null role list gives an empty collection, as for the empty identity.
            _roles = list.AsReadOnly();
        }

        public string UserCode { get; private set; }
        public string LastName { get; private set; }
        public string FirstName { get; private set; }
        public string CommonName { get; private set; }
        public string FullName { get; private set; }
        public string EmployerNumber { get; private set; }
        public string EmployeeNumber { get; private set; }
        public string Status { get; private set; }
        public string CenterNumber { get; private set; }
        public string CenterNumberHR { get; private set; }
        public string CenterNumberSec { get; private set; }
        public string LanguageCode { get; private set; }
        public string TypeCode { get; private set; }
        public string PhoneNumber { get; private set; }
        public string Email { get; private set; }
        public string CompanyCode { get; private set; }
        public string Spare { get; private set; }

        public ReadOnlyCollection<IRole> AvailableRoles
        {
            get { return _roles; }
        }

        /// <summary>
        /// The user code
        /// </summary>
        public string Name
        {
            get { return UserCode; }
        }

        public string AuthenticationType
        {
            get { return "Nirvana"; }
        }

        public bool IsAuthenticated
        {
            // Only the empty identity, or one built with a null or empty user id, is
            // unauthenticated.
            get { return !string.IsNullOrEmpty(UserCode); }
        }

        public override string ToString()
        {
            return UserCode;
        }
    }
}
