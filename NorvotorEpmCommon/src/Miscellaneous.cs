using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Norvotor.Epm.Common
{
    public static class Miscellaneous
    {
        public const string EventSource = "NORVOTOR EPM";
        public const string ErrorLogFileName = "EPM2010_Error.log";
        private const string Caption = "NORVOTOR Customizations";

        /// <summary>
        /// Writes the exception to the error log in the local directory (a path that ends with its separator, as the message files are read)
        /// and to the application event log where there is one.
        /// </summary>
        public static void WriteToEventLog(string localDirectory, Exception ex)
        {
            // The file is written first and outside the try, so a file failure throws. A failing
            // event log is swallowed, and the file keeps the entry.
            string entry = AppendToErrorLog(localDirectory, ex.ToString());
            try
            {
                EventLog.WriteEntry(EventSource, entry, EventLogEntryType.Error);
            }
            catch (Exception)
            {
                // no event log, or no right to create the source: the error log file holds the entry
            }
        }

        /// <summary>Writes a message (a setting that could not be applied, ...) to the error log in the local directory.</summary>
        public static void WriteToEventLog(string localDirectory, string message)
        {
            AppendToErrorLog(localDirectory, message);
        }

        private static string AppendToErrorLog(string localDirectory, string text)
        {
            // Local time to the second, then the text, then a line break, so each entry ends its
            // own line.
            string entry = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, text, Environment.NewLine);
            // The folder name is concatenated, not combined. "C:\epm" without a trailing separator
            // writes "C:\epmEPM2010_Error.log". The file is created when absent, but the folder
            // must exist.
            System.IO.File.AppendAllText(localDirectory + ErrorLogFileName, entry);
            return entry;
        }

        public static void ShowMsg(string message)
        {
            MessageBox.Show(message, Caption);
        }

        public static void ShowInformational(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string message)
        {
            ShowError(message, Caption);
        }

        public static void ShowError(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Keeps the whole users of a ", " separated list that fit in maxLength characters; "..." marks that users were left out.
        /// </summary>
        public static string StripScExecutionUsers(string executionUsers, int maxLength)
        {
            // Null gives an empty string. Text at or under maxLength is returned unchanged.
            if (string.IsNullOrEmpty(executionUsers) || executionUsers.Length <= maxLength) return executionUsers ?? string.Empty;
            // The search runs backward from maxLength, so the list is cut at the last separator
            // found. "ann, bob, carl" with maxLength 6 gives "ann...".
            int cut = executionUsers.LastIndexOf(", ", maxLength, StringComparison.Ordinal);
            // With no separator, or one at position 0, the text is cut hard at maxLength. The
            // result can be up to 3 characters longer than maxLength.
            return (cut > 0 ? executionUsers.Substring(0, cut) : executionUsers.Substring(0, maxLength)) + "...";
        }
    }
}
