using System.Configuration;

namespace Nirvana.Development
{
    /// <summary>
    /// Both children are optional. When one is left out, the configuration system returns an empty
    /// element, not null, and its UserId then reads as empty.
    /// </summary>
    public class SecurityElement : ConfigurationElement
    {
        #region Element Members

        /// <summary>
        /// Gets or sets the authentication configuration element.
        /// </summary>
        /// <value>The authentication configuration element.</value>
        [ConfigurationProperty("authentication", IsRequired = false)]
        public AuthenticationElement Authentication
        {
            get { return (AuthenticationElement)(this["authentication"]); }
            set { this["authentication"] = value; }
        }

        /// <summary>
        /// Gets or sets the identities configuration collection.
        /// </summary>
        /// <value>The identities configuration collection.</value>
        [ConfigurationProperty("identities", IsRequired = false)]
        public IdentityCollection Identities
        {
            get { return (IdentityCollection)(this["identities"]); }
            set { this["identities"] = value; }
        }

        #endregion
    }


    /// <summary>
    /// Entries are written as add elements and are keyed by user id.
    /// </summary>
    public class IdentityCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new IdentityElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Keys compare with case, while IdentityProvider looks users up without case. Two ids
            // that differ only in case therefore both load, and the first one in the file wins the
            // lookup.
            return ((IdentityElement)element).UserId;
        }
    }

    /// <summary>
    /// Only userid is required. IdentityProvider.CreateIdentity replaces every other missing or
    /// empty attribute with a placeholder.
    /// </summary>
    public class IdentityElement : ConfigurationElement
    {
        #region Element Members

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        [ConfigurationProperty("userid", IsRequired = true)]
        public string UserId
        {
            get { return (string)(this["userid"]); }
            set { this["userid"] = value; }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        [ConfigurationProperty("firstName", IsRequired = false)]
        public string FirstName
        {
            get { return (string)(this["firstName"]); }
            set { this["firstName"] = value; }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        [ConfigurationProperty("lastName", IsRequired = false)]
        public string LastName
        {
            get { return (string)(this["lastName"]); }
            set { this["lastName"] = value; }
        }

        /// <summary>
        /// Gets or sets the full name.
        /// </summary>
        /// <value>The full name.</value>
        [ConfigurationProperty("fullName", IsRequired = false)]
        public string FullName
        {
            get { return (string)(this["fullName"]); }
            set { this["fullName"] = value; }
        }

        /// <summary>
        /// Gets or sets the center number.
        /// </summary>
        /// <value>The center number.</value>
        [ConfigurationProperty("centerNumber", IsRequired = false)]
        public string CenterNumber
        {
            get { return (string)(this["centerNumber"]); }
            set { this["centerNumber"] = value; }
        }

        /// <summary>
        /// Gets or sets the center number for HR.
        /// </summary>
        /// <value>The center number for HR.</value>
        [ConfigurationProperty("centerNumberHR", IsRequired = false)]
        public string CenterNumberHR
        {
            get { return (string)(this["centerNumberHR"]); }
            set { this["centerNumberHR"] = value; }
        }

        /// <summary>
        /// Gets or sets the center number for Sec.
        /// </summary>
        /// <value>The center number for Sec.</value>
        [ConfigurationProperty("centerNumberSec", IsRequired = false)]
        public string CenterNumberSec
        {
            get { return (string)(this["centerNumberSec"]); }
            set { this["centerNumberSec"] = value; }
        }

        /// <summary>
        /// Gets or sets the common name.
        /// </summary>
        /// <value>The common name.</value>
        [ConfigurationProperty("commonName", IsRequired = false)]
        public string CommonName
        {
            get { return (string)(this["commonName"]); }
            set { this["commonName"] = value; }
        }

        /// <summary>
        /// Gets or sets the E-Mail adress.
        /// </summary>
        /// <value>The E-Mail adress.</value>
        [ConfigurationProperty("eMail", IsRequired = false)]
        public string EMail
        {
            get { return (string)(this["eMail"]); }
            set { this["eMail"] = value; }
        }

        /// <summary>
        /// Gets or sets the employee number.
        /// </summary>
        /// <value>The employee number.</value>
        [ConfigurationProperty("employeeNumber", IsRequired = false)]
        public string EmployeeNumber
        {
            get { return (string)(this["employeeNumber"]); }
            set { this["employeeNumber"] = value; }
        }

        /// <summary>
        /// Gets or sets the employer number.
        /// </summary>
        /// <value>The employer number.</value>
        [ConfigurationProperty("employerNumber", IsRequired = false)]
        public string EmployerNumber
        {
            get { return (string)(this["employerNumber"]); }
            set { this["employerNumber"] = value; }
        }

        /// <summary>
        /// Gets or sets the language code.
        /// </summary>
        /// <value>The language code.</value>
        [ConfigurationProperty("languageCode", IsRequired = false)]
        public string LanguageCode
        {
            get { return (string)(this["languageCode"]); }
            set { this["languageCode"] = value; }
        }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>The phone number.</value>
        [ConfigurationProperty("phoneNumber", IsRequired = false)]
        public string PhoneNumber
        {
            get { return (string)(this["phoneNumber"]); }
            set { this["phoneNumber"] = value; }
        }

        /// <summary>
        /// Gets or sets the spare.
        /// </summary>
        /// <value>The spare.</value>
        [ConfigurationProperty("spare", IsRequired = false)]
        public string Spare
        {
            get { return (string)(this["spare"]); }
            set { this["spare"] = value; }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [ConfigurationProperty("status", IsRequired = false)]
        public string Status
        {
            get { return (string)(this["status"]); }
            set { this["status"] = value; }
        }

        /// <summary>
        /// Gets or sets the type code.
        /// </summary>
        /// <value>The type code.</value>
        [ConfigurationProperty("typeCode", IsRequired = false)]
        public string TypeCode
        {
            get { return (string)(this["typeCode"]); }
            set { this["typeCode"] = value; }
        }

        /// <summary>
        /// Gets or sets the roles configuration collection.
        /// </summary>
        /// <value>The roles configuration collection.</value>
        [ConfigurationProperty("roles")]
        public RoleCollection Roles
        {
            get { return (RoleCollection)(this["roles"]); }
            set { this["roles"] = value; }
        }

        #endregion
    }

    /// <summary>
    /// Entries are written as add elements keyed by name and key together.
    /// </summary>
    public class RoleCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new RoleElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            RoleElement role = (RoleElement)(element);
            // The key is a plain concatenation, so name "Ad" with key "min" and name "Admin" with
            // no key both give the key "Admin".
            return role.Name + role.Key;
        }
    }

    public class RoleElement : ConfigurationElement
    {
        #region Element Members

        /// <summary>
        /// Gets or sets the role name.
        /// </summary>
        /// <value>The role name.</value>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)(this["name"]); }
            set { this["name"] = value; }
        }

        /// <summary>
        /// Gets or sets the role key.
        /// </summary>
        /// <value>The role key.</value>
        [ConfigurationProperty("key", IsRequired = false)]
        public string Key
        {
            get { return (string)(this["key"]); }
            set { this["key"] = value; }
        }

        #endregion
    }

    /// <summary>
    /// Supplies the user id that every authentication provider here signs in as.
    /// </summary>
    public class AuthenticationElement : ConfigurationElement
    {
        #region Element Members

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        [ConfigurationProperty("userid", IsRequired = true)]
        public string UserId
        {
            get { return (string)(this["userid"]); }
            set { this["userid"] = value; }
        }

        #endregion
    }
}
