/*
 * Routes Enterprise Library trace output to System.Diagnostics.Trace. TraceData formats LogEntry
 * data with the configured Formatter and writes other data in its string form. Both paths end in
 * WriteLine, which writes to Trace.
 */
using System.Diagnostics;
using System.Threading;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Nirvana.Core.Configuration.Listeners
{
    internal class DebugTraceListener : CustomTraceListener
    {
        #region Private Methods
        private static string StringOf(object val)
        {
            // Null becomes an empty string, and other values are formatted with the current UI
            // culture.
            return val == null ? "" : Format("{0}", val);
        }

        private static string Format(string formatSpec, params object[] args)
        {
            return string.Format(Thread.CurrentThread.CurrentUICulture, formatSpec, args);
        }
        #endregion

        public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
        {
            var entry = data as LogEntry;
            // Data that is not a LogEntry, or a listener with no Formatter configured, falls back
            // to the plain string form.
            if (entry != null && Formatter != null)
            {
                WriteLine(Formatter.Format(entry));
            }
            else
            {
                WriteLine(StringOf(data));
            }
        }

        public override void Write(string message)
        {
            Trace.Write(message);
        }

        public override void WriteLine(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
