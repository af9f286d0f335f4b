/*
 * Holds file share locations keyed by their name; GetElementByKey returns null when no entry has
 * that name, and the cast passes that null through.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class FileShareLocationCollection : ConfigurationElementCollection {
    protected override ConfigurationElement CreateNewElement() {
      return new FileShareLocationElement();
    }

    protected override object GetElementKey(ConfigurationElement element) {
      return ((FileShareLocationElement) element).Name;
    }

    public FileShareLocationElement GetElementByKey(string key) {
      return (FileShareLocationElement) BaseGet(key);
    }
  }
}
