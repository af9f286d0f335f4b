/*
 * Keys each parameter by section and setting joined with no separator, so section "App" with
 * setting "Mode" gives key "AppMode".
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class ParameterCollection : ConfigurationElementCollection {
    protected override ConfigurationElement CreateNewElement() {
      return new ParameterElement();
    }

    protected override object GetElementKey(ConfigurationElement element) {
      ParameterElement parameter = (ParameterElement) element;
      return parameter.Section + parameter.Setting;
    }
  }
}
