using System.Configuration;
using Nirvana.Common.Security.Principal;
using Nirvana.Core.Common;
using Nirvana.Core.Security;

namespace Nirvana.Development
{
    /// <summary>
    /// Represents the configuration section that is used to configure the <see cref="Nirvana"/> framework.
    /// </summary>
    public class ConfigurationSection : System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// Gets the default configuration section.
        /// </summary>
        /// <value>The default configuration section.</value>
        public static ConfigurationSection Default
        {
            get
            {
                // Returns null when the configuration file declares no section of this name, so
                // every caller of Default fails on the next member access.
                return (ConfigurationSection)ConfigurationManager.GetSection("nirvanaDevelopmentConfiguration");
            }
        }

        /// <summary>
        /// Left empty so the section never becomes read-only, which lets tests change security
        /// settings in code after the section is loaded.
        /// </summary>
        protected override void SetReadOnly()
        {
        }

        #region Element Members

        /// <summary>
        /// Gets or sets the security configuration element.
        /// </summary>
        /// <value>The security configuration element.</value>
        [ConfigurationProperty("security")]
        public SecurityElement Security
        {
            get { return (SecurityElement)(this["security"]); }
            set { this["security"] = value; }
        }

        #endregion

    }
}
