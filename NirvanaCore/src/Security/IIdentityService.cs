using System;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Core.Security
{
    /// <summary>
    /// The IIdentityService is used to either get a user identity object (IIdentity) from a session or to retrieve a IIdentity form 
    /// the underlying config management system.
    /// </summary>
    public interface IIdentityService : IIdentityProvider
    {

        /// <summary>
        /// The calling application AIM code. Used to retrieve all roles for a user.
        /// </summary>
        String ApplicationCode { get; }
        /// <summary>
        /// The calling company code. Used to retrieve all roles for a user.
        /// </summary>
        String CompanyCode { get; }
    }
}
