/*
 * Describes one account: a userKey that keys it in UserAccountCollection plus user id, password
 * and domain strings, all four required, so an incomplete entry stops the section from loading.
 * Values are returned exactly as written in the configuration.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class UserAccountElement : ConfigurationElement {
    [ConfigurationProperty("userKey", IsRequired = true)]
    public string UserKey {
      get { return (string) this["userKey"]; }
      set { this["userKey"] = value; }
    }

    [ConfigurationProperty("userid", IsRequired = true)]
    public string UserId {
      get { return (string) this["userid"]; }
      set { this["userid"] = value; }
    }
    
    [ConfigurationProperty("password", IsRequired = true)]
    public string Password {
      get { return (string) this["password"]; }
      set { this["password"] = value; }
    }

    [ConfigurationProperty("domain", IsRequired = true)]
    public string Domain {
      get { return (string) this["domain"]; }
      set { this["domain"] = value; }
    }
  }
}
