/*
 * Builds Enterprise Library log entries and writes them through Logger. The static constructor
 * checks once whether an event log source exists for each LoggingCategory name. If any source is
 * missing, every entry passed to Log(LogEntry) is redirected to the single default source from
 * Settings. The category and severity wrappers all funnel into Log(string, ...), which formats the
 * message, fills in the severity and configured priority, and hands the entry to Log(LogEntry).
 * Both Log overloads do nothing while LogEnabledFilter reports disabled.
 */
using System;
using System.Diagnostics;
using System.Threading;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;

using Nirvana.Core.Properties;
using Nirvana.Core.Common.Enums;

namespace Nirvana.Core.Common
{
    /// <summary>
    /// Application's logging component
    /// </summary>
    public static class Logging
    {
        /// <summary>
        /// Set once by the static constructor and read only by Log(LogEntry); true means at least
        /// one category source was missing or could not be checked.
        /// </summary>
        static readonly bool _sourcesDoNotExist;

        /// <summary>
        /// Initialize logging configuration
        /// </summary>
        static Logging()
        {
            // Stops at the first missing source, so the later sources are not queried after one
            // check has failed.
            foreach (var source in Enum.GetNames(typeof (LoggingCategory)))
            {
                try
                {
                    // Any exception thrown by the check is caught below and treated the same as a
                    // missing source.
                    bool sourceExists = EventLog.SourceExists(source);
                    // The OR keeps the flag true once it has been set.
                    _sourcesDoNotExist = _sourcesDoNotExist || !sourceExists;
                    if (_sourcesDoNotExist)
                    {
                        break;
                    }
                }
                catch
                {
                    _sourcesDoNotExist = true;
                    break;
                }
            }
        }

        #region Private and Internal Methods
        /// <summary>
        /// Return string of aknown object value.
        /// </summary>
        /// <param name="val">The object whose value should be returned.</param>
        /// <returns>Object's string representation.</returns>
        private static string StringOf(object val)
        {
            // A null value yields an empty string, so the exception wrappers still log an entry
            // when given a null exception.
            return val == null ? "" : val.ToString();
        }

        /// <summary>
        /// Applies args to formatSpec with the current UI culture, and returns formatSpec unchanged
        /// when there is nothing to format or formatting fails.
        /// </summary>
        private static string Format(string formatSpec, params object[] args)
        {
            // With no args the text is not parsed at all, so a message such as "Rate {0}%" logged
            // without arguments keeps its braces literally.
            if(args == null || args.Length == 0)
            {
                return formatSpec;
            }
            try
            {
                return string.Format(Thread.CurrentThread.CurrentUICulture, formatSpec, args);
            }
            catch (FormatException)
            {
                return formatSpec;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Publish a logging entry according to desired logging rules.
        /// </summary>
        /// <param name="le">Logging entry to publish.</param>
        public static void Log(LogEntry le)
        {
            // Checked here as well because callers may build a LogEntry themselves and call this
            // overload directly.
            var enabled = Logger.GetFilter<LogEnabledFilter>().Enabled;
            if (!enabled)
            {
                return;
            }

            //If the event sources were not created these might cause logging operations
            //to fail due to categories attribute not being found
            if (_sourcesDoNotExist)
            {
                // Overwrites the caller's own entry object, replacing whatever categories it
                // carried.
                le.Categories = new[] { Settings.Default.DefaultEventSource };
            }
            Logger.Write(le);
        }

        /// <summary>
        /// Create and submit a logging entry according to desired logging rules.
        /// </summary>
        public static void Log(string msg, LoggingCategory category, TraceEventType severity, int priority, params object[] args)
        {
            // Returning before the entry is built skips the formatting work when logging is
            // disabled.
            var enabled = Logger.GetFilter<LogEnabledFilter>().Enabled;
            if (!enabled)
            {
                return;
            }
            // EventId is fixed at -1 for every entry created by the convenience methods.
            Log(new LogEntry
                    {
                        EventId = -1,
                        Message = Format(msg, args),
                        Severity = severity,
                        Priority = priority,
                        Categories = new[] { category.ToString() }
                    }
                );
        }

        /// <summary>
        /// Create and submit an informational logging entry.
        /// </summary>
        public static void LogInfo(string message, LoggingCategory category, params object[] args)
        {
            // Priority comes from Settings, so each severity level has its own configured
            // priority.
            Log(message, category, TraceEventType.Information, Settings.Default.MinimumPriorityLogInfo, args);
        }

        /// <summary>
        /// The Framework, Application, Business and System wrappers only fix the LoggingCategory;
        /// severity and priority come from LogInfo, LogWarning or LogError.
        /// </summary>
        public static void LogFrameworkInfo(string message, params object[] args)
        {
            LogInfo(message, LoggingCategory.NirvanaFramework, args);
        }

        public static void LogApplicationInfo(string message, params object[] args)
        {
            LogInfo(message, LoggingCategory.NirvanaApplication, args);
        }

        public static void LogBusinessInfo(string message, params object[] args)
        {
            LogInfo(message, LoggingCategory.NirvanaBusiness, args);
        }

        public static void LogSystemInfo(string message, params object[] args)
        {
            LogInfo(message, LoggingCategory.NirvanaSystem, args);
        }

        /// <summary>
        /// Create and submit an warning logging entry.
        /// </summary>
        public static void LogWarning(string message, LoggingCategory category, params object[] args)
        {
            Log(message, category, TraceEventType.Warning, Settings.Default.MinimumPriorityLogWarning, args);
        }

        public static void LogFrameworkWarning(string message, params object[] args)
        {
            LogWarning(message, LoggingCategory.NirvanaFramework, args);
        }

        public static void LogApplicationWarning(string message, params object[] args)
        {
            LogWarning(message, LoggingCategory.NirvanaApplication, args);
        }

        public static void LogBusinessWarning(string message, params object[] args)
        {
            LogWarning(message, LoggingCategory.NirvanaBusiness, args);
        }

        public static void LogSystemWarning(string message, params object[] args)
        {
            LogWarning(message, LoggingCategory.NirvanaSystem, args);
        }

        /// <summary>
        /// Create and submit an error logging entry.
        /// </summary>
        public static void LogError(string message, LoggingCategory category, params object[] args)
        {
            Log(message, category, TraceEventType.Error, Settings.Default.MinimumPriorityLogError, args);
        }

        public static void LogFrameworkError(string message, params object[] args)
        {
            LogError(message, LoggingCategory.NirvanaFramework, args);
        }

        public static void LogApplicationError(string message, params object[] args)
        {
            LogError(message, LoggingCategory.NirvanaApplication, args);
        }

        public static void LogBusinessError(string message, params object[] args)
        {
            LogError(message, LoggingCategory.NirvanaBusiness, args);
        }

        public static void LogSystemError(string message, params object[] args)
        {
            LogError(message, LoggingCategory.NirvanaSystem, args);
        }

        /// <summary>
        /// The exception's ToString() text becomes the format spec, so args are applied to it;
        /// braces inside that text that break formatting make Format fall back to the raw text.
        /// </summary>
        public static void LogFrameworkException(Exception ex, params object[] args)
        {
            LogFrameworkError(StringOf(ex), args);
        }

        public static void LogApplicationException(Exception ex, params object[] args)
        {
            LogApplicationError(StringOf(ex), args);
        }

        public static void LogBusinessException(Exception ex, params object[] args)
        {
            LogBusinessError(StringOf(ex), args);
        }

        public static void LogSystemException(Exception ex, params object[] args)
        {
            // Only the System variant skips ThreadAbortException; the other exception wrappers log
            // it.
            if (ex is ThreadAbortException)
            {
                return;
            }
            LogSystemError(StringOf(ex), args);
        }
        #endregion
    }
}
