/*
 * Describes one file share: a required name used as its collection key and a required location
 * path string.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class FileShareLocationElement : ConfigurationElement {
    [ConfigurationProperty("name", IsRequired = true)]
    public string Name {
      get { return (string) this["name"]; }
      set { this["name"] = value; }
    }
    
    [ConfigurationProperty("location", IsRequired = true)]
    public string Location {
      get { return (string) this["location"]; }
      set { this["location"] = value; }
    }

    /// <summary>
    /// The string default "false" is converted to bool by the configuration system, so the getter's
    /// cast holds when the attribute is omitted.
    /// </summary>
    [ConfigurationProperty("impersonate", DefaultValue = "false", IsRequired = false)]
    public bool Impersonate {
      get { return (bool) this["impersonate"]; }
      set { this["impersonate"] = value; }
    }

    [ConfigurationProperty("userKey", IsRequired=false)]
    public string UserKey {
      get { return (string) this["userKey"]; }
      set { this["userKey"] = value; }
    }
  }
}
