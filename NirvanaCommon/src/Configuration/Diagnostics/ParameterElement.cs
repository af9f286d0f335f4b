/*
 * Names one section and setting pair; both attributes are required, so an entry lacking either
 * fails to load, and their concatenation is its key.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class ParameterElement : ConfigurationElement {
    [ConfigurationProperty("section", IsRequired = true)]
    public string Section {
      get { return (string) this["section"]; }
      set { this["section"] = value; }
    }
    
    [ConfigurationProperty("setting", IsRequired = true)]
    public string Setting {
      get { return (string) this["setting"]; }
      set { this["setting"] = value; }
    }
  }
}
