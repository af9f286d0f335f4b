/*
 * Writes an exception to the batch context's logger as one text line. The line holds the message
 * and stack trace, one level of inner exception, and SOAP detail XML when present.
 */
using System;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.Utils
{
    public static class ExceptionToDorbenorLogger
    {
        /// <summary>
        /// Defaults to the Critical level.
        /// </summary>
        public static void LogException(Exception eX, Norvotor.Epm.Context.Context batchContext)
        {
            LogException(eX, batchContext, Common.Enumerables.Logging.ELoggingLevel.Critical);
        }

        public static void LogException(Exception eX, Norvotor.Epm.Context.Context batchContext, Common.Enumerables.Logging.ELoggingLevel errorLevel)
        {
            // All the work is inside a try whose catch is empty, so a failure while logging,
            // including a null context, never reaches the caller.
            try
            {
                // Null parts become empty strings so the format calls below always get a value.
                var message = eX.Message != null ? eX.Message : string.Empty;
                var stack = eX.StackTrace != null ? eX.StackTrace : string.Empty;
                var innerMessage = (eX.InnerException != null && eX.InnerException.Message != null) ? eX.InnerException.Message : string.Empty;
                var innerStack = (eX.InnerException != null && eX.InnerException.StackTrace != null) ? eX.InnerException.StackTrace : string.Empty;

                var errorString = string.Format("EXCEPTION: {0} STACKTRACE: {1}", message, stack);
                // The inner exception is added only when it has a message; deeper inner exceptions
                // are not included.
                if (!string.IsNullOrEmpty(innerMessage))
                {
                    errorString += string.Format("    INNEREXCEPTION: {0} INNERSTACKTRACE: {1}", innerMessage, innerStack);
                }

                // For SOAP faults the detail XML is appended, since it can carry details that the
                // message does not.
                if (eX is System.Web.Services.Protocols.SoapException)
                {
                    var soapException = eX as System.Web.Services.Protocols.SoapException;
                    if (soapException.Detail != null && soapException.Detail.InnerXml != null)
                    {
                        errorString += string.Format("    SOAPEXCEPTION DATA: {0}", soapException.Detail.InnerXml);
                    }
                }

                batchContext.Logger.Write(errorLevel, errorString);
            }
            catch (Exception) { }
        }
    }
}
