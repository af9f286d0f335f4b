using System;

namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// Information about an url
    /// </summary>
    public interface IUrlInfo
    {
        /// <summary>
        /// The name of the url
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// The location of the url
        /// </summary>
        String Url { get; set; }

        /// <summary>
        /// The user used when authenticating the url
        /// </summary>
        String AuthenticateUserKey { get; set; }

        /// <summary>
        /// Boolean indicating if the url is valid
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// An message describing the status of the url 
        /// </summary>
        String Message { get; set; }
    }
}
