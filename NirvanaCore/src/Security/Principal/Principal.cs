namespace Nirvana.Core.Security.Principal
{
    using System;
    using Nirvana.Core.Common;

    /// <summary>
    /// The Nirvana representation of an authenticated user.
    /// </summary>
    [Serializable]
    public class Principal : System.Security.Principal.IPrincipal
    {
        private readonly IIdentity _identity;

        /// <summary>
        /// Initializes a new instance of principal class.
        /// </summary>
        /// <param name="identity">The identity of the user.</param>
        public Principal(IIdentity identity)
        {
            _identity = identity;
        }

        /// <summary>
        /// Gets the identity of the principal.
        /// </summary>
        /// <returns>The identity object associated with the current principal.</returns>
        System.Security.Principal.IIdentity System.Security.Principal.IPrincipal.Identity
        {
            get { return _identity; }
        }

        /// <summary>
        /// Determines whether the current principal contains a user role.
        /// </summary>
        /// <param name="role">The name of the role to validate for membership.</param>
        /// <returns>
        /// 	<c>true</c> if the current principal is a member of the specified <paramref name="role"/>; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>If the current principal has no role (e.g. <see cref="ActiveRole"/> is null), the "is in role" check will succes if the role is available for the principal.</remarks>
        public bool IsInRole(string role)
        {
            using (Tracing.NewTraceInputs(role))
            {
                // A null or empty role name always passes.
                if (String.IsNullOrEmpty(role)) return true;
                // An active role narrows the check to that one role, even when another available
                // role would match.
                if (ActiveRole != null) return ActiveRole.RoleName == role;

                // Role names are compared with ordinal, case-sensitive string equality.
                for (var i = 0; i < _identity.AvailableRoles.Count; i++)
                {
                    if (_identity.AvailableRoles[i].RoleName == role) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the current active role for the principal.
        /// </summary>
        public virtual IRole ActiveRole { get; set; }

        /// <summary>
        /// Sets the active role for the principal.
        /// </summary>
        /// <param name="roleName">Name of the role to activate.</param>
        public virtual void SetActiveRole(string roleName)
        {
            // The first available role whose name matches exactly wins.
            foreach (var role in _identity.AvailableRoles)
            {
                if (role.RoleName == roleName)
                {
                    ActiveRole = role;
                    return;
                }
            }

            // An unknown name throws and leaves the previous ActiveRole in place.
            throw new FrameworkException("FWK_UnknownRoleForCurrentUser");
        }

        /// <summary>
        /// Clears the active role for the user. This will increase the access-level for the user.
        /// If the user is impersonating, the access-level gets lowered for that user.
        /// </summary>
        public void ClearActiveRole()
        {
            // With no active role, IsInRole and the authorization checks consider every available
            // role again.
            ActiveRole = null;
        }

        /// <summary>
        /// Gets the identity of the principal.
        /// </summary>
        public IIdentity Identity
        {
            get { return _identity; }
        }
    }
}
