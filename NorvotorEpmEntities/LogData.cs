// Typed DataTables of the LogData area (job logging: requests, details, parameters), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.LogData {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LogRequestDataTable : TypedTableBase<LogRequestRow> {
        private DataColumn columnRequestId;
        private DataColumn columnModuleId;
        private DataColumn columnInstance;
        private DataColumn columnStartDate;
        private DataColumn columnEndDate;
        private DataColumn columnStatusCode;
        private DataColumn columnStatusMessage;
        private DataColumn columnInformationals;
        private DataColumn columnWarnings;
        private DataColumn columnErrors;
        private DataColumn columnCriticals;

        public LogRequestDataTable() {
            this.TableName = "LogRequest";
            this.Namespace = "http://norvotor.cz/LogData.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected LogRequestDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RequestIdColumn { get { return this.columnRequestId; } }
        public DataColumn ModuleIdColumn { get { return this.columnModuleId; } }
        public DataColumn InstanceColumn { get { return this.columnInstance; } }
        public DataColumn StartDateColumn { get { return this.columnStartDate; } }
        public DataColumn EndDateColumn { get { return this.columnEndDate; } }
        public DataColumn StatusCodeColumn { get { return this.columnStatusCode; } }
        public DataColumn StatusMessageColumn { get { return this.columnStatusMessage; } }
        public DataColumn InformationalsColumn { get { return this.columnInformationals; } }
        public DataColumn WarningsColumn { get { return this.columnWarnings; } }
        public DataColumn ErrorsColumn { get { return this.columnErrors; } }
        public DataColumn CriticalsColumn { get { return this.columnCriticals; } }

        public int Count { get { return this.Rows.Count; } }

        public LogRequestRow this[int index] { get { return ((LogRequestRow)(this.Rows[index])); } }

        public void AddLogRequestRow(LogRequestRow row) { this.Rows.Add(row); }

        public LogRequestRow NewLogRequestRow() { return ((LogRequestRow)(this.NewRow())); }

        public override DataTable Clone() {
            LogRequestDataTable cln = ((LogRequestDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new LogRequestDataTable(); }

        internal void InitVars() {
            this.columnRequestId = base.Columns["RequestId"];
            this.columnModuleId = base.Columns["ModuleId"];
            this.columnInstance = base.Columns["Instance"];
            this.columnStartDate = base.Columns["StartDate"];
            this.columnEndDate = base.Columns["EndDate"];
            this.columnStatusCode = base.Columns["StatusCode"];
            this.columnStatusMessage = base.Columns["StatusMessage"];
            this.columnInformationals = base.Columns["Informationals"];
            this.columnWarnings = base.Columns["Warnings"];
            this.columnErrors = base.Columns["Errors"];
            this.columnCriticals = base.Columns["Criticals"];
        }

        private void InitClass() {
            this.columnRequestId = new DataColumn("RequestId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnRequestId);
            this.columnModuleId = new DataColumn("ModuleId", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnModuleId);
            this.columnInstance = new DataColumn("Instance", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnInstance);
            this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDate);
            this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate);
            this.columnStatusCode = new DataColumn("StatusCode", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnStatusCode);
            this.columnStatusMessage = new DataColumn("StatusMessage", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStatusMessage);
            this.columnInformationals = new DataColumn("Informationals", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnInformationals);
            this.columnWarnings = new DataColumn("Warnings", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnWarnings);
            this.columnErrors = new DataColumn("Errors", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnErrors);
            this.columnCriticals = new DataColumn("Criticals", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnCriticals);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnRequestId }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LogRequestRow(builder); }

        protected override Type GetRowType() { return typeof(LogRequestRow); }
    }

    public partial class LogRequestRow : DataRow {
        private LogRequestDataTable tableLogRequest;

        internal LogRequestRow(DataRowBuilder rb) : base(rb) { this.tableLogRequest = ((LogRequestDataTable)(this.Table)); }
        public decimal RequestId {
            get { try { return ((decimal)(this[this.tableLogRequest.RequestIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequestId' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.RequestIdColumn] = value; }
        }
        public int ModuleId {
            get { try { return ((int)(this[this.tableLogRequest.ModuleIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModuleId' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.ModuleIdColumn] = value; }
        }
        public string Instance {
            get { try { return ((string)(this[this.tableLogRequest.InstanceColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Instance' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.InstanceColumn] = value; }
        }
        public DateTime StartDate {
            get { try { return ((DateTime)(this[this.tableLogRequest.StartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDate' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.StartDateColumn] = value; }
        }
        public DateTime EndDate {
            get { try { return ((DateTime)(this[this.tableLogRequest.EndDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.EndDateColumn] = value; }
        }
        public int StatusCode {
            get { try { return ((int)(this[this.tableLogRequest.StatusCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusCode' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.StatusCodeColumn] = value; }
        }
        public string StatusMessage {
            get { try { return ((string)(this[this.tableLogRequest.StatusMessageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusMessage' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.StatusMessageColumn] = value; }
        }
        public int Informationals {
            get { try { return ((int)(this[this.tableLogRequest.InformationalsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Informationals' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.InformationalsColumn] = value; }
        }
        public int Warnings {
            get { try { return ((int)(this[this.tableLogRequest.WarningsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Warnings' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.WarningsColumn] = value; }
        }
        public int Errors {
            get { try { return ((int)(this[this.tableLogRequest.ErrorsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Errors' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.ErrorsColumn] = value; }
        }
        public int Criticals {
            get { try { return ((int)(this[this.tableLogRequest.CriticalsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Criticals' in table 'LogRequest' is DBNull.", e); } }
            set { this[this.tableLogRequest.CriticalsColumn] = value; }
        }
        public bool IsEndDateNull() { return this.IsNull(this.tableLogRequest.EndDateColumn); }
        public void SetEndDateNull() { this[this.tableLogRequest.EndDateColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LogRequestListDataTable : TypedTableBase<LogRequestListRow> {
        private DataColumn columnRequestId;
        private DataColumn columnModuleId;
        private DataColumn columnModuleName;
        private DataColumn columnInstance;
        private DataColumn columnStartDate;
        private DataColumn columnEndDate;
        private DataColumn columnStatusCode;
        private DataColumn columnStatusMessage;
        private DataColumn columnInformationals;
        private DataColumn columnWarnings;
        private DataColumn columnErrors;
        private DataColumn columnCriticals;

        public LogRequestListDataTable() {
            this.TableName = "LogRequestList";
            this.Namespace = "http://norvotor.cz/LogData.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected LogRequestListDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RequestIdColumn { get { return this.columnRequestId; } }
        public DataColumn ModuleIdColumn { get { return this.columnModuleId; } }
        public DataColumn ModuleNameColumn { get { return this.columnModuleName; } }
        public DataColumn InstanceColumn { get { return this.columnInstance; } }
        public DataColumn StartDateColumn { get { return this.columnStartDate; } }
        public DataColumn EndDateColumn { get { return this.columnEndDate; } }
        public DataColumn StatusCodeColumn { get { return this.columnStatusCode; } }
        public DataColumn StatusMessageColumn { get { return this.columnStatusMessage; } }
        public DataColumn InformationalsColumn { get { return this.columnInformationals; } }
        public DataColumn WarningsColumn { get { return this.columnWarnings; } }
        public DataColumn ErrorsColumn { get { return this.columnErrors; } }
        public DataColumn CriticalsColumn { get { return this.columnCriticals; } }

        public int Count { get { return this.Rows.Count; } }

        public LogRequestListRow this[int index] { get { return ((LogRequestListRow)(this.Rows[index])); } }

        public void AddLogRequestListRow(LogRequestListRow row) { this.Rows.Add(row); }

        public LogRequestListRow NewLogRequestListRow() { return ((LogRequestListRow)(this.NewRow())); }

        public override DataTable Clone() {
            LogRequestListDataTable cln = ((LogRequestListDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new LogRequestListDataTable(); }

        internal void InitVars() {
            this.columnRequestId = base.Columns["RequestId"];
            this.columnModuleId = base.Columns["ModuleId"];
            this.columnModuleName = base.Columns["ModuleName"];
            this.columnInstance = base.Columns["Instance"];
            this.columnStartDate = base.Columns["StartDate"];
            this.columnEndDate = base.Columns["EndDate"];
            this.columnStatusCode = base.Columns["StatusCode"];
            this.columnStatusMessage = base.Columns["StatusMessage"];
            this.columnInformationals = base.Columns["Informationals"];
            this.columnWarnings = base.Columns["Warnings"];
            this.columnErrors = base.Columns["Errors"];
            this.columnCriticals = base.Columns["Criticals"];
        }

        private void InitClass() {
            this.columnRequestId = new DataColumn("RequestId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnRequestId);
            this.columnModuleId = new DataColumn("ModuleId", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnModuleId);
            this.columnModuleName = new DataColumn("ModuleName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnModuleName);
            this.columnInstance = new DataColumn("Instance", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnInstance);
            this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDate);
            this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate);
            this.columnStatusCode = new DataColumn("StatusCode", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnStatusCode);
            this.columnStatusMessage = new DataColumn("StatusMessage", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStatusMessage);
            this.columnInformationals = new DataColumn("Informationals", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnInformationals);
            this.columnWarnings = new DataColumn("Warnings", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnWarnings);
            this.columnErrors = new DataColumn("Errors", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnErrors);
            this.columnCriticals = new DataColumn("Criticals", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnCriticals);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnRequestId }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LogRequestListRow(builder); }

        protected override Type GetRowType() { return typeof(LogRequestListRow); }
    }

    public partial class LogRequestListRow : DataRow {
        private LogRequestListDataTable tableLogRequestList;

        internal LogRequestListRow(DataRowBuilder rb) : base(rb) { this.tableLogRequestList = ((LogRequestListDataTable)(this.Table)); }
        public decimal RequestId {
            get { try { return ((decimal)(this[this.tableLogRequestList.RequestIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequestId' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.RequestIdColumn] = value; }
        }
        public int ModuleId {
            get { try { return ((int)(this[this.tableLogRequestList.ModuleIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModuleId' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.ModuleIdColumn] = value; }
        }
        public string ModuleName {
            get { try { return ((string)(this[this.tableLogRequestList.ModuleNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModuleName' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.ModuleNameColumn] = value; }
        }
        public string Instance {
            get { try { return ((string)(this[this.tableLogRequestList.InstanceColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Instance' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.InstanceColumn] = value; }
        }
        public DateTime StartDate {
            get { try { return ((DateTime)(this[this.tableLogRequestList.StartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDate' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.StartDateColumn] = value; }
        }
        public DateTime EndDate {
            get { try { return ((DateTime)(this[this.tableLogRequestList.EndDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.EndDateColumn] = value; }
        }
        public int StatusCode {
            get { try { return ((int)(this[this.tableLogRequestList.StatusCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusCode' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.StatusCodeColumn] = value; }
        }
        public string StatusMessage {
            get { try { return ((string)(this[this.tableLogRequestList.StatusMessageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusMessage' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.StatusMessageColumn] = value; }
        }
        public int Informationals {
            get { try { return ((int)(this[this.tableLogRequestList.InformationalsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Informationals' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.InformationalsColumn] = value; }
        }
        public int Warnings {
            get { try { return ((int)(this[this.tableLogRequestList.WarningsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Warnings' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.WarningsColumn] = value; }
        }
        public int Errors {
            get { try { return ((int)(this[this.tableLogRequestList.ErrorsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Errors' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.ErrorsColumn] = value; }
        }
        public int Criticals {
            get { try { return ((int)(this[this.tableLogRequestList.CriticalsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Criticals' in table 'LogRequestList' is DBNull.", e); } }
            set { this[this.tableLogRequestList.CriticalsColumn] = value; }
        }
        public bool IsEndDateNull() { return this.IsNull(this.tableLogRequestList.EndDateColumn); }
        public void SetEndDateNull() { this[this.tableLogRequestList.EndDateColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LogDetailDataTable : TypedTableBase<LogDetailRow> {
        private DataColumn columnLogId;
        private DataColumn columnRequestId;
        private DataColumn columnTimeStamp;
        private DataColumn columnLoggingLevel;
        private DataColumn columnMessage;

        public LogDetailDataTable() {
            this.TableName = "LogDetail";
            this.Namespace = "http://norvotor.cz/LogData.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected LogDetailDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn LogIdColumn { get { return this.columnLogId; } }
        public DataColumn RequestIdColumn { get { return this.columnRequestId; } }
        public DataColumn TimeStampColumn { get { return this.columnTimeStamp; } }
        public DataColumn LoggingLevelColumn { get { return this.columnLoggingLevel; } }
        public DataColumn MessageColumn { get { return this.columnMessage; } }

        public int Count { get { return this.Rows.Count; } }

        public LogDetailRow this[int index] { get { return ((LogDetailRow)(this.Rows[index])); } }

        public void AddLogDetailRow(LogDetailRow row) { this.Rows.Add(row); }

        public LogDetailRow NewLogDetailRow() { return ((LogDetailRow)(this.NewRow())); }

        public override DataTable Clone() {
            LogDetailDataTable cln = ((LogDetailDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new LogDetailDataTable(); }

        internal void InitVars() {
            this.columnLogId = base.Columns["LogId"];
            this.columnRequestId = base.Columns["RequestId"];
            this.columnTimeStamp = base.Columns["TimeStamp"];
            this.columnLoggingLevel = base.Columns["LoggingLevel"];
            this.columnMessage = base.Columns["Message"];
        }

        private void InitClass() {
            this.columnLogId = new DataColumn("LogId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnLogId);
            this.columnRequestId = new DataColumn("RequestId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnRequestId);
            this.columnTimeStamp = new DataColumn("TimeStamp", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnTimeStamp);
            this.columnLoggingLevel = new DataColumn("LoggingLevel", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLoggingLevel);
            this.columnMessage = new DataColumn("Message", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnMessage);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LogDetailRow(builder); }

        protected override Type GetRowType() { return typeof(LogDetailRow); }
    }

    public partial class LogDetailRow : DataRow {
        private LogDetailDataTable tableLogDetail;

        internal LogDetailRow(DataRowBuilder rb) : base(rb) { this.tableLogDetail = ((LogDetailDataTable)(this.Table)); }
        public decimal LogId {
            get { try { return ((decimal)(this[this.tableLogDetail.LogIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LogId' in table 'LogDetail' is DBNull.", e); } }
            set { this[this.tableLogDetail.LogIdColumn] = value; }
        }
        public decimal RequestId {
            get { try { return ((decimal)(this[this.tableLogDetail.RequestIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequestId' in table 'LogDetail' is DBNull.", e); } }
            set { this[this.tableLogDetail.RequestIdColumn] = value; }
        }
        public DateTime TimeStamp {
            get { try { return ((DateTime)(this[this.tableLogDetail.TimeStampColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimeStamp' in table 'LogDetail' is DBNull.", e); } }
            set { this[this.tableLogDetail.TimeStampColumn] = value; }
        }
        public int LoggingLevel {
            get { try { return ((int)(this[this.tableLogDetail.LoggingLevelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LoggingLevel' in table 'LogDetail' is DBNull.", e); } }
            set { this[this.tableLogDetail.LoggingLevelColumn] = value; }
        }
        public string Message {
            get { try { return ((string)(this[this.tableLogDetail.MessageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Message' in table 'LogDetail' is DBNull.", e); } }
            set { this[this.tableLogDetail.MessageColumn] = value; }
        }
        public bool IsMessageNull() { return this.IsNull(this.tableLogDetail.MessageColumn); }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LogParameterDataTable : TypedTableBase<LogParameterRow> {
        private DataColumn columnRequestId;
        private DataColumn columnName;
        private DataColumn columnValue;

        public LogParameterDataTable() {
            this.TableName = "LogParameter";
            this.Namespace = "http://norvotor.cz/LogData.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected LogParameterDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RequestIdColumn { get { return this.columnRequestId; } }
        public DataColumn NameColumn { get { return this.columnName; } }
        public DataColumn ValueColumn { get { return this.columnValue; } }

        public int Count { get { return this.Rows.Count; } }

        public LogParameterRow this[int index] { get { return ((LogParameterRow)(this.Rows[index])); } }

        public void AddLogParameterRow(LogParameterRow row) { this.Rows.Add(row); }

        public LogParameterRow NewLogParameterRow() { return ((LogParameterRow)(this.NewRow())); }

        public override DataTable Clone() {
            LogParameterDataTable cln = ((LogParameterDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new LogParameterDataTable(); }

        internal void InitVars() {
            this.columnRequestId = base.Columns["RequestId"];
            this.columnName = base.Columns["Name"];
            this.columnValue = base.Columns["Value"];
        }

        private void InitClass() {
            this.columnRequestId = new DataColumn("RequestId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnRequestId);
            this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnName);
            this.columnValue = new DataColumn("Value", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnValue);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LogParameterRow(builder); }

        protected override Type GetRowType() { return typeof(LogParameterRow); }
    }

    public partial class LogParameterRow : DataRow {
        private LogParameterDataTable tableLogParameter;

        internal LogParameterRow(DataRowBuilder rb) : base(rb) { this.tableLogParameter = ((LogParameterDataTable)(this.Table)); }
        public decimal RequestId {
            get { try { return ((decimal)(this[this.tableLogParameter.RequestIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequestId' in table 'LogParameter' is DBNull.", e); } }
            set { this[this.tableLogParameter.RequestIdColumn] = value; }
        }
        public string Name {
            get { try { return ((string)(this[this.tableLogParameter.NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'LogParameter' is DBNull.", e); } }
            set { this[this.tableLogParameter.NameColumn] = value; }
        }
        public string Value {
            get { try { return ((string)(this[this.tableLogParameter.ValueColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Value' in table 'LogParameter' is DBNull.", e); } }
            set { this[this.tableLogParameter.ValueColumn] = value; }
        }
        public bool IsValueNull() { return this.IsNull(this.tableLogParameter.ValueColumn); }
    }

}
