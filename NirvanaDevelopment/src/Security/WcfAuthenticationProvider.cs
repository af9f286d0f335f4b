using CommonServiceLocator;
using Nirvana.Core.Common;
using Nirvana.Services;

namespace Nirvana.Development.Security
{
    public class WcfAuthenticationProvider : Services.WcfAuthenticationProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WcfAuthenticationProvider"/> class.
        /// </summary>
        /// <param name="serviceLocator">The service locator.</param>
        public WcfAuthenticationProvider(IServiceLocator serviceLocator) : base(serviceLocator)
        {
        }

        /// <summary>
        /// Gets the value of the userToken.
        /// </summary>
        /// <value>The user token value.</value>
        protected override string UserToken
        {
            get
            {
                // The user token is simply the configured user id. A missing or empty id fails on
                // every read of the token.
                string userid = ConfigurationSection.Default.Security.Authentication.UserId;
                if (string.IsNullOrEmpty(userid))
                {
                    throw new FrameworkException("No userid specified in config file");
                }
                return userid;
            }
        }
    }
}
