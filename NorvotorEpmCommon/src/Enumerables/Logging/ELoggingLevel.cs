/*
 * Logging levels valued as the matching TraceEventType members, so either converts to the other by
 * cast.
 */
using System.Diagnostics;

namespace Norvotor.Epm.Common.Enumerables.Logging
{
    public enum ELoggingLevel
    {
        Critical = TraceEventType.Critical,
        Error = TraceEventType.Error,
        Warning = TraceEventType.Warning,
        Information = TraceEventType.Information,
        Verbose = TraceEventType.Verbose
    }
}
