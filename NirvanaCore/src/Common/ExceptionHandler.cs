using System;
using System.Globalization;
using Nirvana.Core.Properties;

namespace Nirvana.Core.Common
{
    /// <summary>
    ///     This class takes care of an exception and turns it into something
    ///     that the transaction context should understand, namely a message
    ///     context object. We will do some special handling if the
    ///     message context isn't discovered in the exception and in that case it
    ///     will log the whole exception information (deep logging). The idea is to
    ///     have all not understood exceptions on the view layer logged.
    /// </summary>
    public static class ExceptionHandler
    {
        #region Constants

        private const string _unexpectedError = "ERR_002";

        #endregion

        /// <summary>
        ///     Logs an exception so that it will be possible to associate it with
        ///     the user's error code
        /// </summary>
        private static string LogException(Exception ex)
        {
            // Machine name plus local time to the millisecond, shaped like
            // MACHINE_yyyyMMdd.HHmmss.fff; two errors on one machine in the same millisecond share
            // an identifier.
            string identifier = String.Format(CultureInfo.CurrentCulture, "{0}_{1}", 
                System.Environment.MachineName, DateTime.Now.ToString("yyyyMMdd.HHmmss.fff", CultureInfo.CurrentCulture));

            //Need to add a new exception with the info we want to log
            string msg = "Unexpected System Exception : {0}";
            // The wrapper gives the log entry fixed text with the original as its inner exception,
            // and the identifier ties the entry to the one the user sees.
            Logging.LogSystemException(new Exception(msg, ex),
                identifier);
            return identifier;
        }

        /// <summary>
        ///     Converts an exception to a message context or business exception
        /// </summary>
        /// <param name="ex">The exception being converted.</param>
        public static MessageContext ExceptionToMessageContext(Exception ex)
        {
            //We want to see if it is a secure exception
            FrameworkException fe = ex as FrameworkException;
            MessageContext mc;

            if (fe != null)
            {
                // This is either a security or business exception
                // get the message context associated
                if (fe.MessageContext != null)
                {
                    // The exception's own context is returned, so messages a caller adds also land
                    // in it.
                    return fe.MessageContext;
                }

                //If the context hasn't been set, just add the message
                mc = new MessageContext();
                // Without a context, the exception's Message becomes the error code.
                mc.AddErrorMessage(fe.Message);
                return mc;
            }

            //
            //we did not find the message context from the exception we got, log the whole exception stuff
            //and show a generic message so that the application is told what to throw to the front view
            //
            MessageContext returnMc = new MessageContext();

            // Both branches log the exception. Masking shows only a generic code with the
            // identifier; otherwise the full exception text becomes the code.
            if (Settings.Default.MaskGeneralExceptions)
            {
                returnMc.AddErrorMessage(_unexpectedError, LogException(ex));
            }
            else
            {
                returnMc.AddErrorMessage(ex.ToString(), LogException(ex));
            }

            return returnMc;
        }
    }
}
