// Stand-in for Norvotor.Epm.Services.WebServiceTimeSheet.WebServiceTimeSheetServiceAgent, the project's wrapper over Project
// Server's PSI TimeSheet service. Timesheets live in the stand-in's timesheet tables (stubs/ProjectServer/db) of the instance's
// database: ReadTimesheet reads a header and its lines, PrepareTimesheetLine completes new lines from their assignment, and
// QueueUpdateTimesheet writes the lines (the queue runs the job at once and records it). Calls run as the impersonated user.
using System;
using System.Linq;
using Norvotor.Epm.Common.Configuration;
using Npgsql;
using ProjectServerPsi;

namespace Norvotor.Epm.Services.WebServiceTimeSheet
{
    public class WebServiceTimeSheetServiceAgent
    {
        private readonly string _connectionString;
        private string _impersonatedAccount;

        public WebServiceTimeSheetServiceAgent(string pwaUrl, string epmConfigPath)
        {
            _connectionString = new Instance(pwaUrl, epmConfigPath).ConnectionString;
        }

        public void SetImpersonationContext(bool isWindowsUser, string userAccount, Guid resourceUid, Guid userUid, Guid siteId, string lcid)
        {
            if (string.IsNullOrEmpty(userAccount) || resourceUid == Guid.Empty) throw ProjectServerStore.Error("GeneralSecurityAccessDenied");
            _impersonatedAccount = userAccount;
        }

        public TimesheetDataSet ReadTimesheet(Guid tsUid)
        {
            var timesheet = new TimesheetDataSet();
            using (var connection = Open())
            {
                Read(connection, timesheet.Headers, "select ts_uid, res_uid, wprd_uid, ts_name, ts_status_enum::smallint from msp_timesheets where ts_uid = @ts", tsUid);
                if (timesheet.Headers.Count == 0) throw ProjectServerStore.Error("TimesheetNotFound");
                Read(connection, timesheet.Lines, "select ts_line_uid, ts_uid, assn_uid, proj_uid, task_uid, coalesce(ts_line_class_uid, '00000000-0000-0000-0000-000000000000'), ts_line_status::smallint, ts_line_validation_type::smallint, ts_line_cached_assign_name, ts_line_cached_proj_name, '', '', '' from msp_timesheet_lines where ts_uid = @ts", tsUid);
            }
            timesheet.AcceptChanges();
            return timesheet;
        }

        /// <summary>New lines get their project and task from their assignment; an unknown assignment is a PSI error.</summary>
        public void PrepareTimesheetLine(Guid tsUid, ref TimesheetDataSet timesheet, Guid[] lineUids)
        {
            using (var connection = Open())
                foreach (var line in timesheet.Lines.Where(l => lineUids.Contains(l.TS_LINE_UID)))
                    using (var command = new NpgsqlCommand("select proj_uid, task_uid from msp_assignments where assn_uid = @a", connection))
                    {
                        command.Parameters.AddWithValue("a", line.ASSN_UID);
                        using (var reader = command.ExecuteReader())
                        {
                            if (!reader.Read()) throw ProjectServerStore.Error("TimesheetLineInvalidAssignment");
                            line.PROJ_UID = reader.GetGuid(0);
                            line.TASK_UID = reader.GetGuid(1);
                        }
                    }
        }

        public void QueueUpdateTimesheet(Guid jobUid, Guid tsUid, TimesheetDataSet timesheet)
        {
            if (_impersonatedAccount == null) throw ProjectServerStore.Error("GeneralSecurityAccessDenied");
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var line in timesheet.Lines.Where(l => l.RowState == System.Data.DataRowState.Added))
                    Run(connection, "insert into msp_timesheet_lines values (@l, @ts, @a, @p, @t, @s, @v, @n, @pn, @c)", new object[] { line.TS_LINE_UID, tsUid,
                        line.ASSN_UID, line.PROJ_UID, line.TASK_UID, (int)line.TS_LINE_STATUS, (int)line.TS_LINE_VALIDATION_TYPE, line.TS_LINE_CACHED_ASSIGN_NAME, line.TS_LINE_CACHED_PROJ_NAME, line.TS_LINE_CLASS_UID });
                Run(connection, "insert into msp_queue_jobs (job_uid, ts_uid, msg_type) values (@l, @ts, 'TimesheetUpdate')", new object[] { jobUid, tsUid });
                transaction.Commit();
            }
            timesheet.AcceptChanges();
        }

        private NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(_connectionString);
            connection.Open();
            return connection;
        }

        private static void Read(NpgsqlConnection connection, System.Data.DataTable table, string sql, Guid tsUid)
        {
            using (var command = new NpgsqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("ts", tsUid);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        table.Rows.Add(values.Select((v, i) => v is short ? (object)(byte)(short)v : v).ToArray());
                    }
            }
        }

        private static void Run(NpgsqlConnection connection, string sql, object[] values)
        {
            var names = new[] { "l", "ts", "a", "p", "t", "s", "v", "n", "pn", "c" };
            using (var command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue(names[i], values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
    }
}
