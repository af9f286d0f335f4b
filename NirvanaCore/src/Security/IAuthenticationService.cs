using System.Security.Principal;

namespace Nirvana.Core.Security
{
    /// <summary>
    /// Used to authenticate users. 
    /// </summary>
    public interface IAuthenticationService: IAuthenticationProvider
    {

        /// <summary>
        /// The current user
        /// </summary>
        new IPrincipal CurrentUser { get; }

    }
}
