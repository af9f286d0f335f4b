/*
 * Loads one instance element from the XML config: either the one marked current or the one whose
 * url matches. It exposes the instance's URL, PWA URL, connection string and transaction timeout,
 * and throws when no instance matches. The static helpers resolve the config file path and read
 * named parameter elements, which both the instance and the root may carry.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Norvotor.Epm.Common.Configuration
{
    /// <summary>
    /// The settings of one Project Server instance, read from the EPM config file:
    /// &lt;config&gt;&lt;instance url="..." pwaUrl="..." current="true"&gt;&lt;parameter name="ConnectionString"&gt;...&lt;/parameter&gt;...
    /// </summary>
    public class Instance
    {
        public const string ConnectionStringParameter = "ConnectionString";
        public const string TransactionTimeoutParameter = "TransactionTimeout";

        public string InstanceUrl { get; private set; }
        public string InstancePwaUrl { get; private set; }
        public string ConnectionString { get; private set; }
        public TimeSpan InstanceTransactionTimeout { get; private set; }

        /// <summary>The instance marked current in the EPM config file.</summary>
        public Instance(string epmConfigPath)
            : this(null, epmConfigPath)
        {
        }

        public Instance(string instanceUrl, string epmConfigPath)
        {
            XElement config = XDocument.Load(GetConfigFile(epmConfigPath)).Root;
            // With a null instanceUrl, only an attribute that converts to true is accepted; a
            // value that cannot convert throws a FormatException. When several elements match, the
            // first one wins.
            XElement instance = config.Elements("instance")
                .FirstOrDefault(i => instanceUrl == null ? (bool?)i.Attribute("current") == true : SameUrl((string)i.Attribute("url"), instanceUrl));
            if (instance == null)
                throw new ApplicationException(string.Format("Instance '{0}' is not configured in {1}", instanceUrl ?? "current", epmConfigPath));

            InstanceUrl = (string)instance.Attribute("url");
            // A missing pwaUrl falls back to the instance's own url.
            InstancePwaUrl = (string)instance.Attribute("pwaUrl") ?? InstanceUrl;
            ConnectionString = GetParameter(instance, ConnectionStringParameter);
            // An instance-level timeout overrides one set on the root.
            string timeout = GetParameter(instance, TransactionTimeoutParameter) ?? GetParameter(config, TransactionTimeoutParameter);
            // TimeSpan.Parse reads "00:30:00" as 30 minutes, but a bare "30" as 30 days. A value
            // in a bad format throws, and 10 minutes is used only when no timeout is set at all.
            InstanceTransactionTimeout = timeout == null ? TimeSpan.FromMinutes(10) : TimeSpan.Parse(timeout);
        }

        /// <summary>The config file: epmConfigPath itself, or EPM2010_Config.xml in the folder it names.</summary>
        public static string GetConfigFile(string epmConfigPath)
        {
            // Any path that is not an existing directory is used as the file path as it stands, so
            // a missing file is reported later by XDocument.Load.
            return Directory.Exists(epmConfigPath) ? Path.Combine(epmConfigPath, Constants.Configuration.ConfigFileName) : epmConfigPath;
        }

        public static string GetParameter(XElement parent, string name)
        {
            // Only direct children are searched. The value is trimmed, the first element with that
            // name wins, and null means the parameter is not set.
            return parent.Elements("parameter").Where(p => (string)p.Attribute("name") == name).Select(p => p.Value.Trim()).FirstOrDefault();
        }

        private static bool SameUrl(string a, string b)
        {
            return a != null && string.Equals(a.TrimEnd('/'), b.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }
    }
}
