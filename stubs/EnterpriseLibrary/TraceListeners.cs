// Stand-in for Enterprise Library 4.1 Logging trace listeners (CustomTraceListener, FlatFileTraceListener)
// and the listener assembler base class: only the members Nirvana calls.
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.ObjectBuilder2;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>Base of listeners configured by type, with a formatter and free attributes.</summary>
    public abstract class CustomTraceListener : TraceListener
    {
        private readonly StringDictionary _attributes = new StringDictionary();

        public ILogFormatter Formatter { get; set; }

        public new StringDictionary Attributes { get { return _attributes; } }
    }

    /// <summary>Appends formatted entries to a text file, each between the header and footer lines.</summary>
    public class FlatFileTraceListener : TraceListener
    {
        private readonly string _path;
        private readonly string _header;
        private readonly string _footer;

        public FlatFileTraceListener(string fileName, string header, string footer, ILogFormatter formatter)
        {
            _path = Path.IsPathRooted(fileName) ? fileName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            var directory = Path.GetDirectoryName(_path);
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
            _header = header;
            _footer = footer;
            Formatter = formatter;
        }

        public ILogFormatter Formatter { get; private set; }

        public string FileName { get { return _path; } }

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            var entry = data as LogEntry;
            if (!string.IsNullOrEmpty(_header)) WriteLine(_header);
            WriteLine(entry != null && Formatter != null ? Formatter.Format(entry) : Convert.ToString(data));
            if (!string.IsNullOrEmpty(_footer)) WriteLine(_footer);
        }

        /// <summary>
        /// Each write opens the file, appends to it and closes it here, while the library's
        /// flat-file listener writes through a stream it keeps open.
        /// </summary>
        public override void Write(string message) { File.AppendAllText(_path, message); }

        public override void WriteLine(string message) { Write(message + Environment.NewLine); }
    }

    /// <summary>Base of the assemblers that build listeners from their configuration.</summary>
    public abstract class TraceListenerAsssembler : IAssembler<TraceListener, TraceListenerData>
    {
        public abstract TraceListener Assemble(IBuilderContext context, TraceListenerData objectConfiguration,
                                               IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache);

        /// <summary>
        /// context and reflectionCache are ignored here, and the formatter is made straight from
        /// the logging settings by name.
        /// </summary>
        protected ILogFormatter GetFormatter(IBuilderContext context, string formatterName,
                                             IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
        {
            var settings = LoggingSettings.GetLoggingSettings(configurationSource);
            return settings == null ? null : settings.CreateFormatter(formatterName);
        }
    }
}
