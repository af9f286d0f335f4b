using System.Security.Principal;
using System.Security.Permissions;

namespace Nirvana.Core.Security.Principal
{
    /// <summary>
    /// Implements logic to be able to to set a Threads Security Context.<br/>
    /// <b>It's important to note that this method will become obsolete when 
    /// the IIS supports newer .NET versions.</b>
    /// </summary>
    public interface IImpersonator
    {
        /// <summary>
        /// Name of the user that should be impersonated
        /// </summary>
        string UserId
        {
            // Both Impersonate overloads return a WindowsImpersonationContext. Call Undo or
            // Dispose on it to return the thread to its prior identity; otherwise the thread keeps
            // running as the impersonated user.
            get;
            set;
        }

        /// <summary>
        /// The password for the user that should be impersonated
        /// </summary>
        string Password
        {
            get;
            set;
        }

        /// <summary>
        /// The domain for the user that should be impersonated
        /// </summary>
        string Domain
        {
            // The explicit Impersonate overload takes domain before password, unlike the
            // declaration order of these properties.
            get;
            set;
        }

        /// <summary>
        /// Impersonate a user as defined in web.config
        /// </summary>
        /// <exception cref="System.Security.SecurityException">Error impersonating user</exception>
        WindowsImpersonationContext Impersonate();

        /// <summary>
        /// Impersonate a specific user
        /// </summary>
        /// <param name="userId">id for the user account</param>
        /// <param name="domain">domain the user belongs to</param>        
        /// <param name="password">password for the user account</param>        
        /// <exception cref="System.Security.SecurityException">Error impersonating user</exception>
        WindowsImpersonationContext Impersonate(string userId, string domain, string password);
    }
}
