// Stand-in for Enterprise Library 4.1 Logging configuration: the <loggingConfiguration> section
// (listeners, formatters, logFilters, categorySources) and the configuration data classes that
// Nirvana's own filters and listeners derive from. Runtime objects are built through the
// [Assembler] named on each data class, as the block does.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using Microsoft.Practices.ObjectBuilder2;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>The &lt;loggingConfiguration&gt; section (declare it with this type as its section handler).</summary>
    public class LoggingSettings : IConfigurationSectionHandler
    {
        public const string SectionName = "loggingConfiguration";
        private XElement _root;

        public static LoggingSettings GetLoggingSettings(IConfigurationSource configurationSource)
        {
            return configurationSource.GetSection(SectionName) as LoggingSettings;
        }

        /// <summary>
        /// The section is kept as raw XML through this handler. Enterprise Library's
        /// LoggingSettings is instead a SerializableConfigurationSection exposing typed collections
        /// such as TraceListeners, Formatters, LogFilters and TraceSources, which this class does
        /// not offer.
        /// </summary>
        object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
        {
            return new LoggingSettings { _root = XElement.Parse(section.OuterXml) };
        }

        private IEnumerable<XElement> Items(string collection)
        {
            var element = _root.Element(collection);
            return element == null ? Enumerable.Empty<XElement>() : element.Elements("add");
        }

        private static string Attr(XElement element, string name)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>Builds the writer: filters, listeners and category sources as configured.</summary>
        public LogWriter CreateWriter(IConfigurationSource source)
        {
            // Only logFilters, listeners and categorySources are read, so the specialSources
            // element and attributes such as logWarningsWhenNoCategoriesMatch have no effect here.
            // The block itself builds its writer through LogWriterFactory rather than through a
            // method on the settings.
            var cache = new ConfigurationReflectionCache();
            var filters = Items("logFilters").Select(e => (ILogFilter)Build(e, null, source, cache)).ToList();
            var listeners = new Dictionary<string, TraceListener>();
            foreach (var e in Items("listeners"))
            {
                var listener = (TraceListener)Build(e, "listenerDataType", source, cache);
                listener.Name = Attr(e, "name");
                listeners.Add(listener.Name, listener);
            }
            var sources = Items("categorySources").Select(e => new LogSource(
                Attr(e, "name"),
                Attr(e, "switchValue") == null ? SourceLevels.All : (SourceLevels)Enum.Parse(typeof(SourceLevels), Attr(e, "switchValue"), true),
                e.Element("listeners") == null ? new TraceListener[0] : e.Element("listeners").Elements("add").Select(l => listeners[Attr(l, "name")])));
            var tracingEnabled = Attr(_root, "tracingEnabled");
            return new LogWriter(filters, sources.ToList(), Attr(_root, "defaultCategory"), tracingEnabled == null || bool.Parse(tracingEnabled));
        }

        /// <summary>Creates the formatter with the given name, or null when none is named.</summary>
        public ILogFormatter CreateFormatter(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var element = Items("formatters").FirstOrDefault(e => Attr(e, "name") == name);
            if (element == null) throw new ConfigurationErrorsException("Formatter '" + name + "' is not configured.");
            var type = Type.GetType(Attr(element, "type"), true);
            var template = Attr(element, "template");
            // The formatter is created directly, with its template attribute as the only
            // constructor argument, rather than from its configuration data through an assembler
            // as the block does, so no other formatter attribute is applied.
            return (ILogFormatter)(template != null ? Activator.CreateInstance(type, template) : Activator.CreateInstance(type));
        }

        private static object Build(XElement element, string dataTypeAttribute, IConfigurationSource source, ConfigurationReflectionCache cache)
        {
            var dataTypeName = dataTypeAttribute == null ? null : Attr(element, dataTypeAttribute);
            var dataType = dataTypeName != null
                ? Type.GetType(dataTypeName, true)
                : cache.GetCustomAttribute<ConfigurationElementTypeAttribute>(Type.GetType(Attr(element, "type"), true)).ConfigurationType;
            var data = (NamedConfigurationElement)Activator.CreateInstance(dataType);
            using (var reader = element.CreateReader())
            {
                data.Load(reader);
            }
            var assemblerType = cache.GetCustomAttribute<AssemblerAttribute>(dataType).AssemblerType;
            try
            {
                return assemblerType.GetMethod("Assemble").Invoke(Activator.CreateInstance(assemblerType), new object[] { null, data, source, cache });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }
    }

    /// <summary>Configuration of a log filter.</summary>
    public class LogFilterData : NameTypeConfigurationElement
    {
        public LogFilterData() { }
        public LogFilterData(string name, Type filterType) : base(name, filterType) { }
    }

    [Assembler(typeof(LogEnabledFilterAssembler))]
    public class LogEnabledFilterData : LogFilterData
    {
        [ConfigurationProperty("enabled", DefaultValue = true)]
        public bool Enabled { get { return (bool)this["enabled"]; } set { this["enabled"] = value; } }
    }

    public class LogEnabledFilterAssembler : IAssembler<ILogFilter, LogFilterData>
    {
        public ILogFilter Assemble(IBuilderContext context, LogFilterData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
        {
            return new LogEnabledFilter(objectConfiguration.Name, ((LogEnabledFilterData)objectConfiguration).Enabled);
        }
    }

    /// <summary>Configuration of a trace listener.</summary>
    public class TraceListenerData : NameTypeConfigurationElement
    {
        public TraceListenerData() { }

        public TraceListenerData(string name, Type listenerType, TraceOptions traceOutputOptions) : base(name, listenerType)
        {
            ListenerDataType = GetType().AssemblyQualifiedName;
            TraceOutputOptions = traceOutputOptions;
        }

        [ConfigurationProperty("listenerDataType")]
        public string ListenerDataType { get { return (string)this["listenerDataType"]; } set { this["listenerDataType"] = value; } }

        [ConfigurationProperty("traceOutputOptions", DefaultValue = TraceOptions.None)]
        public TraceOptions TraceOutputOptions { get { return (TraceOptions)this["traceOutputOptions"]; } set { this["traceOutputOptions"] = value; } }
    }

    /// <summary>Configuration of a custom listener: its type, formatter and any further attributes.</summary>
    [Assembler(typeof(CustomTraceListenerAssembler))]
    public class CustomTraceListenerData : TraceListenerData
    {
        private readonly NameValueCollection _attributes = new NameValueCollection();

        [ConfigurationProperty("formatter")]
        public string Formatter { get { return (string)this["formatter"]; } set { this["formatter"] = value; } }

        public NameValueCollection Attributes { get { return _attributes; } }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            _attributes[name] = value;
            return true;
        }
    }

    public class CustomTraceListenerAssembler : TraceListenerAsssembler
    {
        public override TraceListener Assemble(IBuilderContext context, TraceListenerData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
        {
            var data = (CustomTraceListenerData)objectConfiguration;
            var listener = (TraceListener)Activator.CreateInstance(data.Type, true);
            var custom = listener as CustomTraceListener;
            if (custom != null)
            {
                custom.Formatter = GetFormatter(context, data.Formatter, configurationSource, reflectionCache);
                foreach (string key in data.Attributes) custom.Attributes[key] = data.Attributes[key];
            }
            return listener;
        }
    }
}
