namespace Norvotor.Epm.Business.Logging
{
    using System;
    using System.Collections.Generic;
    using Norvotor.Epm.Common.Enumerables.Logging;
    using Norvotor.Epm.LoggingBase;

    /// <summary>
    /// The ILogger a job's Context carries: opens a log request (DORBENOR) with the job's parameters, writes every message
    /// as a detail of that request and counts them per level; Finalize closes the request with its status and the counts.
    /// </summary>
    public class DorbenorLogger : ILogger
    {
        private readonly string _instanceUrl;
        private readonly string _epmConfigPath;
        private int _informationals, _warnings, _errors, _criticals;

        /// <summary>
        /// Each instance opens its own log request at construction. Parameters are stored only when
        /// there is at least one.
        /// </summary>
        public DorbenorLogger(string instanceUrl, string epmConfigPath, int moduleID, string instance, Dictionary<string, object> parameters)
        {
            _instanceUrl = instanceUrl;
            _epmConfigPath = epmConfigPath;
            RequestId = LoggingFacade.CreateLogRequest(instanceUrl, epmConfigPath, moduleID, instance, DateTime.Now);
            if (parameters != null && parameters.Count > 0)
                LoggingFacade.CreateLogParameters(instanceUrl, epmConfigPath, parameters, RequestId);
        }

        public decimal RequestId { get; private set; }

        /// <summary>The lowest level written (Verbose writes everything).</summary>
        public ELoggingLevel Level { get; set; } = ELoggingLevel.Information;

        public int Errors { get { return _errors + _criticals; } }

        public void Write(ELoggingLevel level, string message, params object[] args)
        {
            // Counting happens before the level filter, so Close reports messages that Level kept
            // out of the log. Other levels, such as Verbose, are never counted.
            switch (level)
            {
                case ELoggingLevel.Critical: _criticals++; break;
                case ELoggingLevel.Error: _errors++; break;
                case ELoggingLevel.Warning: _warnings++; break;
                case ELoggingLevel.Information: _informationals++; break;
            }
            // A message is written only when its level value is not greater than Level.
            if (level > Level) return;
            // Without args the message skips string.Format, so braces in it are written as they
            // are.
            var text = args != null && args.Length > 0 ? string.Format(message, args) : message;
            LoggingFacade.CreateLogDetail(_instanceUrl, _epmConfigPath, RequestId, DateTime.Now, (int)level, text);
        }

        /// <summary>Closes the request: status 0 "Run complete." when nothing failed, else 1 with the number of errors.</summary>
        public void Close(string statusMessage = null)
        {
            // Criticals count as errors. For example, 2 errors and 1 critical give status 1 and
            // "Run completed with 3 error(s).".
            var failed = Errors > 0;
            LoggingFacade.FinalizeLoggingRequest(_instanceUrl, _epmConfigPath, RequestId, DateTime.Now, failed ? 1 : 0,
                statusMessage ?? (failed ? string.Format("Run completed with {0} error(s).", Errors) : "Run complete."),
                _informationals, _warnings, _errors, _criticals);
        }
    }
}
