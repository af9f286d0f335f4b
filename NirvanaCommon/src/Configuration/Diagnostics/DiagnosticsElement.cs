/*
 * Maps the diagnostics element: child collections of user accounts, file share locations, web URLs
 * and parameters, a reporting block, flags choosing which checks run, and event-log limits. Values
 * are read and written through the base indexer by attribute name, so each property's string must
 * match its ConfigurationProperty name. Three attributes are required; the configuration system
 * reports a missing one when the section is loaded.
 */
using System.Configuration;

namespace Nirvana.Common.Configuration.Diagnostics {
  public class DiagnosticsElement : ConfigurationElement {
    /// <summary>
    /// Keyed by userKey; the userKey attributes on file share and web URL entries are strings that
    /// UserAccountCollection.GetElementByKey can resolve against it.
    /// </summary>
    [ConfigurationProperty("userAccounts", IsRequired=false)]
    public UserAccountCollection UserAccounts {
      get { return (UserAccountCollection) this["userAccounts"]; }
      set { this["userAccounts"] = value; }
    }

    [ConfigurationProperty("fileShareLocations", IsRequired = false)]
    public FileShareLocationCollection FileShareLocations {
      get { return (FileShareLocationCollection) this["fileShareLocations"]; }
      set { this["fileShareLocations"] = value; }
    }

    [ConfigurationProperty("webUrls", IsRequired = false)]
    public WebUrlCollection WebUrls {
      get { return (WebUrlCollection) this["webUrls"]; }
      set { this["webUrls"] = value; }
    }

    [ConfigurationProperty("parameters", IsRequired = false)]
    public ParameterCollection Parameters {
      get { return (ParameterCollection) this["parameters"]; }
      set { this["parameters"] = value; }
    }

    /// <summary>
    /// Its three URL-key attributes are required inside the reporting element itself.
    /// </summary>
    [ConfigurationProperty("reporting", IsRequired = false)]
    public ReportingElement Reporting {
      get { return (ReportingElement)this["reporting"]; }     
      set { this["reporting"] = value; }
    }
  
    /// <summary>
    /// Required: a section without userRoleCodeType fails to load rather than yielding null.
    /// </summary>
    [ConfigurationProperty("userRoleCodeType", IsRequired = true)]
    public string UserRoleCodeType {
      get { return (string) this["userRoleCodeType"]; }
      set { this["userRoleCodeType"] = value; }
    }

    /// <summary>
    /// Database, event log, package and user role checks default to on; user accounts, file shares,
    /// web URLs, parameters and reporting default to off. The DefaultValue keeps the bool cast
    /// valid when the attribute is absent.
    /// </summary>
    [ConfigurationProperty("diagnoseDatabase", IsRequired = false, DefaultValue = true)]
    public bool DiagnoseDatabase {
      get { return (bool) this["diagnoseDatabase"]; }
      set { this["diagnoseDatabase"] = value; }
    }

    [ConfigurationProperty("diagnoseUserAccounts", IsRequired = false, DefaultValue = false)]
    public bool DiagnoseUserAccounts {
      get { return (bool)this["diagnoseUserAccounts"]; }
      set { this["diagnoseUserAccounts"] = value; }
    }

    [ConfigurationProperty("diagnoseFileShareLocations", IsRequired = false, DefaultValue = false)]
    public bool DiagnoseFileShareLocations {
      get { return (bool)this["diagnoseFileShareLocations"]; }
      set { this["diagnoseFileShareLocations"] = value; }
    }

    [ConfigurationProperty("diagnoseWebUrls", IsRequired = false, DefaultValue = false)]
    public bool DiagnoseWebUrls {
      get { return (bool)this["diagnoseWebUrls"]; }
      set { this["diagnoseWebUrls"] = value; }
    }

    [ConfigurationProperty("diagnoseEventLog", IsRequired = false, DefaultValue = true)]
    public bool DiagnoseEventLog {
      get { return (bool)this["diagnoseEventLog"]; }
      set { this["diagnoseEventLog"] = value; }
    }

    [ConfigurationProperty("diagnoseParameters", IsRequired = false, DefaultValue = false)]
    public bool DiagnoseParameters {
      get { return (bool)this["diagnoseParameters"]; }
      set { this["diagnoseParameters"] = value; }
    }

    [ConfigurationProperty("diagnoseReporting", IsRequired = false, DefaultValue = false)]
    public bool DiagnoseReporting
    {
      get { return (bool)this["diagnoseReporting"]; }
      set { this["diagnoseReporting"] = value; }
    }

    [ConfigurationProperty("diagnosePackage", IsRequired = false, DefaultValue = true)]
    public bool DiagnosePackage {
      get { return (bool) this["diagnosePackage"]; }
      set { this["diagnosePackage"] = value; }
    }

    [ConfigurationProperty("diagnoseUserRole", IsRequired = false, DefaultValue = true)]
    public bool DiagnoseUserRole {
      get { return (bool) this["diagnoseUserRole"]; }
      set { this["diagnoseUserRole"] = value; }
    }

    /// <summary>
    /// Required, as is packageLabel; either missing stops the section from loading.
    /// </summary>
    [ConfigurationProperty("packageName", IsRequired = true)]
    public string PackageName {
      get { return (string) this["packageName"]; }
      set { this["packageName"] = value; }
    }

    [ConfigurationProperty("packageLabel", IsRequired = true)]
    public string PackageLabel {
      get { return (string) this["packageLabel"]; }
      set { this["packageLabel"] = value; }
    }

    /// <summary>
    /// Not marked required, so 100 applies when the attribute is left out; the value is read as
    /// given, with no range check here.
    /// </summary>
    [ConfigurationProperty("eventLogMaxErrorMessageTextLength", DefaultValue = 100)]
    public int EventLogMaxErrorMessageTextLength
    {
      get { return (int) this["eventLogMaxErrorMessageTextLength"]; }
      set { this["eventLogMaxErrorMessageTextLength"] = value; }
    }

    /// <summary>
    /// Defaults to 250 when absent; like the length limit it carries no validator, so zero or
    /// negative numbers pass through to callers.
    /// </summary>
    [ConfigurationProperty("eventLogMaxRecordCount", DefaultValue = 250)]
    public int EventLogMaxRecordCount
    {
      get { return (int) this["eventLogMaxRecordCount"]; }
      set { this["eventLogMaxRecordCount"] = value; }
    }
  }
}
