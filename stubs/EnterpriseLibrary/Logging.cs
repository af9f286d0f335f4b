// Stand-in for the Enterprise Library 4.1 Logging Application Block (Logger, LogWriter, LogEntry, log sources,
// filters and the text formatter): only the members Nirvana calls. The writer is built from the
// <loggingConfiguration> section of the application's configuration file (see Configuration.cs).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>One message to log.</summary>
    public class LogEntry
    {
        public LogEntry()
        {
            Message = string.Empty;
            Title = string.Empty;
            Categories = new List<string>();
            Priority = -1;
            Severity = TraceEventType.Information;
            TimeStamp = DateTime.UtcNow;
            MachineName = Environment.MachineName;
            ExtendedProperties = new Dictionary<string, object>();
        }

        public string Message { get; set; }
        public string Title { get; set; }
        public ICollection<string> Categories { get; set; }
        public int Priority { get; set; }
        public int EventId { get; set; }
        public TraceEventType Severity { get; set; }
        public string LoggedSeverity { get { return Severity.ToString(); } }
        public DateTime TimeStamp { get; set; }
        public string MachineName { get; set; }
        public IDictionary<string, object> ExtendedProperties { get; set; }

        /// <summary>
        /// Returns only the message here, whereas the library's LogEntry.ToString formats the whole
        /// entry with a default TextFormatter.
        /// </summary>
        public override string ToString() { return Message; }
    }

    /// <summary>A named category with its level and listeners.</summary>
    public class LogSource
    {
        public LogSource(string name, SourceLevels level, IEnumerable<TraceListener> listeners)
        {
            Name = name;
            Level = level;
            Listeners = new List<TraceListener>(listeners);
        }

        public string Name { get; private set; }
        public SourceLevels Level { get; set; }
        public List<TraceListener> Listeners { get; private set; }

        public bool ShouldTrace(TraceEventType eventType) { return ((int)Level & (int)eventType) != 0; }

        public void TraceData(TraceEventType eventType, int id, LogEntry entry)
        {
            if (!ShouldTrace(eventType)) return;
            var cache = new TraceEventCache();
            foreach (var listener in Listeners)
            {
                lock (listener)
                {
                    listener.TraceData(cache, Name, eventType, id, entry);
                    listener.Flush();
                }
            }
        }
    }

    /// <summary>Hands log entries that pass the filters to the listeners of their categories.</summary>
    public class LogWriter : IDisposable
    {
        private readonly List<ILogFilter> _filters;
        private readonly Dictionary<string, LogSource> _sources;
        private readonly string _defaultCategory;
        private readonly bool _tracingEnabled;

        public LogWriter(IEnumerable<ILogFilter> filters, IEnumerable<LogSource> traceSources, string defaultCategory, bool tracingEnabled)
        {
            _filters = new List<ILogFilter>(filters);
            _sources = traceSources.ToDictionary(s => s.Name, StringComparer.OrdinalIgnoreCase);
            _defaultCategory = defaultCategory;
            _tracingEnabled = tracingEnabled;
        }

        public IDictionary<string, LogSource> TraceSources { get { return _sources; } }

        public bool IsTracingEnabled() { return _tracingEnabled; }

        public T GetFilter<T>() where T : class, ILogFilter
        {
            return _filters.OfType<T>().FirstOrDefault();
        }

        public bool ShouldLog(LogEntry log)
        {
            return _filters.All(f => f.Filter(log));
        }

        /// <summary>
        /// Only the sources of the entry's categories, or the default category's source when none
        /// match, receive the entry here. The library's writer also feeds its special all-events,
        /// unprocessed-category and logging-errors sources, and it catches listener failures, which
        /// this stub lets propagate.
        /// </summary>
        public void Write(LogEntry log)
        {
            if (!ShouldLog(log)) return;
            var sources = log.Categories.Where(_sources.ContainsKey).Select(c => _sources[c]).ToList();
            if (sources.Count == 0 && _defaultCategory != null && _sources.ContainsKey(_defaultCategory))
            {
                sources.Add(_sources[_defaultCategory]);
            }
            foreach (var source in sources)
            {
                source.TraceData(log.Severity, log.EventId, log);
            }
        }

        public void Dispose()
        {
            foreach (var listener in _sources.Values.SelectMany(s => s.Listeners).Distinct())
            {
                listener.Dispose();
            }
        }
    }

    /// <summary>Static facade over the writer built from the application's configuration.</summary>
    public static class Logger
    {
        private static readonly object _sync = new object();
        private static LogWriter _writer;

        public static LogWriter Writer
        {
            get
            {
                lock (_sync)
                {
                    if (_writer == null)
                    {
                        var source = new SystemConfigurationSource();
                        var settings = LoggingSettings.GetLoggingSettings(source);
                        // Without a loggingConfiguration section this stub returns an empty writer
                        // that drops every entry, whereas the library's Logger throws a
                        // configuration error.
                        _writer = settings != null
                            ? settings.CreateWriter(source)
                            : new LogWriter(new ILogFilter[0], new LogSource[0], null, false);
                    }
                    return _writer;
                }
            }
        }

        public static void Write(LogEntry log) { Writer.Write(log); }

        public static T GetFilter<T>() where T : class, ILogFilter { return Writer.GetFilter<T>(); }

        /// <summary>Drops the current writer so that the next call reads the configuration again.</summary>
        public static void Reset()
        {
            lock (_sync)
            {
                if (_writer != null) _writer.Dispose();
                _writer = null;
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Filters
{
    /// <summary>Decides whether a log entry is written.</summary>
    public interface ILogFilter
    {
        string Name { get; }
        bool Filter(LogEntry log);
    }

    public abstract class LogFilter : ILogFilter
    {
        protected LogFilter(string name) { Name = name; }
        public string Name { get; private set; }
        public abstract bool Filter(LogEntry log);
    }

    /// <summary>Lets everything through while enabled, nothing while disabled.</summary>
    [ConfigurationElementType(typeof(LogEnabledFilterData))]
    public class LogEnabledFilter : LogFilter
    {
        public LogEnabledFilter(string name, bool enabled) : base(name) { Enabled = enabled; }
        public bool Enabled { get; set; }
        public override bool Filter(LogEntry log) { return Enabled; }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>Turns a log entry into text.</summary>
    public interface ILogFormatter
    {
        string Format(LogEntry log);
    }

    /// <summary>Formats a log entry with a template of {tokens}.</summary>
    public class TextFormatter : ILogFormatter
    {
        public const string DefaultTemplate = "{timestamp} {severity} [{category}] {message}";

        public TextFormatter() : this(DefaultTemplate) { }
        public TextFormatter(string template) { Template = string.IsNullOrEmpty(template) ? DefaultTemplate : template; }

        public string Template { get; private set; }

        /// <summary>
        /// Only these ten tokens are replaced here, and {timestamp} has one fixed format. The
        /// library's formatter also knows tokens such as {appDomain}, {processId} and
        /// {dictionary(...)}, takes a format in {timestamp(...)}, and has a longer multi-line
        /// default template.
        /// </summary>
        public string Format(LogEntry log)
        {
            var text = new StringBuilder(Template);
            text.Replace("{timestamp}", log.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture))
                .Replace("{message}", log.Message)
                .Replace("{category}", string.Join(", ", log.Categories.ToArray()))
                .Replace("{priority}", log.Priority.ToString(CultureInfo.InvariantCulture))
                .Replace("{eventid}", log.EventId.ToString(CultureInfo.InvariantCulture))
                .Replace("{severity}", log.LoggedSeverity)
                .Replace("{title}", log.Title)
                .Replace("{machine}", log.MachineName)
                .Replace("{newline}", Environment.NewLine)
                .Replace("{tab}", "\t");
            return text.ToString();
        }
    }
}
