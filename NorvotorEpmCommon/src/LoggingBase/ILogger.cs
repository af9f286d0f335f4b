/*
 * Contract for writing a formatted message at a logging level.
 */
using Norvotor.Epm.Common.Enumerables.Logging;

namespace Norvotor.Epm.LoggingBase
{
    public interface ILogger
    {
        void Write(ELoggingLevel level, string message, params object[] args);
    }
}
