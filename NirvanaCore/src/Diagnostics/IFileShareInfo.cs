using System;

namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// Information about a file share
    /// </summary>
    public interface IFileShareInfo
    {
        /// <summary>
        /// The name of the file share
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// The location of the file share
        /// </summary>
        String Location { get; set; }

        /// <summary>
        /// The user used when impersonating the file share
        /// </summary>
        String ImpersonateUserKey { get; set; }

        /// <summary>
        /// Boolean indicating if the file share is valid
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// An message describing the status of the file share 
        /// </summary>
        String Message { get; set; }
    }
}
