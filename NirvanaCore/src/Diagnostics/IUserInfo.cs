using System;

namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// Information about a user
    /// </summary>
    public interface IUserInfo
    {
        /// <summary>
        /// The account name of the user
        /// </summary>
        String AccountName { get; set; }

        /// <summary>
        /// The id of the user
        /// </summary>
        String UserId { get; set; }

        /// <summary>
        /// Boolean indicating if the user is valid
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// An message describing the status of the user 
        /// </summary>
        String Message { get; set; }
    }
}
