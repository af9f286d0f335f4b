using System;

namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// Represents formatted entries from the eventLog.
    /// </summary>
    public interface IEventLogInfo
    {
        /// <summary>
        /// One event log entry flattened to plain values; EntryType is held as text.
        /// </summary>
        int EntryId { get; set; }
        String EntryType { get; set; }
        DateTime TimeGenerated { get; set; }
        String UserName { get; set; }
        String MachineName { get; set; }
        String Message { get; set; }
    }
}
