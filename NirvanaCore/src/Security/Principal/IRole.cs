using System;
namespace Nirvana.Core.Security.Principal
{
    /// <summary>
    /// Role object for passing on roles on a user.
    /// </summary>
    public interface IRole
    {
        /// <summary>
        /// Reference to parent identity.
        /// </summary>
        IIdentity Identity { get;  }

        /// <summary>
        /// Application code
        /// </summary>
        String Application { get;  }

        /// <summary>
        /// System code
        /// </summary>
        String SystemCode { get;  }
        
        /// <summary>
        /// Role name
        /// </summary>
        String RoleName { get;  }

        /// <summary>
        /// Combined key from Application, System Code and role name 
        /// </summary>
        String Key { get;  }
    }
}
