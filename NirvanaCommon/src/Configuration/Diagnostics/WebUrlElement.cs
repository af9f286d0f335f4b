/*
 * Describes one web URL: a required name that keys it in WebUrlCollection and a required url
 * string.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class WebUrlElement : ConfigurationElement {
    [ConfigurationProperty("name", IsRequired = true)]
    public string Name {
      get { return (string) this["name"]; }
      set { this["name"] = value; }
    }
    
    [ConfigurationProperty("url", IsRequired = true)]
    public string Url {
      get { return (string) this["url"]; }
      set { this["url"] = value; }
    }

    /// <summary>
    /// The string default "false" becomes a bool through the configuration system's conversion; the
    /// optional userKey below can name an entry in UserAccountCollection.
    /// </summary>
    [ConfigurationProperty("authenticate", DefaultValue = "false", IsRequired = false)]
    public bool Authenticate {
      get { return (bool) this["authenticate"]; }
      set { this["authenticate"] = value; }
    }

    [ConfigurationProperty("userKey", IsRequired=false)]
    public string UserKey {
      get { return (string) this["userKey"]; }
      set { this["userKey"] = value; }
    }
  }
}
