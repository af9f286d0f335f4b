/*
 * Exposes the configuration section registered as "Nirvana.Common.DiagnosticsConfiguration";
 * Default returns null when no such section is configured and throws InvalidCastException if it
 * has another type.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class ConfigurationSection : System.Configuration.ConfigurationSection {
    public static ConfigurationSection Default {
      get {
        return (ConfigurationSection)ConfigurationManager.GetSection("Nirvana.Common.DiagnosticsConfiguration");
      }
    }  
    [ConfigurationProperty("diagnostics")]
    public DiagnosticsElement Diagnostics {
      get { return (DiagnosticsElement) this["diagnostics"]; }
      set { this["diagnostics"] = value; }
    }
  }
}
