/*
 * Traces messages and the contents of DataRows, DataTables and DataSets to one shared file
 * listener, whose file comes from the TraceFile parameter of the EPM config file. AddTraceListener
 * must run first: until it sets a listener, DoTrace is false and each Trace method returns before
 * formatting anything. All use of the listener is serialized on SyncRoot. EpmTraceListener puts
 * the time, process, thread and user name in front of each line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Constants;

namespace Norvotor.Epm.Common.Utility
{
    /// <summary>
    /// Tracing to the file named by the TraceFile parameter of the EPM config file; nothing is traced when it is not set.
    /// </summary>
    public class EpmTracing
    {
        private static readonly object SyncRoot = new object();
        private static EpmTraceListener _listener;

        public static Func<string> GetCurrentUsername = GetCurrentUsernameLocal;

        public static bool DoTrace
        {
            get { return _listener != null; }
        }

        public static void AddTraceListener(string epmConfigPath)
        {
            // The config file is read before the lock is taken, so a load that throws leaves the
            // current listener as it was.
            string traceFile = Instance.GetParameter(XDocument.Load(Instance.GetConfigFile(epmConfigPath)).Root, ParameterNames.TraceFile);
            lock (SyncRoot)
            {
                // The same file name keeps the open listener, so repeated calls do not reopen the
                // file; any other name closes the old listener first, which releases its file.
                if (_listener != null && _listener.FileName == traceFile) return;
                if (_listener != null) _listener.Close();
                _listener = string.IsNullOrEmpty(traceFile) ? null : new EpmTraceListener(traceFile);
            }
        }

        public static void TraceMessage(string message, params object[] args)
        {
            if (!DoTrace) return;
            // Formats only when arguments are given, so a message holding braces but no args, such
            // as "{x}", is written unchanged instead of throwing a FormatException.
            string text = args == null || args.Length == 0 ? message : string.Format(message, args);
            lock (SyncRoot)
            {
                // Checked again inside the lock because AddTraceListener may have cleared the
                // listener after the DoTrace check.
                if (_listener != null) _listener.WriteLine(text, GetCurrentUsername());
            }
        }

        public static void TraceDataRow(DataRow row)
        {
            if (DoTrace) TraceMessage(FormatRow(row));
        }

        public static void TraceDataRows(IEnumerable<DataRow> rows)
        {
            if (DoTrace) TraceMessage(string.Join(Environment.NewLine, rows.Select(FormatRow)));
        }

        public static void TraceDataTable(DataTable table)
        {
            // Writes a header such as "Orders (2 rows)", then one FormatRow line per row.
            if (DoTrace) TraceMessage("{0} ({1} rows){2}{3}", table.TableName, table.Rows.Count, Environment.NewLine, string.Join(Environment.NewLine, table.Rows.Cast<DataRow>().Select(FormatRow)));
        }

        public static void TraceDataSet(DataSet dataSet)
        {
            if (!DoTrace) return;
            TraceMessage("DataSet {0}", dataSet.DataSetName);
            foreach (DataTable table in dataSet.Tables) TraceDataTable(table);
        }

        public static void FlushTracing()
        {
            lock (SyncRoot)
            {
                if (_listener != null) _listener.Flush();
            }
        }

        protected static string GetCurrentUsernameLocal()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        private static string FormatRow(DataRow row)
        {
            var text = new StringBuilder(row.Table.TableName).Append(" [").Append(row.RowState).Append("]");
            // A deleted row has no current version, so reading Default would throw; Original gives
            // the values it had before the delete. A row is written as, for example, "Orders
            // [Modified] Id='5' Name='x'".
            DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
            foreach (DataColumn column in row.Table.Columns)
                text.AppendFormat(" {0}='{1}'", column.ColumnName, row[column, version]);
            return text.ToString();
        }
    }

    /// <summary>
    /// Writes each trace line with its time, process, thread and user.
    /// </summary>
    public class EpmTraceListener : TextWriterTraceListener
    {
        public string FileName { get; private set; }

        public EpmTraceListener(string fileName)
            : base(fileName)
        {
            FileName = fileName;
        }

        public void WriteLine(string message, string userName)
        {
            // Fields are separated by '|': time with milliseconds, process id, managed thread id,
            // user name, then the message.
            WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}|{1}|{2}|{3}|{4}", DateTime.Now, Process.GetCurrentProcess().Id,
                System.Threading.Thread.CurrentThread.ManagedThreadId, userName, message));
        }
    }
}
