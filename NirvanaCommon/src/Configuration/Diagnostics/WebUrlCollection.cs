/*
 * Holds web URL entries keyed by their name; GetElementByKey returns null when no entry has the
 * given name, since BaseGet finds none.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class WebUrlCollection : ConfigurationElementCollection {
    protected override ConfigurationElement CreateNewElement() {
      return new WebUrlElement();
    }

    protected override object GetElementKey(ConfigurationElement element) {
      return ((WebUrlElement) element).Name;
    }

    public WebUrlElement GetElementByKey(string key) {
      return (WebUrlElement)BaseGet(key);
    }
  }
}
