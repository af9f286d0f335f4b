using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using Nirvana.Core.Common.Enums;
using Nirvana.Core.Properties;

namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// Diagnostics of the running application: the configured service's checks (databases, urls, users, file shares,
    /// configuration, event log), the configured trace listeners, the logging level and package versions.
    /// </summary>
    public static class DiagnosticsManager
    {
        private static IDiagnosticsService Service
        {
            // The container is asked on every call, and nothing is cached here.
            get { return NirvanaContainer.Default.Diagnostics(); }
        }

        public static ICollection<IDatabaseInfo> GetDatabaseInfoList()
        {
            return Service.GetDatabaseInfoList();
        }

        public static ICollection<IConfigurationInfo> GetConfigurationParameters()
        {
            return Service.GetConfigurationInfoList();
        }

        public static ICollection<IEventLogInfo> GetEventLogInfoList(string logName, string sourceName, DateTime? fromDate, DateTime? toDate, EventLogEntryType? entryType, int maxEntries)
        {
            return Service.GetEventLogInfoList(logName, sourceName, fromDate, toDate, entryType, maxEntries);
        }

        public static ICollection<IFileShareInfo> GetFileShareInfoList()
        {
            return Service.GetFileShareInfoList();
        }

        public static ICollection<IUserInfo> GetUserInfoList()
        {
            return Service.GetUserInfoList();
        }

        public static ICollection<IUrlInfo> GetUrlInfoList()
        {
            return Service.GetUrlInfoList();
        }

        /// <summary>
        /// An attribute of a configured trace listener: a listener of the logging configuration, else a shared
        /// listener of system.diagnostics; null when there is none.
        /// </summary>
        public static string GetTraceListenerInfo(string listenerName, string attributeName)
        {
            var configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (!System.IO.File.Exists(configFile))
            {
                return null;
            }

            var configuration = XDocument.Load(configFile).Root;
            // Logging-configuration listeners come before shared listeners in the sequence, so the
            // first name match wins. A missing attribute returns null. A malformed configuration
            // file makes XDocument.Load throw.
            var listener = configuration.Elements("loggingConfiguration").Elements("listeners")
                .Concat(configuration.Elements("system.diagnostics").Elements("sharedListeners"))
                .Elements("add").FirstOrDefault(e => (string)e.Attribute("name") == listenerName);
            return listener == null ? null : (string)listener.Attribute(attributeName);
        }

        /// <summary>
        /// The level of the logging categories (the default event source's category, else the first one).
        /// </summary>
        public static SourceLevels GetCurrentLoggingServerity()
        {
            var sources = Logger.Writer.TraceSources;
            LogSource source;
            // The default event source is preferred. The fallback skips the trace category, and
            // with no sources at all the level reported is Off.
            if (!sources.TryGetValue(Settings.Default.DefaultEventSource, out source))
            {
                source = sources.Values.FirstOrDefault(s => s.Name != LoggingCategory.NirvanaTrace.ToString());
            }

            return source == null ? SourceLevels.Off : source.Level;
        }

        /// <summary>
        /// Sets the level of every logging category but the trace.
        /// </summary>
        public static void SetCurrentLoggingServerity(SourceLevels severity)
        {
            // The trace category keeps its own level, so tracing is controlled separately from
            // logging severity.
            foreach (var source in Logger.Writer.TraceSources.Values.Where(s => s.Name != LoggingCategory.NirvanaTrace.ToString()))
            {
                source.Level = severity;
            }
        }

        /// <summary>
        /// The version stamped on the loaded assembly of the given (label) name, else the application setting of that name.
        /// </summary>
        public static string GetClearCaseVersionNumber(string label)
        {
            // The simple assembly name must match exactly. The informational version is preferred
            // over the assembly version.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == label);
            if (assembly != null)
            {
                var informational = (AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyInformationalVersionAttribute));
                return informational != null ? informational.InformationalVersion : assembly.GetName().Version.ToString();
            }

            // A null label is looked up as the empty key. A missing setting returns an empty
            // string, not null.
            return ConfigurationManager.AppSettings[label ?? String.Empty] ?? String.Empty;
        }

        /// <summary>
        /// The version of the installed (MSI) package with the given display name; empty when it is not installed.
        /// </summary>
        public static string GetMsiVersionInformation(string packageName)
        {
            using (var uninstall = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall"))
            {
                if (uninstall != null)
                {
                    foreach (var name in uninstall.GetSubKeyNames())
                    {
                        using (var package = uninstall.OpenSubKey(name))
                        {
                            // The first subkey whose display name matches exactly wins. A missing
                            // DisplayVersion returns empty.
                            if (package != null && (package.GetValue("DisplayName") as string) == packageName)
                            {
                                return package.GetValue("DisplayVersion") as string ?? String.Empty;
                            }
                        }
                    }
                }
            }

            return String.Empty;
        }
    }
}
