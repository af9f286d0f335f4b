/*
 * Checks the Common library's file-based helpers: the offline message reader with its language
 * fallback and error log, password encryption round trips, reading an instance from the EPM config
 * file, and tracing to a file named in that config. Tests that write files get their own temporary
 * directory, so their message, config and log files never meet, while Here points at the test
 * output directory that holds the shipped config and message files.
 */
using System;
using System.Data;
using System.IO;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Utility;
using Xunit;
using File = System.IO.File;

namespace Norvotor.Epm.Common.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// TrimEnd and then appending the separator leaves exactly one trailing separator, since
        /// the helpers are given directories that file names are appended to directly.
        /// </summary>
        private static readonly string Here = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        private static string TempDirectory()
        {
            // The "N" format gives a dash-free name; the trailing separator lets callers append
            // file names.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void OfflineMessageIsReadByIdAndLanguageWithEnglishFallback()
        {
            string dir = TempDirectory();
            // The file holds message 100 in two languages and no message 101.
            File.WriteAllText(dir + Constants.Configuration.OfflineMessageFileName,
                "<config><parameter id=\"100\"><value lcid=\"1033\">copied {0}</value><value lcid=\"1043\">gekopieerd {0}</value></parameter></config>");

            Assert.Equal("gekopieerd {0}", MessageReaders.OfflineMessageReader(dir, OfflineMessages.Message0100, 1043));
            // LCID 1036 has no value, so the reader falls back to the 1033 text.
            Assert.Equal("copied {0}", MessageReaders.OfflineMessageReader(dir, OfflineMessages.Message0100, 1036));
            // An id absent from the file gives an empty string, not an exception.
            Assert.Equal(string.Empty, MessageReaders.OfflineMessageReader(dir, OfflineMessages.Message0101, 1033));
        }

        [Fact]
        public void ShippedOfflineMessageFileHoldsEveryMessage()
        {
            // Every member of OfflineMessages must have non-empty English text in the shipped
            // file.
            foreach (OfflineMessages message in Enum.GetValues(typeof(OfflineMessages)))
                Assert.NotEqual(string.Empty, MessageReaders.OfflineMessageReader(Here, message, 1033));
        }

        [Fact]
        public void MissingOfflineMessageFileIsLoggedAndGivesEmptyText()
        {
            string dir = TempDirectory();
            Assert.Equal(string.Empty, MessageReaders.OfflineMessageReader(dir, OfflineMessages.Message0100, 1033));
            // With no message file, the reader writes an error log into the same directory naming
            // the file it looked for.
            Assert.Contains(Constants.Configuration.OfflineMessageFileName, File.ReadAllText(dir + Miscellaneous.ErrorLogFileName));
        }

        [Fact]
        public void PasswordSurvivesEncryptionAndBadInputIsReported()
        {
            string encrypted = PwEncrypt.Encrypt("s3cret!");
            Assert.NotEqual("s3cret!", encrypted);
            Assert.Equal("s3cret!", PwEncrypt.Decrypt(encrypted));
            // Input that is not Base64 does not throw; the error comes back as text starting with
            // "Wrong Input.".
            Assert.StartsWith("Wrong Input.", PwEncrypt.Decrypt("not base64"));
        }

        [Fact]
        public void InstanceIsReadFromTheEpmConfigFile()
        {
            // An upper-case scheme and a trailing slash still match the configured instance, and
            // InstancePwaUrl comes back lower-case without the slash.
            var instance = new Instance("HTTPS://localhost:8443/pwa/", Here);
            Assert.Equal("https://localhost:8443/pwa", instance.InstancePwaUrl);
            Assert.Contains("Database=norvotor_epm", instance.ConnectionString);
            Assert.Equal(TimeSpan.FromMinutes(10), instance.InstanceTransactionTimeout);

            // The one-argument constructor takes the full path of the config file and must resolve
            // the same instance.
            Assert.Equal(instance.InstanceUrl, new Instance(Here + Constants.Configuration.ConfigFileName).InstanceUrl);
            // A URL that matches no configured instance throws ApplicationException.
            Assert.Throws<ApplicationException>(() => new Instance("https://other/pwa", Here));
        }

        [Fact]
        public void TracingWritesMessagesAndTablesToTheConfiguredFile()
        {
            string dir = TempDirectory();
            string traceFile = dir + "trace.log";
            File.WriteAllText(dir + Constants.Configuration.ConfigFileName,
                "<config><parameter name=\"TraceFile\">" + traceFile + "</parameter></config>");

            EpmTracing.AddTraceListener(dir);
            var table = new DataTable("Budget");
            table.Columns.Add("Code");
            table.Rows.Add("STA-1");
            EpmTracing.TraceMessage("checked {0}", "task 7");
            EpmTracing.TraceDataTable(table);
            EpmTracing.FlushTracing();

            // The config is rewritten without TraceFile and the listener added again, which turns
            // DoTrace off; the flush above must already have written the file that is read below.
            File.WriteAllText(dir + Constants.Configuration.ConfigFileName, "<config/>");
            EpmTracing.AddTraceListener(dir);
            Assert.False(EpmTracing.DoTrace);

            string text = File.ReadAllText(traceFile);
            Assert.Contains("checked task 7", text);
            // Table rows are traced as Column='value' pairs.
            Assert.Contains("Code='STA-1'", text);
        }
    }
}
