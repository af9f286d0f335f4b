// TableAdapters of the job log (DORBENOR logging): requests with their status counts, details and parameters.
namespace Norvotor.Epm.Data.Logging.LogDataTableAdapters
{
    using System;
    using System.Data;
    using Norvotor.Epm.Entities.LogData;

    public partial class LogRequestTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Internal so that LogRequestListTableAdapter can reuse it. Every column carries the r.
        /// alias, so any query built on it must alias log_request as r.
        /// </summary>
        internal const string Columns = "r.requestid, r.moduleid, r.instance, r.startdate, r.enddate, r.statuscode, r.statusmessage, r.informationals, r.warnings, r.errors, r.criticals";

        public LogRequestTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>Creates a request and returns its id.</summary>
        public virtual decimal InsertRequest(int moduleID, string instance, DateTime startDate, DateTime? endDate, int? statusCode,
            string statusMessage, int informationals, int warnings, int errors, int criticals)
        {
            // The casts on @p3 and @p4 give PostgreSQL a type for the nullable end date and status
            // code when they are passed as null. The returning clause hands back the new
            // requestid, and the (decimal) unboxing requires it to arrive as a decimal.
            return (decimal)Scalar("insert into log_request (moduleid, instance, startdate, enddate, statuscode, statusmessage, informationals, warnings, errors, criticals) " +
                "values (@p0, @p1, @p2, @p3::timestamp, @p4::int, @p5, @p6, @p7, @p8, @p9) returning requestid",
                moduleID, instance, startDate, endDate, statusCode, statusMessage, informationals, warnings, errors, criticals);
        }

        public virtual int UpdateRequest(decimal requestID, DateTime endDate, int statusCode, string statusMessage, int informationals, int warnings, int errors, int criticals)
        {
            // requestID is bound to @p0 and used only in the where clause; the remaining arguments
            // map in order to @p1..@p7.
            return Execute("update log_request set enddate = @p1, statuscode = @p2, statusmessage = @p3, informationals = @p4, warnings = @p5, errors = @p6, criticals = @p7 where requestid = @p0",
                requestID, endDate, statusCode, statusMessage, informationals, warnings, errors, criticals);
        }

        public virtual LogRequestDataTable GetRequestByRequestID(decimal requestID)
        {
            // The returned table is empty when no request has that id.
            return Fill(new LogRequestDataTable(), "select " + Columns + " from log_request r where r.requestid = @p0", requestID);
        }
    }

    public partial class LogRequestListTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// The left join keeps requests whose moduleid has no row in module, leaving their
        /// modulename null. The trailing space lets a where or order by clause be appended
        /// directly.
        /// </summary>
        private const string Select = "select " + LogRequestTableAdapter.Columns + ", m.modulename from log_request r left join module m on m.moduleid = r.moduleid ";

        public LogRequestListTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual LogRequestListDataTable GetData()
        {
            // Newest start first; requestid breaks ties between requests with the same startdate.
            return Fill(new LogRequestListDataTable(), Select + "order by r.startdate desc, r.requestid desc");
        }

        /// <summary>The requests started from startDate up to the end of endDate, of one module (null or 0 for all).</summary>
        public virtual LogRequestListDataTable GetLogRequestListBySearchCriteria(DateTime? startDate, DateTime? endDate, int? moduleID)
        {
            // A null argument switches its filter off. endDate is cut to midnight and SQL adds one
            // day, so the whole end day matches: an endDate at 15:30 admits starts up to, but not
            // including, the next midnight. coalesce makes a moduleID of 0 act like null. The
            // (object)null branches let each conditional yield either a boxed value or null.
            return Fill(new LogRequestListDataTable(), Select + "where (@p0::timestamp is null or r.startdate >= @p0::timestamp) " +
                "and (@p1::timestamp is null or r.startdate < @p1::timestamp + interval '1 day') and (coalesce(@p2::int, 0) = 0 or r.moduleid = @p2::int) " +
                "order by r.startdate desc, r.requestid desc", startDate.HasValue ? startDate.Value : (object)null,
                endDate.HasValue ? endDate.Value.Date : (object)null, moduleID.HasValue ? moduleID.Value : (object)null);
        }
    }

    public partial class LogDetailTableAdapter : TableAdapterBase
    {
        public LogDetailTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual LogDetailDataTable GetLogDetailListByRequestId(decimal requestID)
        {
            return Fill(new LogDetailDataTable(), "select logid, requestid, timestamp, logginglevel, message from log_detail where requestid = @p0 order by logid", requestID);
        }

        /// <summary>Inserts the added details (their LogId comes from the database).</summary>
        public virtual int Update(LogDetailDataTable dataTable)
        {
            int count = 0;
            // Only rows in the Added state are inserted. Modified and deleted rows are skipped, so
            // this never changes or removes existing log details.
            foreach (LogDetailRow row in dataTable.Rows)
            {
                if (row.RowState != DataRowState.Added) continue;
                // The generated logid comes back through returning and is stored on the row.
                // IsMessageNull guards the read, because a typed row throws when a DBNull column
                // is read.
                row.LogId = (decimal)Scalar("insert into log_detail (requestid, timestamp, logginglevel, message) values (@p0, @p1, @p2, @p3) returning logid",
                    row.RequestId, row.TimeStamp, row.LoggingLevel, row.IsMessageNull() ? null : row.Message);
                // Marks the row Unchanged, so a later Update call does not insert it a second
                // time.
                row.AcceptChanges();
                count++;
            }
            // The count covers inserted rows only, not every row in the table.
            return count;
        }
    }

    public partial class LogParameterTableAdapter : TableAdapterBase
    {
        public LogParameterTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual LogParameterDataTable GetLogParameterListByRequestId(decimal requestID)
        {
            return Fill(new LogParameterDataTable(), "select requestid, name, value from log_parameter where requestid = @p0 order by name", requestID);
        }

        public virtual int Update(LogParameterDataTable dataTable)
        {
            int count = 0;
            // Same Added-only rule and AcceptChanges step as the log-detail Update, but no
            // generated key is read back.
            foreach (LogParameterRow row in dataTable.Rows)
            {
                if (row.RowState != DataRowState.Added) continue;
                // The count adds up what Execute returns for each insert rather than counting
                // rows.
                count += Execute("insert into log_parameter (requestid, name, value) values (@p0, @p1, @p2)", row.RequestId, row.Name, row.IsValueNull() ? null : row.Value);
                row.AcceptChanges();
            }
            return count;
        }
    }
}
