/*
 * Holds user accounts keyed by userKey, the value other entries' userKey attributes refer to;
 * GetElementByKey returns null for an unknown key.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class UserAccountCollection : ConfigurationElementCollection {
    protected override ConfigurationElement CreateNewElement() {
      return new UserAccountElement();
    }

    protected override object GetElementKey(ConfigurationElement element) {
      return ((UserAccountElement) element).UserKey;
    }

    public UserAccountElement GetElementByKey(string key) {
      return (UserAccountElement)BaseGet(key);
    }
  }
}
