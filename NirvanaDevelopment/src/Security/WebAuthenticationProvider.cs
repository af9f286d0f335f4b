/*
 * Supplies the inherited web authentication provider with a fixed user token taken from the
 * development configuration section.
 */
using Nirvana.Core.Common;
using Nirvana.Web.State;

namespace Nirvana.Development.Security
{
    public class WebAuthenticationProvider : Web.Security.WebAuthenticationProvider
    {
        /// <summary>
        /// Gets the value of the userToken.
        /// </summary>
        /// <value>The user token value.</value>
        protected override string UserToken
        {
            get
            {
                string userid = ConfigurationSection.Default.Security.Authentication.UserId;
                // A missing or empty userid throws a FrameworkException instead of returning an
                // empty token, so no user id is ever passed on blank.
                if (string.IsNullOrEmpty(userid))
                {
                    throw new FrameworkException("No userid specified in config file");
                }
                return userid;
            }
        }
    }
}
