// Typed DataTables of the TsValidationChecks area (timesheet and approval validation: rules, assignment details, budget code and OBS information, settings, labels), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.TsValidationChecks {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class RulesInfoDataTable : TypedTableBase<RulesInfoRow> {
        private DataColumn columnname;
        private DataColumn columnlevel;

        public RulesInfoDataTable() {
            this.TableName = "RulesInfo";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected RulesInfoDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn nameColumn { get { return this.columnname; } }
        public DataColumn levelColumn { get { return this.columnlevel; } }

        public int Count { get { return this.Rows.Count; } }

        public RulesInfoRow this[int index] { get { return ((RulesInfoRow)(this.Rows[index])); } }

        public void AddRulesInfoRow(RulesInfoRow row) { this.Rows.Add(row); }

        public void RemoveRulesInfoRow(RulesInfoRow row) { this.Rows.Remove(row); }

        public RulesInfoRow NewRulesInfoRow() { return ((RulesInfoRow)(this.NewRow())); }

        public override DataTable Clone() {
            RulesInfoDataTable cln = ((RulesInfoDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new RulesInfoDataTable(); }

        internal void InitVars() {
            this.columnname = base.Columns["name"];
            this.columnlevel = base.Columns["level"];
        }

        private void InitClass() {
            this.columnname = new DataColumn("name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnname);
            this.columnlevel = new DataColumn("level", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnlevel);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RulesInfoRow(builder); }

        protected override Type GetRowType() { return typeof(RulesInfoRow); }
    }

    public partial class RulesInfoRow : DataRow {
        private RulesInfoDataTable tableRulesInfo;

        internal RulesInfoRow(DataRowBuilder rb) : base(rb) { this.tableRulesInfo = ((RulesInfoDataTable)(this.Table)); }
        public string name {
            get { try { return ((string)(this[this.tableRulesInfo.nameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'name' in table 'RulesInfo' is DBNull.", e); } }
            set { this[this.tableRulesInfo.nameColumn] = value; }
        }
        public int level {
            get { try { return ((int)(this[this.tableRulesInfo.levelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'level' in table 'RulesInfo' is DBNull.", e); } }
            set { this[this.tableRulesInfo.levelColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class AssignmentTableDataTable : TypedTableBase<AssignmentTableRow> {
        private DataColumn columnASSN_UID;

        public AssignmentTableDataTable() {
            this.TableName = "AssignmentTable";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected AssignmentTableDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }

        public int Count { get { return this.Rows.Count; } }

        public AssignmentTableRow this[int index] { get { return ((AssignmentTableRow)(this.Rows[index])); } }

        public void AddAssignmentTableRow(AssignmentTableRow row) { this.Rows.Add(row); }

        public void RemoveAssignmentTableRow(AssignmentTableRow row) { this.Rows.Remove(row); }

        public AssignmentTableRow NewAssignmentTableRow() { return ((AssignmentTableRow)(this.NewRow())); }

        public AssignmentTableRow FindByASSN_UID(Guid aSSN_UID) { return ((AssignmentTableRow)(this.Rows.Find(new object[] { aSSN_UID }))); }

        public AssignmentTableRow AddAssignmentTableRow(Guid aSSN_UID) {
            AssignmentTableRow row = ((AssignmentTableRow)(this.NewRow()));
            row.ASSN_UID = aSSN_UID;
            this.Rows.Add(row);
            return row;
        }

        public override DataTable Clone() {
            AssignmentTableDataTable cln = ((AssignmentTableDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new AssignmentTableDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnASSN_UID }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AssignmentTableRow(builder); }

        protected override Type GetRowType() { return typeof(AssignmentTableRow); }
    }

    public partial class AssignmentTableRow : DataRow {
        private AssignmentTableDataTable tableAssignmentTable;

        internal AssignmentTableRow(DataRowBuilder rb) : base(rb) { this.tableAssignmentTable = ((AssignmentTableDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableAssignmentTable.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'AssignmentTable' is DBNull.", e); } }
            set { this[this.tableAssignmentTable.ASSN_UIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class AssignmentUidsDataTable : TypedTableBase<AssignmentUidsRow> {
        private DataColumn columnAssn_UIDs;

        public AssignmentUidsDataTable() {
            this.TableName = "AssignmentUids";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected AssignmentUidsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn Assn_UIDsColumn { get { return this.columnAssn_UIDs; } }

        public int Count { get { return this.Rows.Count; } }

        public AssignmentUidsRow this[int index] { get { return ((AssignmentUidsRow)(this.Rows[index])); } }

        public void AddAssignmentUidsRow(AssignmentUidsRow row) { this.Rows.Add(row); }

        public void RemoveAssignmentUidsRow(AssignmentUidsRow row) { this.Rows.Remove(row); }

        public AssignmentUidsRow NewAssignmentUidsRow() { return ((AssignmentUidsRow)(this.NewRow())); }

        public AssignmentUidsRow AddAssignmentUidsRow(Guid assn_UIDs) {
            AssignmentUidsRow row = ((AssignmentUidsRow)(this.NewRow()));
            row.Assn_UIDs = assn_UIDs;
            this.Rows.Add(row);
            return row;
        }

        public override DataTable Clone() {
            AssignmentUidsDataTable cln = ((AssignmentUidsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new AssignmentUidsDataTable(); }

        internal void InitVars() {
            this.columnAssn_UIDs = base.Columns["Assn_UIDs"];
        }

        private void InitClass() {
            this.columnAssn_UIDs = new DataColumn("Assn_UIDs", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnAssn_UIDs);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AssignmentUidsRow(builder); }

        protected override Type GetRowType() { return typeof(AssignmentUidsRow); }
    }

    public partial class AssignmentUidsRow : DataRow {
        private AssignmentUidsDataTable tableAssignmentUids;

        internal AssignmentUidsRow(DataRowBuilder rb) : base(rb) { this.tableAssignmentUids = ((AssignmentUidsDataTable)(this.Table)); }
        public Guid Assn_UIDs {
            get { try { return ((Guid)(this[this.tableAssignmentUids.Assn_UIDsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Assn_UIDs' in table 'AssignmentUids' is DBNull.", e); } }
            set { this[this.tableAssignmentUids.Assn_UIDsColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class JsGridTableTypeDataTable : TypedTableBase<JsGridTableTypeRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnDate;
        private DataColumn columnWork;

        public JsGridTableTypeDataTable() {
            this.TableName = "JsGridTableType";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected JsGridTableTypeDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn DateColumn { get { return this.columnDate; } }
        public DataColumn WorkColumn { get { return this.columnWork; } }

        public int Count { get { return this.Rows.Count; } }

        public JsGridTableTypeRow this[int index] { get { return ((JsGridTableTypeRow)(this.Rows[index])); } }

        public void AddJsGridTableTypeRow(JsGridTableTypeRow row) { this.Rows.Add(row); }

        public void RemoveJsGridTableTypeRow(JsGridTableTypeRow row) { this.Rows.Remove(row); }

        public JsGridTableTypeRow NewJsGridTableTypeRow() { return ((JsGridTableTypeRow)(this.NewRow())); }

        public JsGridTableTypeRow AddJsGridTableTypeRow(Guid aSSN_UID, DateTime date, decimal work) {
            JsGridTableTypeRow row = ((JsGridTableTypeRow)(this.NewRow()));
            row.ASSN_UID = aSSN_UID;
            row.Date = date;
            row.Work = work;
            this.Rows.Add(row);
            return row;
        }

        public override DataTable Clone() {
            JsGridTableTypeDataTable cln = ((JsGridTableTypeDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new JsGridTableTypeDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnDate = base.Columns["Date"];
            this.columnWork = base.Columns["Work"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnDate = new DataColumn("Date", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnDate);
            this.columnWork = new DataColumn("Work", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnWork);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new JsGridTableTypeRow(builder); }

        protected override Type GetRowType() { return typeof(JsGridTableTypeRow); }
    }

    public partial class JsGridTableTypeRow : DataRow {
        private JsGridTableTypeDataTable tableJsGridTableType;

        internal JsGridTableTypeRow(DataRowBuilder rb) : base(rb) { this.tableJsGridTableType = ((JsGridTableTypeDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableJsGridTableType.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'JsGridTableType' is DBNull.", e); } }
            set { this[this.tableJsGridTableType.ASSN_UIDColumn] = value; }
        }
        public DateTime Date {
            get { try { return ((DateTime)(this[this.tableJsGridTableType.DateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Date' in table 'JsGridTableType' is DBNull.", e); } }
            set { this[this.tableJsGridTableType.DateColumn] = value; }
        }
        public decimal Work {
            get { try { return ((decimal)(this[this.tableJsGridTableType.WorkColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Work' in table 'JsGridTableType' is DBNull.", e); } }
            set { this[this.tableJsGridTableType.WorkColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class AssignmentDataDataTable : TypedTableBase<AssignmentDataRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnRES_UID;
        private DataColumn columnDate;
        private DataColumn columnActualWork;

        public AssignmentDataDataTable() {
            this.TableName = "AssignmentData";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected AssignmentDataDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
        public DataColumn DateColumn { get { return this.columnDate; } }
        public DataColumn ActualWorkColumn { get { return this.columnActualWork; } }

        public int Count { get { return this.Rows.Count; } }

        public AssignmentDataRow this[int index] { get { return ((AssignmentDataRow)(this.Rows[index])); } }

        public void AddAssignmentDataRow(AssignmentDataRow row) { this.Rows.Add(row); }

        public void RemoveAssignmentDataRow(AssignmentDataRow row) { this.Rows.Remove(row); }

        public AssignmentDataRow NewAssignmentDataRow() { return ((AssignmentDataRow)(this.NewRow())); }

        public override DataTable Clone() {
            AssignmentDataDataTable cln = ((AssignmentDataDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new AssignmentDataDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnRES_UID = base.Columns["RES_UID"];
            this.columnDate = base.Columns["Date"];
            this.columnActualWork = base.Columns["ActualWork"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnRES_UID = new DataColumn("RES_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnRES_UID);
            this.columnDate = new DataColumn("Date", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnDate);
            this.columnActualWork = new DataColumn("ActualWork", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnActualWork);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AssignmentDataRow(builder); }

        protected override Type GetRowType() { return typeof(AssignmentDataRow); }
    }

    public partial class AssignmentDataRow : DataRow {
        private AssignmentDataDataTable tableAssignmentData;

        internal AssignmentDataRow(DataRowBuilder rb) : base(rb) { this.tableAssignmentData = ((AssignmentDataDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableAssignmentData.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'AssignmentData' is DBNull.", e); } }
            set { this[this.tableAssignmentData.ASSN_UIDColumn] = value; }
        }
        public Guid RES_UID {
            get { try { return ((Guid)(this[this.tableAssignmentData.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'AssignmentData' is DBNull.", e); } }
            set { this[this.tableAssignmentData.RES_UIDColumn] = value; }
        }
        public DateTime Date {
            get { try { return ((DateTime)(this[this.tableAssignmentData.DateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Date' in table 'AssignmentData' is DBNull.", e); } }
            set { this[this.tableAssignmentData.DateColumn] = value; }
        }
        public decimal ActualWork {
            get { try { return ((decimal)(this[this.tableAssignmentData.ActualWorkColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ActualWork' in table 'AssignmentData' is DBNull.", e); } }
            set { this[this.tableAssignmentData.ActualWorkColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable : TypedTableBase<SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnPROJ_UID;

        public SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable() {
            this.TableName = "SP_PWA_Rules_GetProjUIDs_ByAssnUIDtable";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn PROJ_UIDColumn { get { return this.columnPROJ_UID; } }

        public int Count { get { return this.Rows.Count; } }

        public SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow this[int index] { get { return ((SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow)(this.Rows[index])); } }

        public void AddSP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow(SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow row) { this.Rows.Add(row); }

        public void RemoveSP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow(SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow row) { this.Rows.Remove(row); }

        public SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow NewSP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow() { return ((SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow)(this.NewRow())); }

        public override DataTable Clone() {
            SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable cln = ((SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnPROJ_UID = base.Columns["PROJ_UID"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnPROJ_UID = new DataColumn("PROJ_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnPROJ_UID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow(builder); }

        protected override Type GetRowType() { return typeof(SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow); }
    }

    public partial class SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow : DataRow {
        private SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable tableSP_PWA_Rules_GetProjUIDs_ByAssnUIDtable;

        internal SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableRow(DataRowBuilder rb) : base(rb) { this.tableSP_PWA_Rules_GetProjUIDs_ByAssnUIDtable = ((SP_PWA_Rules_GetProjUIDs_ByAssnUIDtableDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableSP_PWA_Rules_GetProjUIDs_ByAssnUIDtable.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'SP_PWA_Rules_GetProjUIDs_ByAssnUIDtable' is DBNull.", e); } }
            set { this[this.tableSP_PWA_Rules_GetProjUIDs_ByAssnUIDtable.ASSN_UIDColumn] = value; }
        }
        public Guid PROJ_UID {
            get { try { return ((Guid)(this[this.tableSP_PWA_Rules_GetProjUIDs_ByAssnUIDtable.PROJ_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PROJ_UID' in table 'SP_PWA_Rules_GetProjUIDs_ByAssnUIDtable' is DBNull.", e); } }
            set { this[this.tableSP_PWA_Rules_GetProjUIDs_ByAssnUIDtable.PROJ_UIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable : TypedTableBase<SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnPROJ_UID;
        private DataColumn columnRES_UID;

        public SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable() {
            this.TableName = "SP_PWA_Rules_GetAssnDetails_ByAssnUIDtable";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn PROJ_UIDColumn { get { return this.columnPROJ_UID; } }
        public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }

        public int Count { get { return this.Rows.Count; } }

        public SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow this[int index] { get { return ((SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow)(this.Rows[index])); } }

        public void AddSP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow(SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow row) { this.Rows.Add(row); }

        public void RemoveSP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow(SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow row) { this.Rows.Remove(row); }

        public SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow NewSP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow() { return ((SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow)(this.NewRow())); }

        public override DataTable Clone() {
            SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable cln = ((SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnPROJ_UID = base.Columns["PROJ_UID"];
            this.columnRES_UID = base.Columns["RES_UID"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnPROJ_UID = new DataColumn("PROJ_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnPROJ_UID);
            this.columnRES_UID = new DataColumn("RES_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnRES_UID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow(builder); }

        protected override Type GetRowType() { return typeof(SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow); }
    }

    public partial class SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow : DataRow {
        private SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable;

        internal SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableRow(DataRowBuilder rb) : base(rb) { this.tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable = ((SP_PWA_Rules_GetAssnDetails_ByAssnUIDtableDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'SP_PWA_Rules_GetAssnDetails_ByAssnUIDtable' is DBNull.", e); } }
            set { this[this.tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable.ASSN_UIDColumn] = value; }
        }
        public Guid PROJ_UID {
            get { try { return ((Guid)(this[this.tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable.PROJ_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PROJ_UID' in table 'SP_PWA_Rules_GetAssnDetails_ByAssnUIDtable' is DBNull.", e); } }
            set { this[this.tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable.PROJ_UIDColumn] = value; }
        }
        public Guid RES_UID {
            get { try { return ((Guid)(this[this.tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'SP_PWA_Rules_GetAssnDetails_ByAssnUIDtable' is DBNull.", e); } }
            set { this[this.tableSP_PWA_Rules_GetAssnDetails_ByAssnUIDtable.RES_UIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceUidByAssnUidDataTable : TypedTableBase<ResourceUidByAssnUidRow> {
        private DataColumn columnRES_UID;

        public ResourceUidByAssnUidDataTable() {
            this.TableName = "ResourceUidByAssnUid";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceUidByAssnUidDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceUidByAssnUidRow this[int index] { get { return ((ResourceUidByAssnUidRow)(this.Rows[index])); } }

        public void AddResourceUidByAssnUidRow(ResourceUidByAssnUidRow row) { this.Rows.Add(row); }

        public void RemoveResourceUidByAssnUidRow(ResourceUidByAssnUidRow row) { this.Rows.Remove(row); }

        public ResourceUidByAssnUidRow NewResourceUidByAssnUidRow() { return ((ResourceUidByAssnUidRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceUidByAssnUidDataTable cln = ((ResourceUidByAssnUidDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceUidByAssnUidDataTable(); }

        internal void InitVars() {
            this.columnRES_UID = base.Columns["RES_UID"];
        }

        private void InitClass() {
            this.columnRES_UID = new DataColumn("RES_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnRES_UID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceUidByAssnUidRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceUidByAssnUidRow); }
    }

    public partial class ResourceUidByAssnUidRow : DataRow {
        private ResourceUidByAssnUidDataTable tableResourceUidByAssnUid;

        internal ResourceUidByAssnUidRow(DataRowBuilder rb) : base(rb) { this.tableResourceUidByAssnUid = ((ResourceUidByAssnUidDataTable)(this.Table)); }
        public Guid RES_UID {
            get { try { return ((Guid)(this[this.tableResourceUidByAssnUid.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'ResourceUidByAssnUid' is DBNull.", e); } }
            set { this[this.tableResourceUidByAssnUid.RES_UIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceUidByUserAccountDataTable : TypedTableBase<ResourceUidByUserAccountRow> {
        private DataColumn columnRES_UID;

        public ResourceUidByUserAccountDataTable() {
            this.TableName = "ResourceUidByUserAccount";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceUidByUserAccountDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceUidByUserAccountRow this[int index] { get { return ((ResourceUidByUserAccountRow)(this.Rows[index])); } }

        public void AddResourceUidByUserAccountRow(ResourceUidByUserAccountRow row) { this.Rows.Add(row); }

        public void RemoveResourceUidByUserAccountRow(ResourceUidByUserAccountRow row) { this.Rows.Remove(row); }

        public ResourceUidByUserAccountRow NewResourceUidByUserAccountRow() { return ((ResourceUidByUserAccountRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceUidByUserAccountDataTable cln = ((ResourceUidByUserAccountDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceUidByUserAccountDataTable(); }

        internal void InitVars() {
            this.columnRES_UID = base.Columns["RES_UID"];
        }

        private void InitClass() {
            this.columnRES_UID = new DataColumn("RES_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnRES_UID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceUidByUserAccountRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceUidByUserAccountRow); }
    }

    public partial class ResourceUidByUserAccountRow : DataRow {
        private ResourceUidByUserAccountDataTable tableResourceUidByUserAccount;

        internal ResourceUidByUserAccountRow(DataRowBuilder rb) : base(rb) { this.tableResourceUidByUserAccount = ((ResourceUidByUserAccountDataTable)(this.Table)); }
        public Guid RES_UID {
            get { try { return ((Guid)(this[this.tableResourceUidByUserAccount.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'ResourceUidByUserAccount' is DBNull.", e); } }
            set { this[this.tableResourceUidByUserAccount.RES_UIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class PreviousTimeSheetsDataTable : TypedTableBase<PreviousTimeSheetsRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnDay;
        private DataColumn columnActual_Work_Total;

        public PreviousTimeSheetsDataTable() {
            this.TableName = "PreviousTimeSheets";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected PreviousTimeSheetsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn DayColumn { get { return this.columnDay; } }
        public DataColumn Actual_Work_TotalColumn { get { return this.columnActual_Work_Total; } }

        public int Count { get { return this.Rows.Count; } }

        public PreviousTimeSheetsRow this[int index] { get { return ((PreviousTimeSheetsRow)(this.Rows[index])); } }

        public void AddPreviousTimeSheetsRow(PreviousTimeSheetsRow row) { this.Rows.Add(row); }

        public void RemovePreviousTimeSheetsRow(PreviousTimeSheetsRow row) { this.Rows.Remove(row); }

        public PreviousTimeSheetsRow NewPreviousTimeSheetsRow() { return ((PreviousTimeSheetsRow)(this.NewRow())); }

        public override DataTable Clone() {
            PreviousTimeSheetsDataTable cln = ((PreviousTimeSheetsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new PreviousTimeSheetsDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnDay = base.Columns["Day"];
            this.columnActual_Work_Total = base.Columns["Actual_Work_Total"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnDay = new DataColumn("Day", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnDay);
            this.columnActual_Work_Total = new DataColumn("Actual_Work_Total", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnActual_Work_Total);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PreviousTimeSheetsRow(builder); }

        protected override Type GetRowType() { return typeof(PreviousTimeSheetsRow); }
    }

    public partial class PreviousTimeSheetsRow : DataRow {
        private PreviousTimeSheetsDataTable tablePreviousTimeSheets;

        internal PreviousTimeSheetsRow(DataRowBuilder rb) : base(rb) { this.tablePreviousTimeSheets = ((PreviousTimeSheetsDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tablePreviousTimeSheets.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'PreviousTimeSheets' is DBNull.", e); } }
            set { this[this.tablePreviousTimeSheets.ASSN_UIDColumn] = value; }
        }
        public DateTime Day {
            get { try { return ((DateTime)(this[this.tablePreviousTimeSheets.DayColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Day' in table 'PreviousTimeSheets' is DBNull.", e); } }
            set { this[this.tablePreviousTimeSheets.DayColumn] = value; }
        }
        public decimal Actual_Work_Total {
            get { try { return ((decimal)(this[this.tablePreviousTimeSheets.Actual_Work_TotalColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Actual_Work_Total' in table 'PreviousTimeSheets' is DBNull.", e); } }
            set { this[this.tablePreviousTimeSheets.Actual_Work_TotalColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceSettingsDataTable : TypedTableBase<ResourceSettingsRow> {
        private DataColumn columnResourceName;
        private DataColumn columnMinHoursPerDay;
        private DataColumn columnMaxHoursPerDay;
        private DataColumn columnMaxHoursPerweek;
        private DataColumn columnWorkingTimePerWeek;
        private DataColumn columnAssignmentPercentage;

        public ResourceSettingsDataTable() {
            this.TableName = "ResourceSettings";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceSettingsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ResourceNameColumn { get { return this.columnResourceName; } }
        public DataColumn MinHoursPerDayColumn { get { return this.columnMinHoursPerDay; } }
        public DataColumn MaxHoursPerDayColumn { get { return this.columnMaxHoursPerDay; } }
        public DataColumn MaxHoursPerweekColumn { get { return this.columnMaxHoursPerweek; } }
        public DataColumn WorkingTimePerWeekColumn { get { return this.columnWorkingTimePerWeek; } }
        public DataColumn AssignmentPercentageColumn { get { return this.columnAssignmentPercentage; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceSettingsRow this[int index] { get { return ((ResourceSettingsRow)(this.Rows[index])); } }

        public void AddResourceSettingsRow(ResourceSettingsRow row) { this.Rows.Add(row); }

        public void RemoveResourceSettingsRow(ResourceSettingsRow row) { this.Rows.Remove(row); }

        public ResourceSettingsRow NewResourceSettingsRow() { return ((ResourceSettingsRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceSettingsDataTable cln = ((ResourceSettingsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceSettingsDataTable(); }

        internal void InitVars() {
            this.columnResourceName = base.Columns["ResourceName"];
            this.columnMinHoursPerDay = base.Columns["MinHoursPerDay"];
            this.columnMaxHoursPerDay = base.Columns["MaxHoursPerDay"];
            this.columnMaxHoursPerweek = base.Columns["MaxHoursPerweek"];
            this.columnWorkingTimePerWeek = base.Columns["WorkingTimePerWeek"];
            this.columnAssignmentPercentage = base.Columns["AssignmentPercentage"];
        }

        private void InitClass() {
            this.columnResourceName = new DataColumn("ResourceName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnResourceName);
            this.columnMinHoursPerDay = new DataColumn("MinHoursPerDay", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnMinHoursPerDay);
            this.columnMaxHoursPerDay = new DataColumn("MaxHoursPerDay", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnMaxHoursPerDay);
            this.columnMaxHoursPerweek = new DataColumn("MaxHoursPerweek", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnMaxHoursPerweek);
            this.columnWorkingTimePerWeek = new DataColumn("WorkingTimePerWeek", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnWorkingTimePerWeek);
            this.columnAssignmentPercentage = new DataColumn("AssignmentPercentage", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnAssignmentPercentage);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceSettingsRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceSettingsRow); }
    }

    public partial class ResourceSettingsRow : DataRow {
        private ResourceSettingsDataTable tableResourceSettings;

        internal ResourceSettingsRow(DataRowBuilder rb) : base(rb) { this.tableResourceSettings = ((ResourceSettingsDataTable)(this.Table)); }
        public string ResourceName {
            get { try { return ((string)(this[this.tableResourceSettings.ResourceNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceName' in table 'ResourceSettings' is DBNull.", e); } }
            set { this[this.tableResourceSettings.ResourceNameColumn] = value; }
        }
        public decimal MinHoursPerDay {
            get { try { return ((decimal)(this[this.tableResourceSettings.MinHoursPerDayColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MinHoursPerDay' in table 'ResourceSettings' is DBNull.", e); } }
            set { this[this.tableResourceSettings.MinHoursPerDayColumn] = value; }
        }
        public decimal MaxHoursPerDay {
            get { try { return ((decimal)(this[this.tableResourceSettings.MaxHoursPerDayColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MaxHoursPerDay' in table 'ResourceSettings' is DBNull.", e); } }
            set { this[this.tableResourceSettings.MaxHoursPerDayColumn] = value; }
        }
        public decimal MaxHoursPerweek {
            get { try { return ((decimal)(this[this.tableResourceSettings.MaxHoursPerweekColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MaxHoursPerweek' in table 'ResourceSettings' is DBNull.", e); } }
            set { this[this.tableResourceSettings.MaxHoursPerweekColumn] = value; }
        }
        public decimal WorkingTimePerWeek {
            get { try { return ((decimal)(this[this.tableResourceSettings.WorkingTimePerWeekColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WorkingTimePerWeek' in table 'ResourceSettings' is DBNull.", e); } }
            set { this[this.tableResourceSettings.WorkingTimePerWeekColumn] = value; }
        }
        public decimal AssignmentPercentage {
            get { try { return ((decimal)(this[this.tableResourceSettings.AssignmentPercentageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'AssignmentPercentage' in table 'ResourceSettings' is DBNull.", e); } }
            set { this[this.tableResourceSettings.AssignmentPercentageColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class BudgetCodeInfoDataTable : TypedTableBase<BudgetCodeInfoRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnTask_ID;
        private DataColumn columnTask_Name;
        private DataColumn columnBudgetCode;
        private DataColumn columnBC_exists;
        private DataColumn columnBC_Isvalid;
        private DataColumn columnBC_Lowestlevel;
        private DataColumn columnBC_status;
        private DataColumn columnBC_startTimeRegistrationPeriod;
        private DataColumn columnBC_endTimeRegistrationPeriod;
        private DataColumn columnCheckBudget;

        public BudgetCodeInfoDataTable() {
            this.TableName = "BudgetCodeInfo";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected BudgetCodeInfoDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn Task_IDColumn { get { return this.columnTask_ID; } }
        public DataColumn Task_NameColumn { get { return this.columnTask_Name; } }
        public DataColumn BudgetCodeColumn { get { return this.columnBudgetCode; } }
        public DataColumn BC_existsColumn { get { return this.columnBC_exists; } }
        public DataColumn BC_IsvalidColumn { get { return this.columnBC_Isvalid; } }
        public DataColumn BC_LowestlevelColumn { get { return this.columnBC_Lowestlevel; } }
        public DataColumn BC_statusColumn { get { return this.columnBC_status; } }
        public DataColumn BC_startTimeRegistrationPeriodColumn { get { return this.columnBC_startTimeRegistrationPeriod; } }
        public DataColumn BC_endTimeRegistrationPeriodColumn { get { return this.columnBC_endTimeRegistrationPeriod; } }
        public DataColumn CheckBudgetColumn { get { return this.columnCheckBudget; } }

        public int Count { get { return this.Rows.Count; } }

        public BudgetCodeInfoRow this[int index] { get { return ((BudgetCodeInfoRow)(this.Rows[index])); } }

        public void AddBudgetCodeInfoRow(BudgetCodeInfoRow row) { this.Rows.Add(row); }

        public void RemoveBudgetCodeInfoRow(BudgetCodeInfoRow row) { this.Rows.Remove(row); }

        public BudgetCodeInfoRow NewBudgetCodeInfoRow() { return ((BudgetCodeInfoRow)(this.NewRow())); }

        public override DataTable Clone() {
            BudgetCodeInfoDataTable cln = ((BudgetCodeInfoDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new BudgetCodeInfoDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnTask_ID = base.Columns["Task_ID"];
            this.columnTask_Name = base.Columns["Task_Name"];
            this.columnBudgetCode = base.Columns["BudgetCode"];
            this.columnBC_exists = base.Columns["BC_exists"];
            this.columnBC_Isvalid = base.Columns["BC_Isvalid"];
            this.columnBC_Lowestlevel = base.Columns["BC_Lowestlevel"];
            this.columnBC_status = base.Columns["BC_status"];
            this.columnBC_startTimeRegistrationPeriod = base.Columns["BC_startTimeRegistrationPeriod"];
            this.columnBC_endTimeRegistrationPeriod = base.Columns["BC_endTimeRegistrationPeriod"];
            this.columnCheckBudget = base.Columns["CheckBudget"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnTask_ID = new DataColumn("Task_ID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnTask_ID);
            this.columnTask_Name = new DataColumn("Task_Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTask_Name);
            this.columnBudgetCode = new DataColumn("BudgetCode", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetCode);
            this.columnBC_exists = new DataColumn("BC_exists", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnBC_exists);
            this.columnBC_Isvalid = new DataColumn("BC_Isvalid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnBC_Isvalid);
            this.columnBC_Lowestlevel = new DataColumn("BC_Lowestlevel", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnBC_Lowestlevel);
            this.columnBC_status = new DataColumn("BC_status", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBC_status);
            this.columnBC_startTimeRegistrationPeriod = new DataColumn("BC_startTimeRegistrationPeriod", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnBC_startTimeRegistrationPeriod);
            this.columnBC_endTimeRegistrationPeriod = new DataColumn("BC_endTimeRegistrationPeriod", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnBC_endTimeRegistrationPeriod);
            this.columnCheckBudget = new DataColumn("CheckBudget", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCheckBudget);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BudgetCodeInfoRow(builder); }

        protected override Type GetRowType() { return typeof(BudgetCodeInfoRow); }
    }

    public partial class BudgetCodeInfoRow : DataRow {
        private BudgetCodeInfoDataTable tableBudgetCodeInfo;

        internal BudgetCodeInfoRow(DataRowBuilder rb) : base(rb) { this.tableBudgetCodeInfo = ((BudgetCodeInfoDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableBudgetCodeInfo.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.ASSN_UIDColumn] = value; }
        }
        public int Task_ID {
            get { try { return ((int)(this[this.tableBudgetCodeInfo.Task_IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Task_ID' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.Task_IDColumn] = value; }
        }
        public string Task_Name {
            get { try { return ((string)(this[this.tableBudgetCodeInfo.Task_NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Task_Name' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.Task_NameColumn] = value; }
        }
        public string BudgetCode {
            get { try { return ((string)(this[this.tableBudgetCodeInfo.BudgetCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCode' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.BudgetCodeColumn] = value; }
        }
        public int BC_exists {
            get { try { return ((int)(this[this.tableBudgetCodeInfo.BC_existsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BC_exists' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.BC_existsColumn] = value; }
        }
        public bool BC_Isvalid {
            get { try { return ((bool)(this[this.tableBudgetCodeInfo.BC_IsvalidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BC_Isvalid' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.BC_IsvalidColumn] = value; }
        }
        public int BC_Lowestlevel {
            get { try { return ((int)(this[this.tableBudgetCodeInfo.BC_LowestlevelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BC_Lowestlevel' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.BC_LowestlevelColumn] = value; }
        }
        public string BC_status {
            get { try { return ((string)(this[this.tableBudgetCodeInfo.BC_statusColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BC_status' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.BC_statusColumn] = value; }
        }
        public DateTime BC_startTimeRegistrationPeriod {
            get { try { return ((DateTime)(this[this.tableBudgetCodeInfo.BC_startTimeRegistrationPeriodColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BC_startTimeRegistrationPeriod' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.BC_startTimeRegistrationPeriodColumn] = value; }
        }
        public DateTime BC_endTimeRegistrationPeriod {
            get { try { return ((DateTime)(this[this.tableBudgetCodeInfo.BC_endTimeRegistrationPeriodColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BC_endTimeRegistrationPeriod' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.BC_endTimeRegistrationPeriodColumn] = value; }
        }
        public string CheckBudget {
            get { try { return ((string)(this[this.tableBudgetCodeInfo.CheckBudgetColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CheckBudget' in table 'BudgetCodeInfo' is DBNull.", e); } }
            set { this[this.tableBudgetCodeInfo.CheckBudgetColumn] = value; }
        }
        public bool IsBudgetCodeNull() { return this.IsNull(this.tableBudgetCodeInfo.BudgetCodeColumn); }
        public void SetBudgetCodeNull() { this[this.tableBudgetCodeInfo.BudgetCodeColumn] = Convert.DBNull; }
        public bool IsBC_IsvalidNull() { return this.IsNull(this.tableBudgetCodeInfo.BC_IsvalidColumn); }
        public void SetBC_IsvalidNull() { this[this.tableBudgetCodeInfo.BC_IsvalidColumn] = Convert.DBNull; }
        public bool IsBC_statusNull() { return this.IsNull(this.tableBudgetCodeInfo.BC_statusColumn); }
        public void SetBC_statusNull() { this[this.tableBudgetCodeInfo.BC_statusColumn] = Convert.DBNull; }
        public bool IsBC_startTimeRegistrationPeriodNull() { return this.IsNull(this.tableBudgetCodeInfo.BC_startTimeRegistrationPeriodColumn); }
        public void SetBC_startTimeRegistrationPeriodNull() { this[this.tableBudgetCodeInfo.BC_startTimeRegistrationPeriodColumn] = Convert.DBNull; }
        public bool IsBC_endTimeRegistrationPeriodNull() { return this.IsNull(this.tableBudgetCodeInfo.BC_endTimeRegistrationPeriodColumn); }
        public void SetBC_endTimeRegistrationPeriodNull() { this[this.tableBudgetCodeInfo.BC_endTimeRegistrationPeriodColumn] = Convert.DBNull; }
        public bool IsCheckBudgetNull() { return this.IsNull(this.tableBudgetCodeInfo.CheckBudgetColumn); }
        public void SetCheckBudgetNull() { this[this.tableBudgetCodeInfo.CheckBudgetColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ObsInfoDataTable : TypedTableBase<ObsInfoRow> {
        private DataColumn columnAssn_UIDs;
        private DataColumn columnTask_ID;
        private DataColumn columnTask_Name;
        private DataColumn columnOBSname;
        private DataColumn columnOBS_exists;
        private DataColumn columnOBS_Isvalid;
        private DataColumn columnOBS_IsLeaf;
        private DataColumn columnOBS_start;
        private DataColumn columnOBS_end;

        public ObsInfoDataTable() {
            this.TableName = "ObsInfo";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ObsInfoDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn Assn_UIDsColumn { get { return this.columnAssn_UIDs; } }
        public DataColumn Task_IDColumn { get { return this.columnTask_ID; } }
        public DataColumn Task_NameColumn { get { return this.columnTask_Name; } }
        public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
        public DataColumn OBS_existsColumn { get { return this.columnOBS_exists; } }
        public DataColumn OBS_IsvalidColumn { get { return this.columnOBS_Isvalid; } }
        public DataColumn OBS_IsLeafColumn { get { return this.columnOBS_IsLeaf; } }
        public DataColumn OBS_startColumn { get { return this.columnOBS_start; } }
        public DataColumn OBS_endColumn { get { return this.columnOBS_end; } }

        public int Count { get { return this.Rows.Count; } }

        public ObsInfoRow this[int index] { get { return ((ObsInfoRow)(this.Rows[index])); } }

        public void AddObsInfoRow(ObsInfoRow row) { this.Rows.Add(row); }

        public void RemoveObsInfoRow(ObsInfoRow row) { this.Rows.Remove(row); }

        public ObsInfoRow NewObsInfoRow() { return ((ObsInfoRow)(this.NewRow())); }

        public override DataTable Clone() {
            ObsInfoDataTable cln = ((ObsInfoDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ObsInfoDataTable(); }

        internal void InitVars() {
            this.columnAssn_UIDs = base.Columns["Assn_UIDs"];
            this.columnTask_ID = base.Columns["Task_ID"];
            this.columnTask_Name = base.Columns["Task_Name"];
            this.columnOBSname = base.Columns["OBSname"];
            this.columnOBS_exists = base.Columns["OBS_exists"];
            this.columnOBS_Isvalid = base.Columns["OBS_Isvalid"];
            this.columnOBS_IsLeaf = base.Columns["OBS_IsLeaf"];
            this.columnOBS_start = base.Columns["OBS_start"];
            this.columnOBS_end = base.Columns["OBS_end"];
        }

        private void InitClass() {
            this.columnAssn_UIDs = new DataColumn("Assn_UIDs", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnAssn_UIDs);
            this.columnTask_ID = new DataColumn("Task_ID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnTask_ID);
            this.columnTask_Name = new DataColumn("Task_Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTask_Name);
            this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSname);
            this.columnOBS_exists = new DataColumn("OBS_exists", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_exists);
            this.columnOBS_Isvalid = new DataColumn("OBS_Isvalid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_Isvalid);
            this.columnOBS_IsLeaf = new DataColumn("OBS_IsLeaf", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_IsLeaf);
            this.columnOBS_start = new DataColumn("OBS_start", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_start);
            this.columnOBS_end = new DataColumn("OBS_end", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_end);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ObsInfoRow(builder); }

        protected override Type GetRowType() { return typeof(ObsInfoRow); }
    }

    public partial class ObsInfoRow : DataRow {
        private ObsInfoDataTable tableObsInfo;

        internal ObsInfoRow(DataRowBuilder rb) : base(rb) { this.tableObsInfo = ((ObsInfoDataTable)(this.Table)); }
        public Guid Assn_UIDs {
            get { try { return ((Guid)(this[this.tableObsInfo.Assn_UIDsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Assn_UIDs' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.Assn_UIDsColumn] = value; }
        }
        public int Task_ID {
            get { try { return ((int)(this[this.tableObsInfo.Task_IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Task_ID' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.Task_IDColumn] = value; }
        }
        public string Task_Name {
            get { try { return ((string)(this[this.tableObsInfo.Task_NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Task_Name' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.Task_NameColumn] = value; }
        }
        public string OBSname {
            get { try { return ((string)(this[this.tableObsInfo.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.OBSnameColumn] = value; }
        }
        public int OBS_exists {
            get { try { return ((int)(this[this.tableObsInfo.OBS_existsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_exists' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.OBS_existsColumn] = value; }
        }
        public bool OBS_Isvalid {
            get { try { return ((bool)(this[this.tableObsInfo.OBS_IsvalidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_Isvalid' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.OBS_IsvalidColumn] = value; }
        }
        public bool OBS_IsLeaf {
            get { try { return ((bool)(this[this.tableObsInfo.OBS_IsLeafColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_IsLeaf' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.OBS_IsLeafColumn] = value; }
        }
        public DateTime OBS_start {
            get { try { return ((DateTime)(this[this.tableObsInfo.OBS_startColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_start' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.OBS_startColumn] = value; }
        }
        public DateTime OBS_end {
            get { try { return ((DateTime)(this[this.tableObsInfo.OBS_endColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_end' in table 'ObsInfo' is DBNull.", e); } }
            set { this[this.tableObsInfo.OBS_endColumn] = value; }
        }
        public bool IsOBSnameNull() { return this.IsNull(this.tableObsInfo.OBSnameColumn); }
        public void SetOBSnameNull() { this[this.tableObsInfo.OBSnameColumn] = Convert.DBNull; }
        public bool IsOBS_IsvalidNull() { return this.IsNull(this.tableObsInfo.OBS_IsvalidColumn); }
        public void SetOBS_IsvalidNull() { this[this.tableObsInfo.OBS_IsvalidColumn] = Convert.DBNull; }
        public bool IsOBS_startNull() { return this.IsNull(this.tableObsInfo.OBS_startColumn); }
        public void SetOBS_startNull() { this[this.tableObsInfo.OBS_startColumn] = Convert.DBNull; }
        public bool IsOBS_endNull() { return this.IsNull(this.tableObsInfo.OBS_endColumn); }
        public void SetOBS_endNull() { this[this.tableObsInfo.OBS_endColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class TacticalBudgetAndTacticalFileTypeObsDataTable : TypedTableBase<TacticalBudgetAndTacticalFileTypeObsRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnBudgetCode;
        private DataColumn columnOBSname;
        private DataColumn columnBC_exists;
        private DataColumn columnOBS_exists;
        private DataColumn columnTacticalBudget_exists;
        private DataColumn columnRemainingWork;
        private DataColumn columnTacticalFileTypeOBS_Exists;
        private DataColumn columnTacticalFileOBS_valid;

        public TacticalBudgetAndTacticalFileTypeObsDataTable() {
            this.TableName = "TacticalBudgetAndTacticalFileTypeObs";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected TacticalBudgetAndTacticalFileTypeObsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn BudgetCodeColumn { get { return this.columnBudgetCode; } }
        public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
        public DataColumn BC_existsColumn { get { return this.columnBC_exists; } }
        public DataColumn OBS_existsColumn { get { return this.columnOBS_exists; } }
        public DataColumn TacticalBudget_existsColumn { get { return this.columnTacticalBudget_exists; } }
        public DataColumn RemainingWorkColumn { get { return this.columnRemainingWork; } }
        public DataColumn TacticalFileTypeOBS_ExistsColumn { get { return this.columnTacticalFileTypeOBS_Exists; } }
        public DataColumn TacticalFileOBS_validColumn { get { return this.columnTacticalFileOBS_valid; } }

        public int Count { get { return this.Rows.Count; } }

        public TacticalBudgetAndTacticalFileTypeObsRow this[int index] { get { return ((TacticalBudgetAndTacticalFileTypeObsRow)(this.Rows[index])); } }

        public void AddTacticalBudgetAndTacticalFileTypeObsRow(TacticalBudgetAndTacticalFileTypeObsRow row) { this.Rows.Add(row); }

        public void RemoveTacticalBudgetAndTacticalFileTypeObsRow(TacticalBudgetAndTacticalFileTypeObsRow row) { this.Rows.Remove(row); }

        public TacticalBudgetAndTacticalFileTypeObsRow NewTacticalBudgetAndTacticalFileTypeObsRow() { return ((TacticalBudgetAndTacticalFileTypeObsRow)(this.NewRow())); }

        public override DataTable Clone() {
            TacticalBudgetAndTacticalFileTypeObsDataTable cln = ((TacticalBudgetAndTacticalFileTypeObsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new TacticalBudgetAndTacticalFileTypeObsDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnBudgetCode = base.Columns["BudgetCode"];
            this.columnOBSname = base.Columns["OBSname"];
            this.columnBC_exists = base.Columns["BC_exists"];
            this.columnOBS_exists = base.Columns["OBS_exists"];
            this.columnTacticalBudget_exists = base.Columns["TacticalBudget_exists"];
            this.columnRemainingWork = base.Columns["RemainingWork"];
            this.columnTacticalFileTypeOBS_Exists = base.Columns["TacticalFileTypeOBS_Exists"];
            this.columnTacticalFileOBS_valid = base.Columns["TacticalFileOBS_valid"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnBudgetCode = new DataColumn("BudgetCode", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetCode);
            this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSname);
            this.columnBC_exists = new DataColumn("BC_exists", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnBC_exists);
            this.columnOBS_exists = new DataColumn("OBS_exists", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_exists);
            this.columnTacticalBudget_exists = new DataColumn("TacticalBudget_exists", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalBudget_exists);
            this.columnRemainingWork = new DataColumn("RemainingWork", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnRemainingWork);
            this.columnTacticalFileTypeOBS_Exists = new DataColumn("TacticalFileTypeOBS_Exists", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalFileTypeOBS_Exists);
            this.columnTacticalFileOBS_valid = new DataColumn("TacticalFileOBS_valid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalFileOBS_valid);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TacticalBudgetAndTacticalFileTypeObsRow(builder); }

        protected override Type GetRowType() { return typeof(TacticalBudgetAndTacticalFileTypeObsRow); }
    }

    public partial class TacticalBudgetAndTacticalFileTypeObsRow : DataRow {
        private TacticalBudgetAndTacticalFileTypeObsDataTable tableTacticalBudgetAndTacticalFileTypeObs;

        internal TacticalBudgetAndTacticalFileTypeObsRow(DataRowBuilder rb) : base(rb) { this.tableTacticalBudgetAndTacticalFileTypeObs = ((TacticalBudgetAndTacticalFileTypeObsDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.ASSN_UIDColumn] = value; }
        }
        public string BudgetCode {
            get { try { return ((string)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.BudgetCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCode' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.BudgetCodeColumn] = value; }
        }
        public string OBSname {
            get { try { return ((string)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.OBSnameColumn] = value; }
        }
        public int BC_exists {
            get { try { return ((int)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.BC_existsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BC_exists' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.BC_existsColumn] = value; }
        }
        public int OBS_exists {
            get { try { return ((int)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.OBS_existsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_exists' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.OBS_existsColumn] = value; }
        }
        public int TacticalBudget_exists {
            get { try { return ((int)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.TacticalBudget_existsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalBudget_exists' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.TacticalBudget_existsColumn] = value; }
        }
        public decimal RemainingWork {
            get { try { return ((decimal)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.RemainingWorkColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RemainingWork' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.RemainingWorkColumn] = value; }
        }
        public int TacticalFileTypeOBS_Exists {
            get { try { return ((int)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.TacticalFileTypeOBS_ExistsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalFileTypeOBS_Exists' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.TacticalFileTypeOBS_ExistsColumn] = value; }
        }
        public bool TacticalFileOBS_valid {
            get { try { return ((bool)(this[this.tableTacticalBudgetAndTacticalFileTypeObs.TacticalFileOBS_validColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalFileOBS_valid' in table 'TacticalBudgetAndTacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalBudgetAndTacticalFileTypeObs.TacticalFileOBS_validColumn] = value; }
        }
        public bool IsBudgetCodeNull() { return this.IsNull(this.tableTacticalBudgetAndTacticalFileTypeObs.BudgetCodeColumn); }
        public void SetBudgetCodeNull() { this[this.tableTacticalBudgetAndTacticalFileTypeObs.BudgetCodeColumn] = Convert.DBNull; }
        public bool IsOBSnameNull() { return this.IsNull(this.tableTacticalBudgetAndTacticalFileTypeObs.OBSnameColumn); }
        public void SetOBSnameNull() { this[this.tableTacticalBudgetAndTacticalFileTypeObs.OBSnameColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceAssignmentsInfoDataTable : TypedTableBase<ResourceAssignmentsInfoRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnTask_ID;
        private DataColumn columnTask_Name;
        private DataColumn columnOBSname;
        private DataColumn columnOBS_exists;
        private DataColumn columnResourceAssignment_start;
        private DataColumn columnResourceAssignment_end;

        public ResourceAssignmentsInfoDataTable() {
            this.TableName = "ResourceAssignmentsInfo";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceAssignmentsInfoDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn Task_IDColumn { get { return this.columnTask_ID; } }
        public DataColumn Task_NameColumn { get { return this.columnTask_Name; } }
        public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
        public DataColumn OBS_existsColumn { get { return this.columnOBS_exists; } }
        public DataColumn ResourceAssignment_startColumn { get { return this.columnResourceAssignment_start; } }
        public DataColumn ResourceAssignment_endColumn { get { return this.columnResourceAssignment_end; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceAssignmentsInfoRow this[int index] { get { return ((ResourceAssignmentsInfoRow)(this.Rows[index])); } }

        public void AddResourceAssignmentsInfoRow(ResourceAssignmentsInfoRow row) { this.Rows.Add(row); }

        public void RemoveResourceAssignmentsInfoRow(ResourceAssignmentsInfoRow row) { this.Rows.Remove(row); }

        public ResourceAssignmentsInfoRow NewResourceAssignmentsInfoRow() { return ((ResourceAssignmentsInfoRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceAssignmentsInfoDataTable cln = ((ResourceAssignmentsInfoDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceAssignmentsInfoDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnTask_ID = base.Columns["Task_ID"];
            this.columnTask_Name = base.Columns["Task_Name"];
            this.columnOBSname = base.Columns["OBSname"];
            this.columnOBS_exists = base.Columns["OBS_exists"];
            this.columnResourceAssignment_start = base.Columns["ResourceAssignment_start"];
            this.columnResourceAssignment_end = base.Columns["ResourceAssignment_end"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnTask_ID = new DataColumn("Task_ID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnTask_ID);
            this.columnTask_Name = new DataColumn("Task_Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTask_Name);
            this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSname);
            this.columnOBS_exists = new DataColumn("OBS_exists", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_exists);
            this.columnResourceAssignment_start = new DataColumn("ResourceAssignment_start", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnResourceAssignment_start);
            this.columnResourceAssignment_end = new DataColumn("ResourceAssignment_end", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnResourceAssignment_end);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceAssignmentsInfoRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceAssignmentsInfoRow); }
    }

    public partial class ResourceAssignmentsInfoRow : DataRow {
        private ResourceAssignmentsInfoDataTable tableResourceAssignmentsInfo;

        internal ResourceAssignmentsInfoRow(DataRowBuilder rb) : base(rb) { this.tableResourceAssignmentsInfo = ((ResourceAssignmentsInfoDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableResourceAssignmentsInfo.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'ResourceAssignmentsInfo' is DBNull.", e); } }
            set { this[this.tableResourceAssignmentsInfo.ASSN_UIDColumn] = value; }
        }
        public int Task_ID {
            get { try { return ((int)(this[this.tableResourceAssignmentsInfo.Task_IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Task_ID' in table 'ResourceAssignmentsInfo' is DBNull.", e); } }
            set { this[this.tableResourceAssignmentsInfo.Task_IDColumn] = value; }
        }
        public string Task_Name {
            get { try { return ((string)(this[this.tableResourceAssignmentsInfo.Task_NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Task_Name' in table 'ResourceAssignmentsInfo' is DBNull.", e); } }
            set { this[this.tableResourceAssignmentsInfo.Task_NameColumn] = value; }
        }
        public string OBSname {
            get { try { return ((string)(this[this.tableResourceAssignmentsInfo.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'ResourceAssignmentsInfo' is DBNull.", e); } }
            set { this[this.tableResourceAssignmentsInfo.OBSnameColumn] = value; }
        }
        public int OBS_exists {
            get { try { return ((int)(this[this.tableResourceAssignmentsInfo.OBS_existsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_exists' in table 'ResourceAssignmentsInfo' is DBNull.", e); } }
            set { this[this.tableResourceAssignmentsInfo.OBS_existsColumn] = value; }
        }
        public DateTime ResourceAssignment_start {
            get { try { return ((DateTime)(this[this.tableResourceAssignmentsInfo.ResourceAssignment_startColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceAssignment_start' in table 'ResourceAssignmentsInfo' is DBNull.", e); } }
            set { this[this.tableResourceAssignmentsInfo.ResourceAssignment_startColumn] = value; }
        }
        public DateTime ResourceAssignment_end {
            get { try { return ((DateTime)(this[this.tableResourceAssignmentsInfo.ResourceAssignment_endColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceAssignment_end' in table 'ResourceAssignmentsInfo' is DBNull.", e); } }
            set { this[this.tableResourceAssignmentsInfo.ResourceAssignment_endColumn] = value; }
        }
        public bool IsOBSnameNull() { return this.IsNull(this.tableResourceAssignmentsInfo.OBSnameColumn); }
        public void SetOBSnameNull() { this[this.tableResourceAssignmentsInfo.OBSnameColumn] = Convert.DBNull; }
        public bool IsResourceAssignment_startNull() { return this.IsNull(this.tableResourceAssignmentsInfo.ResourceAssignment_startColumn); }
        public void SetResourceAssignment_startNull() { this[this.tableResourceAssignmentsInfo.ResourceAssignment_startColumn] = Convert.DBNull; }
        public bool IsResourceAssignment_endNull() { return this.IsNull(this.tableResourceAssignmentsInfo.ResourceAssignment_endColumn); }
        public void SetResourceAssignment_endNull() { this[this.tableResourceAssignmentsInfo.ResourceAssignment_endColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceRegistrationsPeriodsInfoDataTable : TypedTableBase<ResourceRegistrationsPeriodsInfoRow> {
        private DataColumn columnStartDate_TRP;
        private DataColumn columnEndDate_TRP;

        public ResourceRegistrationsPeriodsInfoDataTable() {
            this.TableName = "ResourceRegistrationsPeriodsInfo";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceRegistrationsPeriodsInfoDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn StartDate_TRPColumn { get { return this.columnStartDate_TRP; } }
        public DataColumn EndDate_TRPColumn { get { return this.columnEndDate_TRP; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceRegistrationsPeriodsInfoRow this[int index] { get { return ((ResourceRegistrationsPeriodsInfoRow)(this.Rows[index])); } }

        public void AddResourceRegistrationsPeriodsInfoRow(ResourceRegistrationsPeriodsInfoRow row) { this.Rows.Add(row); }

        public void RemoveResourceRegistrationsPeriodsInfoRow(ResourceRegistrationsPeriodsInfoRow row) { this.Rows.Remove(row); }

        public ResourceRegistrationsPeriodsInfoRow NewResourceRegistrationsPeriodsInfoRow() { return ((ResourceRegistrationsPeriodsInfoRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceRegistrationsPeriodsInfoDataTable cln = ((ResourceRegistrationsPeriodsInfoDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceRegistrationsPeriodsInfoDataTable(); }

        internal void InitVars() {
            this.columnStartDate_TRP = base.Columns["StartDate_TRP"];
            this.columnEndDate_TRP = base.Columns["EndDate_TRP"];
        }

        private void InitClass() {
            this.columnStartDate_TRP = new DataColumn("StartDate_TRP", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDate_TRP);
            this.columnEndDate_TRP = new DataColumn("EndDate_TRP", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate_TRP);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceRegistrationsPeriodsInfoRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceRegistrationsPeriodsInfoRow); }
    }

    public partial class ResourceRegistrationsPeriodsInfoRow : DataRow {
        private ResourceRegistrationsPeriodsInfoDataTable tableResourceRegistrationsPeriodsInfo;

        internal ResourceRegistrationsPeriodsInfoRow(DataRowBuilder rb) : base(rb) { this.tableResourceRegistrationsPeriodsInfo = ((ResourceRegistrationsPeriodsInfoDataTable)(this.Table)); }
        public DateTime StartDate_TRP {
            get { try { return ((DateTime)(this[this.tableResourceRegistrationsPeriodsInfo.StartDate_TRPColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDate_TRP' in table 'ResourceRegistrationsPeriodsInfo' is DBNull.", e); } }
            set { this[this.tableResourceRegistrationsPeriodsInfo.StartDate_TRPColumn] = value; }
        }
        public DateTime EndDate_TRP {
            get { try { return ((DateTime)(this[this.tableResourceRegistrationsPeriodsInfo.EndDate_TRPColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate_TRP' in table 'ResourceRegistrationsPeriodsInfo' is DBNull.", e); } }
            set { this[this.tableResourceRegistrationsPeriodsInfo.EndDate_TRPColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class MissingTimesheetsDataTable : TypedTableBase<MissingTimesheetsRow> {
        private DataColumn columnWeekName;
        private DataColumn columnWeekStartDate;
        private DataColumn columnWeekFinishDate;

        public MissingTimesheetsDataTable() {
            this.TableName = "MissingTimesheets";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected MissingTimesheetsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn WeekNameColumn { get { return this.columnWeekName; } }
        public DataColumn WeekStartDateColumn { get { return this.columnWeekStartDate; } }
        public DataColumn WeekFinishDateColumn { get { return this.columnWeekFinishDate; } }

        public int Count { get { return this.Rows.Count; } }

        public MissingTimesheetsRow this[int index] { get { return ((MissingTimesheetsRow)(this.Rows[index])); } }

        public void AddMissingTimesheetsRow(MissingTimesheetsRow row) { this.Rows.Add(row); }

        public void RemoveMissingTimesheetsRow(MissingTimesheetsRow row) { this.Rows.Remove(row); }

        public MissingTimesheetsRow NewMissingTimesheetsRow() { return ((MissingTimesheetsRow)(this.NewRow())); }

        public override DataTable Clone() {
            MissingTimesheetsDataTable cln = ((MissingTimesheetsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new MissingTimesheetsDataTable(); }

        internal void InitVars() {
            this.columnWeekName = base.Columns["WeekName"];
            this.columnWeekStartDate = base.Columns["WeekStartDate"];
            this.columnWeekFinishDate = base.Columns["WeekFinishDate"];
        }

        private void InitClass() {
            this.columnWeekName = new DataColumn("WeekName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnWeekName);
            this.columnWeekStartDate = new DataColumn("WeekStartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnWeekStartDate);
            this.columnWeekFinishDate = new DataColumn("WeekFinishDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnWeekFinishDate);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MissingTimesheetsRow(builder); }

        protected override Type GetRowType() { return typeof(MissingTimesheetsRow); }
    }

    public partial class MissingTimesheetsRow : DataRow {
        private MissingTimesheetsDataTable tableMissingTimesheets;

        internal MissingTimesheetsRow(DataRowBuilder rb) : base(rb) { this.tableMissingTimesheets = ((MissingTimesheetsDataTable)(this.Table)); }
        public string WeekName {
            get { try { return ((string)(this[this.tableMissingTimesheets.WeekNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WeekName' in table 'MissingTimesheets' is DBNull.", e); } }
            set { this[this.tableMissingTimesheets.WeekNameColumn] = value; }
        }
        public DateTime WeekStartDate {
            get { try { return ((DateTime)(this[this.tableMissingTimesheets.WeekStartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WeekStartDate' in table 'MissingTimesheets' is DBNull.", e); } }
            set { this[this.tableMissingTimesheets.WeekStartDateColumn] = value; }
        }
        public DateTime WeekFinishDate {
            get { try { return ((DateTime)(this[this.tableMissingTimesheets.WeekFinishDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WeekFinishDate' in table 'MissingTimesheets' is DBNull.", e); } }
            set { this[this.tableMissingTimesheets.WeekFinishDateColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class OrphansDataTable : TypedTableBase<OrphansRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnWPRD_NAME;
        private DataColumn columnWPRD_START_DATE;

        public OrphansDataTable() {
            this.TableName = "Orphans";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected OrphansDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn WPRD_NAMEColumn { get { return this.columnWPRD_NAME; } }
        public DataColumn WPRD_START_DATEColumn { get { return this.columnWPRD_START_DATE; } }

        public int Count { get { return this.Rows.Count; } }

        public OrphansRow this[int index] { get { return ((OrphansRow)(this.Rows[index])); } }

        public void AddOrphansRow(OrphansRow row) { this.Rows.Add(row); }

        public void RemoveOrphansRow(OrphansRow row) { this.Rows.Remove(row); }

        public OrphansRow NewOrphansRow() { return ((OrphansRow)(this.NewRow())); }

        public override DataTable Clone() {
            OrphansDataTable cln = ((OrphansDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new OrphansDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnWPRD_NAME = base.Columns["WPRD_NAME"];
            this.columnWPRD_START_DATE = base.Columns["WPRD_START_DATE"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnWPRD_NAME = new DataColumn("WPRD_NAME", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnWPRD_NAME);
            this.columnWPRD_START_DATE = new DataColumn("WPRD_START_DATE", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnWPRD_START_DATE);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OrphansRow(builder); }

        protected override Type GetRowType() { return typeof(OrphansRow); }
    }

    public partial class OrphansRow : DataRow {
        private OrphansDataTable tableOrphans;

        internal OrphansRow(DataRowBuilder rb) : base(rb) { this.tableOrphans = ((OrphansDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableOrphans.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'Orphans' is DBNull.", e); } }
            set { this[this.tableOrphans.ASSN_UIDColumn] = value; }
        }
        public string WPRD_NAME {
            get { try { return ((string)(this[this.tableOrphans.WPRD_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WPRD_NAME' in table 'Orphans' is DBNull.", e); } }
            set { this[this.tableOrphans.WPRD_NAMEColumn] = value; }
        }
        public DateTime WPRD_START_DATE {
            get { try { return ((DateTime)(this[this.tableOrphans.WPRD_START_DATEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WPRD_START_DATE' in table 'Orphans' is DBNull.", e); } }
            set { this[this.tableOrphans.WPRD_START_DATEColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class RejectedLinesDataTable : TypedTableBase<RejectedLinesRow> {
        private DataColumn columnAssigngmentUid;
        private DataColumn columnTaskName;
        private DataColumn columnWeekName;
        private DataColumn columnWeekStartDate;
        private DataColumn columnWeekFinishDate;

        public RejectedLinesDataTable() {
            this.TableName = "RejectedLines";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected RejectedLinesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn AssigngmentUidColumn { get { return this.columnAssigngmentUid; } }
        public DataColumn TaskNameColumn { get { return this.columnTaskName; } }
        public DataColumn WeekNameColumn { get { return this.columnWeekName; } }
        public DataColumn WeekStartDateColumn { get { return this.columnWeekStartDate; } }
        public DataColumn WeekFinishDateColumn { get { return this.columnWeekFinishDate; } }

        public int Count { get { return this.Rows.Count; } }

        public RejectedLinesRow this[int index] { get { return ((RejectedLinesRow)(this.Rows[index])); } }

        public void AddRejectedLinesRow(RejectedLinesRow row) { this.Rows.Add(row); }

        public void RemoveRejectedLinesRow(RejectedLinesRow row) { this.Rows.Remove(row); }

        public RejectedLinesRow NewRejectedLinesRow() { return ((RejectedLinesRow)(this.NewRow())); }

        public override DataTable Clone() {
            RejectedLinesDataTable cln = ((RejectedLinesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new RejectedLinesDataTable(); }

        internal void InitVars() {
            this.columnAssigngmentUid = base.Columns["AssigngmentUid"];
            this.columnTaskName = base.Columns["TaskName"];
            this.columnWeekName = base.Columns["WeekName"];
            this.columnWeekStartDate = base.Columns["WeekStartDate"];
            this.columnWeekFinishDate = base.Columns["WeekFinishDate"];
        }

        private void InitClass() {
            this.columnAssigngmentUid = new DataColumn("AssigngmentUid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnAssigngmentUid);
            this.columnTaskName = new DataColumn("TaskName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTaskName);
            this.columnWeekName = new DataColumn("WeekName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnWeekName);
            this.columnWeekStartDate = new DataColumn("WeekStartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnWeekStartDate);
            this.columnWeekFinishDate = new DataColumn("WeekFinishDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnWeekFinishDate);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RejectedLinesRow(builder); }

        protected override Type GetRowType() { return typeof(RejectedLinesRow); }
    }

    public partial class RejectedLinesRow : DataRow {
        private RejectedLinesDataTable tableRejectedLines;

        internal RejectedLinesRow(DataRowBuilder rb) : base(rb) { this.tableRejectedLines = ((RejectedLinesDataTable)(this.Table)); }
        public Guid AssigngmentUid {
            get { try { return ((Guid)(this[this.tableRejectedLines.AssigngmentUidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'AssigngmentUid' in table 'RejectedLines' is DBNull.", e); } }
            set { this[this.tableRejectedLines.AssigngmentUidColumn] = value; }
        }
        public string TaskName {
            get { try { return ((string)(this[this.tableRejectedLines.TaskNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TaskName' in table 'RejectedLines' is DBNull.", e); } }
            set { this[this.tableRejectedLines.TaskNameColumn] = value; }
        }
        public string WeekName {
            get { try { return ((string)(this[this.tableRejectedLines.WeekNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WeekName' in table 'RejectedLines' is DBNull.", e); } }
            set { this[this.tableRejectedLines.WeekNameColumn] = value; }
        }
        public DateTime WeekStartDate {
            get { try { return ((DateTime)(this[this.tableRejectedLines.WeekStartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WeekStartDate' in table 'RejectedLines' is DBNull.", e); } }
            set { this[this.tableRejectedLines.WeekStartDateColumn] = value; }
        }
        public DateTime WeekFinishDate {
            get { try { return ((DateTime)(this[this.tableRejectedLines.WeekFinishDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WeekFinishDate' in table 'RejectedLines' is DBNull.", e); } }
            set { this[this.tableRejectedLines.WeekFinishDateColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class TaskAssignmentInfoDataTable : TypedTableBase<TaskAssignmentInfoRow> {
        private DataColumn columnASSN_UID;
        private DataColumn columnTASK_NAME;
        private DataColumn columnWPRD_NAME;

        public TaskAssignmentInfoDataTable() {
            this.TableName = "TaskAssignmentInfo";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected TaskAssignmentInfoDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
        public DataColumn TASK_NAMEColumn { get { return this.columnTASK_NAME; } }
        public DataColumn WPRD_NAMEColumn { get { return this.columnWPRD_NAME; } }

        public int Count { get { return this.Rows.Count; } }

        public TaskAssignmentInfoRow this[int index] { get { return ((TaskAssignmentInfoRow)(this.Rows[index])); } }

        public void AddTaskAssignmentInfoRow(TaskAssignmentInfoRow row) { this.Rows.Add(row); }

        public void RemoveTaskAssignmentInfoRow(TaskAssignmentInfoRow row) { this.Rows.Remove(row); }

        public TaskAssignmentInfoRow NewTaskAssignmentInfoRow() { return ((TaskAssignmentInfoRow)(this.NewRow())); }

        public override DataTable Clone() {
            TaskAssignmentInfoDataTable cln = ((TaskAssignmentInfoDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new TaskAssignmentInfoDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
            this.columnTASK_NAME = base.Columns["TASK_NAME"];
            this.columnWPRD_NAME = base.Columns["WPRD_NAME"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
            this.columnTASK_NAME = new DataColumn("TASK_NAME", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTASK_NAME);
            this.columnWPRD_NAME = new DataColumn("WPRD_NAME", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnWPRD_NAME);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TaskAssignmentInfoRow(builder); }

        protected override Type GetRowType() { return typeof(TaskAssignmentInfoRow); }
    }

    public partial class TaskAssignmentInfoRow : DataRow {
        private TaskAssignmentInfoDataTable tableTaskAssignmentInfo;

        internal TaskAssignmentInfoRow(DataRowBuilder rb) : base(rb) { this.tableTaskAssignmentInfo = ((TaskAssignmentInfoDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableTaskAssignmentInfo.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'TaskAssignmentInfo' is DBNull.", e); } }
            set { this[this.tableTaskAssignmentInfo.ASSN_UIDColumn] = value; }
        }
        public string TASK_NAME {
            get { try { return ((string)(this[this.tableTaskAssignmentInfo.TASK_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TASK_NAME' in table 'TaskAssignmentInfo' is DBNull.", e); } }
            set { this[this.tableTaskAssignmentInfo.TASK_NAMEColumn] = value; }
        }
        public string WPRD_NAME {
            get { try { return ((string)(this[this.tableTaskAssignmentInfo.WPRD_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WPRD_NAME' in table 'TaskAssignmentInfo' is DBNull.", e); } }
            set { this[this.tableTaskAssignmentInfo.WPRD_NAMEColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class HrPrefixOBSDataTable : TypedTableBase<HrPrefixOBSRow> {
        private DataColumn columnOBSname;
        private DataColumn columnHRprefix;
        private DataColumn columnExcluded;

        public HrPrefixOBSDataTable() {
            this.TableName = "HrPrefixOBS";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected HrPrefixOBSDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
        public DataColumn HRprefixColumn { get { return this.columnHRprefix; } }
        public DataColumn ExcludedColumn { get { return this.columnExcluded; } }

        public int Count { get { return this.Rows.Count; } }

        public HrPrefixOBSRow this[int index] { get { return ((HrPrefixOBSRow)(this.Rows[index])); } }

        public void AddHrPrefixOBSRow(HrPrefixOBSRow row) { this.Rows.Add(row); }

        public void RemoveHrPrefixOBSRow(HrPrefixOBSRow row) { this.Rows.Remove(row); }

        public HrPrefixOBSRow NewHrPrefixOBSRow() { return ((HrPrefixOBSRow)(this.NewRow())); }

        public override DataTable Clone() {
            HrPrefixOBSDataTable cln = ((HrPrefixOBSDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new HrPrefixOBSDataTable(); }

        internal void InitVars() {
            this.columnOBSname = base.Columns["OBSname"];
            this.columnHRprefix = base.Columns["HRprefix"];
            this.columnExcluded = base.Columns["Excluded"];
        }

        private void InitClass() {
            this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSname);
            this.columnHRprefix = new DataColumn("HRprefix", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnHRprefix);
            this.columnExcluded = new DataColumn("Excluded", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnExcluded);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HrPrefixOBSRow(builder); }

        protected override Type GetRowType() { return typeof(HrPrefixOBSRow); }
    }

    public partial class HrPrefixOBSRow : DataRow {
        private HrPrefixOBSDataTable tableHrPrefixOBS;

        internal HrPrefixOBSRow(DataRowBuilder rb) : base(rb) { this.tableHrPrefixOBS = ((HrPrefixOBSDataTable)(this.Table)); }
        public string OBSname {
            get { try { return ((string)(this[this.tableHrPrefixOBS.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'HrPrefixOBS' is DBNull.", e); } }
            set { this[this.tableHrPrefixOBS.OBSnameColumn] = value; }
        }
        public string HRprefix {
            get { try { return ((string)(this[this.tableHrPrefixOBS.HRprefixColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'HRprefix' in table 'HrPrefixOBS' is DBNull.", e); } }
            set { this[this.tableHrPrefixOBS.HRprefixColumn] = value; }
        }
        public bool Excluded {
            get { try { return ((bool)(this[this.tableHrPrefixOBS.ExcludedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Excluded' in table 'HrPrefixOBS' is DBNull.", e); } }
            set { this[this.tableHrPrefixOBS.ExcludedColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class UserSettingsDataTable : TypedTableBase<UserSettingsRow> {
        private DataColumn columnId;
        private DataColumn columnResourceUid;
        private DataColumn columnTimesheetAutomaticallyCloseTheScreen;
        private DataColumn columnTimesheetShowOnlyWarningsAndErrors;
        private DataColumn columnApprovalCenterAutomaticallyCloseTheScreen;
        private DataColumn columnApprovalCenterShowOnlyWarningsAndErrors;

        public UserSettingsDataTable() {
            this.TableName = "UserSettings";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected UserSettingsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn IdColumn { get { return this.columnId; } }
        public DataColumn ResourceUidColumn { get { return this.columnResourceUid; } }
        public DataColumn TimesheetAutomaticallyCloseTheScreenColumn { get { return this.columnTimesheetAutomaticallyCloseTheScreen; } }
        public DataColumn TimesheetShowOnlyWarningsAndErrorsColumn { get { return this.columnTimesheetShowOnlyWarningsAndErrors; } }
        public DataColumn ApprovalCenterAutomaticallyCloseTheScreenColumn { get { return this.columnApprovalCenterAutomaticallyCloseTheScreen; } }
        public DataColumn ApprovalCenterShowOnlyWarningsAndErrorsColumn { get { return this.columnApprovalCenterShowOnlyWarningsAndErrors; } }

        public int Count { get { return this.Rows.Count; } }

        public UserSettingsRow this[int index] { get { return ((UserSettingsRow)(this.Rows[index])); } }

        public void AddUserSettingsRow(UserSettingsRow row) { this.Rows.Add(row); }

        public void RemoveUserSettingsRow(UserSettingsRow row) { this.Rows.Remove(row); }

        public UserSettingsRow NewUserSettingsRow() { return ((UserSettingsRow)(this.NewRow())); }

        public UserSettingsRow FindById(Guid id) { return ((UserSettingsRow)(this.Rows.Find(new object[] { id }))); }

        public UserSettingsRow AddUserSettingsRow(Guid id, Guid resourceUid, bool timesheetAutomaticallyCloseTheScreen, bool timesheetShowOnlyWarningsAndErrors, bool approvalCenterAutomaticallyCloseTheScreen, bool approvalCenterShowOnlyWarningsAndErrors) {
            UserSettingsRow row = ((UserSettingsRow)(this.NewRow()));
            row.Id = id;
            row.ResourceUid = resourceUid;
            row.TimesheetAutomaticallyCloseTheScreen = timesheetAutomaticallyCloseTheScreen;
            row.TimesheetShowOnlyWarningsAndErrors = timesheetShowOnlyWarningsAndErrors;
            row.ApprovalCenterAutomaticallyCloseTheScreen = approvalCenterAutomaticallyCloseTheScreen;
            row.ApprovalCenterShowOnlyWarningsAndErrors = approvalCenterShowOnlyWarningsAndErrors;
            this.Rows.Add(row);
            return row;
        }

        public override DataTable Clone() {
            UserSettingsDataTable cln = ((UserSettingsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new UserSettingsDataTable(); }

        internal void InitVars() {
            this.columnId = base.Columns["Id"];
            this.columnResourceUid = base.Columns["ResourceUid"];
            this.columnTimesheetAutomaticallyCloseTheScreen = base.Columns["TimesheetAutomaticallyCloseTheScreen"];
            this.columnTimesheetShowOnlyWarningsAndErrors = base.Columns["TimesheetShowOnlyWarningsAndErrors"];
            this.columnApprovalCenterAutomaticallyCloseTheScreen = base.Columns["ApprovalCenterAutomaticallyCloseTheScreen"];
            this.columnApprovalCenterShowOnlyWarningsAndErrors = base.Columns["ApprovalCenterShowOnlyWarningsAndErrors"];
        }

        private void InitClass() {
            this.columnId = new DataColumn("Id", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnId);
            this.columnResourceUid = new DataColumn("ResourceUid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnResourceUid);
            this.columnTimesheetAutomaticallyCloseTheScreen = new DataColumn("TimesheetAutomaticallyCloseTheScreen", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnTimesheetAutomaticallyCloseTheScreen);
            this.columnTimesheetShowOnlyWarningsAndErrors = new DataColumn("TimesheetShowOnlyWarningsAndErrors", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnTimesheetShowOnlyWarningsAndErrors);
            this.columnApprovalCenterAutomaticallyCloseTheScreen = new DataColumn("ApprovalCenterAutomaticallyCloseTheScreen", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnApprovalCenterAutomaticallyCloseTheScreen);
            this.columnApprovalCenterShowOnlyWarningsAndErrors = new DataColumn("ApprovalCenterShowOnlyWarningsAndErrors", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnApprovalCenterShowOnlyWarningsAndErrors);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnId }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserSettingsRow(builder); }

        protected override Type GetRowType() { return typeof(UserSettingsRow); }
    }

    public partial class UserSettingsRow : DataRow {
        private UserSettingsDataTable tableUserSettings;

        internal UserSettingsRow(DataRowBuilder rb) : base(rb) { this.tableUserSettings = ((UserSettingsDataTable)(this.Table)); }
        public Guid Id {
            get { try { return ((Guid)(this[this.tableUserSettings.IdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Id' in table 'UserSettings' is DBNull.", e); } }
            set { this[this.tableUserSettings.IdColumn] = value; }
        }
        public Guid ResourceUid {
            get { try { return ((Guid)(this[this.tableUserSettings.ResourceUidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceUid' in table 'UserSettings' is DBNull.", e); } }
            set { this[this.tableUserSettings.ResourceUidColumn] = value; }
        }
        public bool TimesheetAutomaticallyCloseTheScreen {
            get { try { return ((bool)(this[this.tableUserSettings.TimesheetAutomaticallyCloseTheScreenColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimesheetAutomaticallyCloseTheScreen' in table 'UserSettings' is DBNull.", e); } }
            set { this[this.tableUserSettings.TimesheetAutomaticallyCloseTheScreenColumn] = value; }
        }
        public bool TimesheetShowOnlyWarningsAndErrors {
            get { try { return ((bool)(this[this.tableUserSettings.TimesheetShowOnlyWarningsAndErrorsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimesheetShowOnlyWarningsAndErrors' in table 'UserSettings' is DBNull.", e); } }
            set { this[this.tableUserSettings.TimesheetShowOnlyWarningsAndErrorsColumn] = value; }
        }
        public bool ApprovalCenterAutomaticallyCloseTheScreen {
            get { try { return ((bool)(this[this.tableUserSettings.ApprovalCenterAutomaticallyCloseTheScreenColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ApprovalCenterAutomaticallyCloseTheScreen' in table 'UserSettings' is DBNull.", e); } }
            set { this[this.tableUserSettings.ApprovalCenterAutomaticallyCloseTheScreenColumn] = value; }
        }
        public bool ApprovalCenterShowOnlyWarningsAndErrors {
            get { try { return ((bool)(this[this.tableUserSettings.ApprovalCenterShowOnlyWarningsAndErrorsColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ApprovalCenterShowOnlyWarningsAndErrors' in table 'UserSettings' is DBNull.", e); } }
            set { this[this.tableUserSettings.ApprovalCenterShowOnlyWarningsAndErrorsColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ValidationLabelDataTable : TypedTableBase<ValidationLabelRow> {
        private DataColumn columnName;
        private DataColumn columnLcId;
        private DataColumn columnCaption;

        public ValidationLabelDataTable() {
            this.TableName = "ValidationLabel";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ValidationLabelDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn NameColumn { get { return this.columnName; } }
        public DataColumn LcIdColumn { get { return this.columnLcId; } }
        public DataColumn CaptionColumn { get { return this.columnCaption; } }

        public int Count { get { return this.Rows.Count; } }

        public ValidationLabelRow this[int index] { get { return ((ValidationLabelRow)(this.Rows[index])); } }

        public void AddValidationLabelRow(ValidationLabelRow row) { this.Rows.Add(row); }

        public void RemoveValidationLabelRow(ValidationLabelRow row) { this.Rows.Remove(row); }

        public ValidationLabelRow NewValidationLabelRow() { return ((ValidationLabelRow)(this.NewRow())); }

        public override DataTable Clone() {
            ValidationLabelDataTable cln = ((ValidationLabelDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ValidationLabelDataTable(); }

        internal void InitVars() {
            this.columnName = base.Columns["Name"];
            this.columnLcId = base.Columns["LcId"];
            this.columnCaption = base.Columns["Caption"];
        }

        private void InitClass() {
            this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnName);
            this.columnLcId = new DataColumn("LcId", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLcId);
            this.columnCaption = new DataColumn("Caption", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCaption);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ValidationLabelRow(builder); }

        protected override Type GetRowType() { return typeof(ValidationLabelRow); }
    }

    public partial class ValidationLabelRow : DataRow {
        private ValidationLabelDataTable tableValidationLabel;

        internal ValidationLabelRow(DataRowBuilder rb) : base(rb) { this.tableValidationLabel = ((ValidationLabelDataTable)(this.Table)); }
        public string Name {
            get { try { return ((string)(this[this.tableValidationLabel.NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'ValidationLabel' is DBNull.", e); } }
            set { this[this.tableValidationLabel.NameColumn] = value; }
        }
        public int LcId {
            get { try { return ((int)(this[this.tableValidationLabel.LcIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LcId' in table 'ValidationLabel' is DBNull.", e); } }
            set { this[this.tableValidationLabel.LcIdColumn] = value; }
        }
        public string Caption {
            get { try { return ((string)(this[this.tableValidationLabel.CaptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Caption' in table 'ValidationLabel' is DBNull.", e); } }
            set { this[this.tableValidationLabel.CaptionColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class TimesheetStatusFromQueueDataTable : TypedTableBase<TimesheetStatusFromQueueRow> {
        private DataColumn columnTimesheetSubmitted;

        public TimesheetStatusFromQueueDataTable() {
            this.TableName = "TimesheetStatusFromQueue";
            this.Namespace = "http://norvotor.cz/TsValidationChecks.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected TimesheetStatusFromQueueDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn TimesheetSubmittedColumn { get { return this.columnTimesheetSubmitted; } }

        public int Count { get { return this.Rows.Count; } }

        public TimesheetStatusFromQueueRow this[int index] { get { return ((TimesheetStatusFromQueueRow)(this.Rows[index])); } }

        public void AddTimesheetStatusFromQueueRow(TimesheetStatusFromQueueRow row) { this.Rows.Add(row); }

        public void RemoveTimesheetStatusFromQueueRow(TimesheetStatusFromQueueRow row) { this.Rows.Remove(row); }

        public TimesheetStatusFromQueueRow NewTimesheetStatusFromQueueRow() { return ((TimesheetStatusFromQueueRow)(this.NewRow())); }

        public override DataTable Clone() {
            TimesheetStatusFromQueueDataTable cln = ((TimesheetStatusFromQueueDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new TimesheetStatusFromQueueDataTable(); }

        internal void InitVars() {
            this.columnTimesheetSubmitted = base.Columns["TimesheetSubmitted"];
        }

        private void InitClass() {
            this.columnTimesheetSubmitted = new DataColumn("TimesheetSubmitted", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnTimesheetSubmitted);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TimesheetStatusFromQueueRow(builder); }

        protected override Type GetRowType() { return typeof(TimesheetStatusFromQueueRow); }
    }

    public partial class TimesheetStatusFromQueueRow : DataRow {
        private TimesheetStatusFromQueueDataTable tableTimesheetStatusFromQueue;

        internal TimesheetStatusFromQueueRow(DataRowBuilder rb) : base(rb) { this.tableTimesheetStatusFromQueue = ((TimesheetStatusFromQueueDataTable)(this.Table)); }
        public int TimesheetSubmitted {
            get { try { return ((int)(this[this.tableTimesheetStatusFromQueue.TimesheetSubmittedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimesheetSubmitted' in table 'TimesheetStatusFromQueue' is DBNull.", e); } }
            set { this[this.tableTimesheetStatusFromQueue.TimesheetSubmittedColumn] = value; }
        }
    }

}
