/*
 * Holds reporting diagnostics settings: three required strings named as web URL keys, which
 * WebUrlCollection.GetElementByKey can resolve against its entries' names, plus an interval.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class ReportingElement : ConfigurationElement {

    [ConfigurationProperty("gatewayWebUrlKey", IsRequired = true)]
    public string GatewayWebUrlKey {
      get { return (string) this["gatewayWebUrlKey"]; }
      set { this["gatewayWebUrlKey"] = value; }
    }

    [ConfigurationProperty("reportServerWebUrlKey", IsRequired = true)]
    public string ReportServerWebUrlKey {
      get { return (string) this["reportServerWebUrlKey"]; }
      set { this["reportServerWebUrlKey"] = value; }
    }

    [ConfigurationProperty("reportingServiceWebUrlKey", IsRequired = true)]
    public string ReportingServiceWebUrlKey {
      get { return (string)this["reportingServiceWebUrlKey"]; }
      set { this["reportingServiceWebUrlKey"] = value; }
    }
    /// <summary>
    /// Defaults to 3 when absent; no validator restricts it, so zero or negative values reach
    /// callers unchanged.
    /// </summary>
    [ConfigurationProperty("serviceIntervalInSeconds", DefaultValue = 3)]
    public int ServiceIntervalInSeconds {
      get { return (int)this["serviceIntervalInSeconds"]; }
      set { this["serviceIntervalInSeconds"] = value; }
    }
  }
}
