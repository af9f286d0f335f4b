using System;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Common.Security.Principal
{
    /// <summary>
    /// A role of a user in an application and system.
    /// </summary>
    [Serializable]
    public class Role : IRole
    {
        /// <param name="roleName">Name of the role.</param>
        /// <param name="application">Application code.</param>
        /// <param name="key">Key of the role; when empty the key combines application, system and role name.</param>
        /// <param name="systemCode">System code.</param>
        public Role(string roleName, string application, string key, string systemCode)
        {
            RoleName = roleName;
            Application = application;
            SystemCode = systemCode;
            // An empty key becomes application.system.role, e.g. ("Admin", "APP", "", "SYS") gives
            // "APP.SYS.Admin". Null parts join as empty strings.
            Key = string.IsNullOrEmpty(key) ? string.Join(".", application, systemCode, roleName) : key;
        }

        /// <summary>
        /// Set by Identity when the role is added to it; it stays null until then.
        /// </summary>
        public IIdentity Identity { get; internal set; }

        public string Application { get; private set; }

        public string SystemCode { get; private set; }

        public string RoleName { get; private set; }

        public string Key { get; private set; }

        public override string ToString()
        {
            return RoleName;
        }
    }
}
