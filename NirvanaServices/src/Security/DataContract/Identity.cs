/*
 * Carries a user's identity fields and role list between the identity service and its clients as a
 * data contract. The copy constructor takes every field and role from any IIdentity, building new
 * Role objects. Roles point back to their identity only through AvailableRoles, which sets that
 * reference each time it is read, since Role.Identity is not serialized. The identity counts as
 * authenticated once UserCode is non-empty.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Services.Security.DataContract
{
    /// <summary>
    /// The identity of a user with his roles, as the identity service sends it.
    /// </summary>
    [DataContract(Namespace = "http://nirvana/3.1/services/security/identity")]
    public class Identity : IIdentity
    {
        public Identity()
        {
            // The data contract serializer does not run constructors, so a deserialized identity
            // can still have null Roles.
            Roles = new List<Role>();
        }

        /// <summary>
        /// Copies an identity and its roles.
        /// </summary>
        public Identity(IIdentity identity)
        {
            UserCode = identity.UserCode; LastName = identity.LastName; FirstName = identity.FirstName;
            CommonName = identity.CommonName; FullName = identity.FullName; EmployerNumber = identity.EmployerNumber;
            EmployeeNumber = identity.EmployeeNumber; Status = identity.Status; CenterNumber = identity.CenterNumber;
            CenterNumberHR = identity.CenterNumberHR; CenterNumberSec = identity.CenterNumberSec; LanguageCode = identity.LanguageCode;
            TypeCode = identity.TypeCode; PhoneNumber = identity.PhoneNumber; Email = identity.Email;
            CompanyCode = identity.CompanyCode; Spare = identity.Spare;
            // The new roles get no Identity here; AvailableRoles sets it when read.
            Roles = identity.AvailableRoles.Select(r => new Role { RoleName = r.RoleName, Application = r.Application, SystemCode = r.SystemCode, Key = r.Key }).ToList();
        }

        [DataMember] public string UserCode { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string CommonName { get; set; }
        [DataMember] public string FullName { get; set; }
        [DataMember] public string EmployerNumber { get; set; }
        [DataMember] public string EmployeeNumber { get; set; }
        [DataMember] public string Status { get; set; }
        [DataMember] public string CenterNumber { get; set; }
        [DataMember] public string CenterNumberHR { get; set; }
        [DataMember] public string CenterNumberSec { get; set; }
        [DataMember] public string LanguageCode { get; set; }
        [DataMember] public string TypeCode { get; set; }
        [DataMember] public string PhoneNumber { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string CompanyCode { get; set; }
        [DataMember] public string Spare { get; set; }
        [DataMember] public List<Role> Roles { get; set; }

        public ReadOnlyCollection<IRole> AvailableRoles
        {
            get
            {
                // A null Roles gives an empty result; the fallback list is not stored.
                var roles = Roles ?? new List<Role>();
                roles.ForEach(r => r.Identity = this);
                // Returns a read-only snapshot copy, so later changes to Roles do not show in it.
                return roles.Cast<IRole>().ToList().AsReadOnly();
            }
        }

        public string Name { get { return UserCode; } }

        public string AuthenticationType { get { return "Nirvana"; } }

        /// <summary>
        /// An empty or null UserCode, for example "", gives false.
        /// </summary>
        public bool IsAuthenticated { get { return !string.IsNullOrEmpty(UserCode); } }
    }

    /// <summary>
    /// A role of the user in an application and system.
    /// </summary>
    [DataContract(Namespace = "http://nirvana/3.1/services/security/identity")]
    public class Role : IRole
    {
        /// <summary>
        /// No DataMember, so this reference is not sent and is null after deserialization until
        /// AvailableRoles sets it.
        /// </summary>
        public IIdentity Identity { get; set; }
        [DataMember] public string Application { get; set; }
        [DataMember] public string SystemCode { get; set; }
        [DataMember] public string RoleName { get; set; }
        [DataMember] public string Key { get; set; }
    }
}
