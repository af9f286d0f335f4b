// Stand-in for the typed DataSet TimesheetDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceTimeSheet): a timesheet's header and lines.
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceTimeSheet {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class TimesheetDataSet : DataSet {
        private HeadersDataTable tableHeaders;
        private LinesDataTable tableLines;

        public TimesheetDataSet() {
            this.DataSetName = "TimesheetDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/TimesheetDataSet/";
            this.tableHeaders = new HeadersDataTable();
            base.Tables.Add(this.tableHeaders);
            this.tableLines = new LinesDataTable();
            base.Tables.Add(this.tableLines);
        }

        public HeadersDataTable Headers { get { return this.tableHeaders; } }
        public LinesDataTable Lines { get { return this.tableLines; } }

        public override DataSet Clone() { return new TimesheetDataSet(); }

        public partial class HeadersDataTable : TypedTableBase<HeadersRow> {
            private DataColumn columnTS_UID;
            private DataColumn columnRES_UID;
            private DataColumn columnWPRD_UID;
            private DataColumn columnTS_NAME;
            private DataColumn columnTS_STATUS_ENUM;

            public HeadersDataTable() {
                this.TableName = "Headers";
                this.columnTS_UID = new DataColumn("TS_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnTS_UID);
                this.columnRES_UID = new DataColumn("RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_UID);
                this.columnWPRD_UID = new DataColumn("WPRD_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnWPRD_UID);
                this.columnTS_NAME = new DataColumn("TS_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTS_NAME);
                this.columnTS_STATUS_ENUM = new DataColumn("TS_STATUS_ENUM", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnTS_STATUS_ENUM);
                this.Constraints.Add(new UniqueConstraint("Headers_PK", new DataColumn[] { this.columnTS_UID }, true));
            }

            public DataColumn TS_UIDColumn { get { return this.columnTS_UID; } }
            public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
            public DataColumn WPRD_UIDColumn { get { return this.columnWPRD_UID; } }
            public DataColumn TS_NAMEColumn { get { return this.columnTS_NAME; } }
            public DataColumn TS_STATUS_ENUMColumn { get { return this.columnTS_STATUS_ENUM; } }

            public int Count { get { return this.Rows.Count; } }
            public HeadersRow this[int index] { get { return ((HeadersRow)(this.Rows[index])); } }
            public HeadersRow NewHeadersRow() { return ((HeadersRow)(this.NewRow())); }
            public void AddHeadersRow(HeadersRow row) { this.Rows.Add(row); }
            public void RemoveHeadersRow(HeadersRow row) { this.Rows.Remove(row); }
            public HeadersRow FindByTS_UID(System.Guid TS_UID) { return ((HeadersRow)(this.Rows.Find(new object[] { TS_UID }))); }
            public override DataTable Clone() { HeadersDataTable cln = ((HeadersDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnTS_UID = base.Columns["TS_UID"];
                this.columnRES_UID = base.Columns["RES_UID"];
                this.columnWPRD_UID = base.Columns["WPRD_UID"];
                this.columnTS_NAME = base.Columns["TS_NAME"];
                this.columnTS_STATUS_ENUM = base.Columns["TS_STATUS_ENUM"];
            }
            protected override DataTable CreateInstance() { return new HeadersDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new HeadersRow(builder); }
            protected override Type GetRowType() { return typeof(HeadersRow); }
        }

        public partial class HeadersRow : DataRow {
            private HeadersDataTable tableHeaders;
            internal HeadersRow(DataRowBuilder rb) : base(rb) { this.tableHeaders = ((HeadersDataTable)(this.Table)); }
            public System.Guid TS_UID {
                get { try { return ((System.Guid)(this[this.tableHeaders.TS_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_UID' in table 'Headers' is DBNull.", e); } }
                set { this[this.tableHeaders.TS_UIDColumn] = value; }
            }
            public bool IsTS_UIDNull() { return this.IsNull(this.tableHeaders.TS_UIDColumn); }
            public void SetTS_UIDNull() { this[this.tableHeaders.TS_UIDColumn] = Convert.DBNull; }
            public System.Guid RES_UID {
                get { try { return ((System.Guid)(this[this.tableHeaders.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'Headers' is DBNull.", e); } }
                set { this[this.tableHeaders.RES_UIDColumn] = value; }
            }
            public bool IsRES_UIDNull() { return this.IsNull(this.tableHeaders.RES_UIDColumn); }
            public void SetRES_UIDNull() { this[this.tableHeaders.RES_UIDColumn] = Convert.DBNull; }
            public System.Guid WPRD_UID {
                get { try { return ((System.Guid)(this[this.tableHeaders.WPRD_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WPRD_UID' in table 'Headers' is DBNull.", e); } }
                set { this[this.tableHeaders.WPRD_UIDColumn] = value; }
            }
            public bool IsWPRD_UIDNull() { return this.IsNull(this.tableHeaders.WPRD_UIDColumn); }
            public void SetWPRD_UIDNull() { this[this.tableHeaders.WPRD_UIDColumn] = Convert.DBNull; }
            public string TS_NAME {
                get { try { return ((string)(this[this.tableHeaders.TS_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_NAME' in table 'Headers' is DBNull.", e); } }
                set { this[this.tableHeaders.TS_NAMEColumn] = value; }
            }
            public bool IsTS_NAMENull() { return this.IsNull(this.tableHeaders.TS_NAMEColumn); }
            public void SetTS_NAMENull() { this[this.tableHeaders.TS_NAMEColumn] = Convert.DBNull; }
            public byte TS_STATUS_ENUM {
                get { try { return ((byte)(this[this.tableHeaders.TS_STATUS_ENUMColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_STATUS_ENUM' in table 'Headers' is DBNull.", e); } }
                set { this[this.tableHeaders.TS_STATUS_ENUMColumn] = value; }
            }
            public bool IsTS_STATUS_ENUMNull() { return this.IsNull(this.tableHeaders.TS_STATUS_ENUMColumn); }
            public void SetTS_STATUS_ENUMNull() { this[this.tableHeaders.TS_STATUS_ENUMColumn] = Convert.DBNull; }
        }

        public partial class LinesDataTable : TypedTableBase<LinesRow> {
            private DataColumn columnTS_LINE_UID;
            private DataColumn columnTS_UID;
            private DataColumn columnASSN_UID;
            private DataColumn columnPROJ_UID;
            private DataColumn columnTASK_UID;
            private DataColumn columnTS_LINE_CLASS_UID;
            private DataColumn columnTS_LINE_STATUS;
            private DataColumn columnTS_LINE_VALIDATION_TYPE;
            private DataColumn columnTS_LINE_CACHED_ASSIGN_NAME;
            private DataColumn columnTS_LINE_CACHED_PROJ_NAME;
            private DataColumn columnTS_LINE_CACHED_PROJ_REVISION_COUNTER;
            private DataColumn columnTS_LINE_CACHED_PROJ_REVISION_RANK;
            private DataColumn columnTS_LINE_TASK_HIERARCHY;

            public LinesDataTable() {
                this.TableName = "Lines";
                this.columnTS_LINE_UID = new DataColumn("TS_LINE_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_UID);
                this.columnTS_UID = new DataColumn("TS_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnTS_UID);
                this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnASSN_UID);
                this.columnPROJ_UID = new DataColumn("PROJ_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnPROJ_UID);
                this.columnTASK_UID = new DataColumn("TASK_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnTASK_UID);
                this.columnTS_LINE_CLASS_UID = new DataColumn("TS_LINE_CLASS_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_CLASS_UID);
                this.columnTS_LINE_STATUS = new DataColumn("TS_LINE_STATUS", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_STATUS);
                this.columnTS_LINE_VALIDATION_TYPE = new DataColumn("TS_LINE_VALIDATION_TYPE", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_VALIDATION_TYPE);
                this.columnTS_LINE_CACHED_ASSIGN_NAME = new DataColumn("TS_LINE_CACHED_ASSIGN_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_CACHED_ASSIGN_NAME);
                this.columnTS_LINE_CACHED_PROJ_NAME = new DataColumn("TS_LINE_CACHED_PROJ_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_CACHED_PROJ_NAME);
                this.columnTS_LINE_CACHED_PROJ_REVISION_COUNTER = new DataColumn("TS_LINE_CACHED_PROJ_REVISION_COUNTER", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_CACHED_PROJ_REVISION_COUNTER);
                this.columnTS_LINE_CACHED_PROJ_REVISION_RANK = new DataColumn("TS_LINE_CACHED_PROJ_REVISION_RANK", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_CACHED_PROJ_REVISION_RANK);
                this.columnTS_LINE_TASK_HIERARCHY = new DataColumn("TS_LINE_TASK_HIERARCHY", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTS_LINE_TASK_HIERARCHY);
                this.Constraints.Add(new UniqueConstraint("Lines_PK", new DataColumn[] { this.columnTS_LINE_UID }, true));
            }

            public DataColumn TS_LINE_UIDColumn { get { return this.columnTS_LINE_UID; } }
            public DataColumn TS_UIDColumn { get { return this.columnTS_UID; } }
            public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }
            public DataColumn PROJ_UIDColumn { get { return this.columnPROJ_UID; } }
            public DataColumn TASK_UIDColumn { get { return this.columnTASK_UID; } }
            public DataColumn TS_LINE_CLASS_UIDColumn { get { return this.columnTS_LINE_CLASS_UID; } }
            public DataColumn TS_LINE_STATUSColumn { get { return this.columnTS_LINE_STATUS; } }
            public DataColumn TS_LINE_VALIDATION_TYPEColumn { get { return this.columnTS_LINE_VALIDATION_TYPE; } }
            public DataColumn TS_LINE_CACHED_ASSIGN_NAMEColumn { get { return this.columnTS_LINE_CACHED_ASSIGN_NAME; } }
            public DataColumn TS_LINE_CACHED_PROJ_NAMEColumn { get { return this.columnTS_LINE_CACHED_PROJ_NAME; } }
            public DataColumn TS_LINE_CACHED_PROJ_REVISION_COUNTERColumn { get { return this.columnTS_LINE_CACHED_PROJ_REVISION_COUNTER; } }
            public DataColumn TS_LINE_CACHED_PROJ_REVISION_RANKColumn { get { return this.columnTS_LINE_CACHED_PROJ_REVISION_RANK; } }
            public DataColumn TS_LINE_TASK_HIERARCHYColumn { get { return this.columnTS_LINE_TASK_HIERARCHY; } }

            public int Count { get { return this.Rows.Count; } }
            public LinesRow this[int index] { get { return ((LinesRow)(this.Rows[index])); } }
            public LinesRow NewLinesRow() { return ((LinesRow)(this.NewRow())); }
            public void AddLinesRow(LinesRow row) { this.Rows.Add(row); }
            public void RemoveLinesRow(LinesRow row) { this.Rows.Remove(row); }
            public LinesRow FindByTS_LINE_UID(System.Guid TS_LINE_UID) { return ((LinesRow)(this.Rows.Find(new object[] { TS_LINE_UID }))); }
            public override DataTable Clone() { LinesDataTable cln = ((LinesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnTS_LINE_UID = base.Columns["TS_LINE_UID"];
                this.columnTS_UID = base.Columns["TS_UID"];
                this.columnASSN_UID = base.Columns["ASSN_UID"];
                this.columnPROJ_UID = base.Columns["PROJ_UID"];
                this.columnTASK_UID = base.Columns["TASK_UID"];
                this.columnTS_LINE_CLASS_UID = base.Columns["TS_LINE_CLASS_UID"];
                this.columnTS_LINE_STATUS = base.Columns["TS_LINE_STATUS"];
                this.columnTS_LINE_VALIDATION_TYPE = base.Columns["TS_LINE_VALIDATION_TYPE"];
                this.columnTS_LINE_CACHED_ASSIGN_NAME = base.Columns["TS_LINE_CACHED_ASSIGN_NAME"];
                this.columnTS_LINE_CACHED_PROJ_NAME = base.Columns["TS_LINE_CACHED_PROJ_NAME"];
                this.columnTS_LINE_CACHED_PROJ_REVISION_COUNTER = base.Columns["TS_LINE_CACHED_PROJ_REVISION_COUNTER"];
                this.columnTS_LINE_CACHED_PROJ_REVISION_RANK = base.Columns["TS_LINE_CACHED_PROJ_REVISION_RANK"];
                this.columnTS_LINE_TASK_HIERARCHY = base.Columns["TS_LINE_TASK_HIERARCHY"];
            }
            protected override DataTable CreateInstance() { return new LinesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LinesRow(builder); }
            protected override Type GetRowType() { return typeof(LinesRow); }
        }

        public partial class LinesRow : DataRow {
            private LinesDataTable tableLines;
            internal LinesRow(DataRowBuilder rb) : base(rb) { this.tableLines = ((LinesDataTable)(this.Table)); }
            public System.Guid TS_LINE_UID {
                get { try { return ((System.Guid)(this[this.tableLines.TS_LINE_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_UID' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_UIDColumn] = value; }
            }
            public bool IsTS_LINE_UIDNull() { return this.IsNull(this.tableLines.TS_LINE_UIDColumn); }
            public void SetTS_LINE_UIDNull() { this[this.tableLines.TS_LINE_UIDColumn] = Convert.DBNull; }
            public System.Guid TS_UID {
                get { try { return ((System.Guid)(this[this.tableLines.TS_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_UID' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_UIDColumn] = value; }
            }
            public bool IsTS_UIDNull() { return this.IsNull(this.tableLines.TS_UIDColumn); }
            public void SetTS_UIDNull() { this[this.tableLines.TS_UIDColumn] = Convert.DBNull; }
            public System.Guid ASSN_UID {
                get { try { return ((System.Guid)(this[this.tableLines.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.ASSN_UIDColumn] = value; }
            }
            public bool IsASSN_UIDNull() { return this.IsNull(this.tableLines.ASSN_UIDColumn); }
            public void SetASSN_UIDNull() { this[this.tableLines.ASSN_UIDColumn] = Convert.DBNull; }
            public System.Guid PROJ_UID {
                get { try { return ((System.Guid)(this[this.tableLines.PROJ_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PROJ_UID' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.PROJ_UIDColumn] = value; }
            }
            public bool IsPROJ_UIDNull() { return this.IsNull(this.tableLines.PROJ_UIDColumn); }
            public void SetPROJ_UIDNull() { this[this.tableLines.PROJ_UIDColumn] = Convert.DBNull; }
            public System.Guid TASK_UID {
                get { try { return ((System.Guid)(this[this.tableLines.TASK_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TASK_UID' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TASK_UIDColumn] = value; }
            }
            public bool IsTASK_UIDNull() { return this.IsNull(this.tableLines.TASK_UIDColumn); }
            public void SetTASK_UIDNull() { this[this.tableLines.TASK_UIDColumn] = Convert.DBNull; }
            public System.Guid TS_LINE_CLASS_UID {
                get { try { return ((System.Guid)(this[this.tableLines.TS_LINE_CLASS_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_CLASS_UID' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_CLASS_UIDColumn] = value; }
            }
            public bool IsTS_LINE_CLASS_UIDNull() { return this.IsNull(this.tableLines.TS_LINE_CLASS_UIDColumn); }
            public void SetTS_LINE_CLASS_UIDNull() { this[this.tableLines.TS_LINE_CLASS_UIDColumn] = Convert.DBNull; }
            public byte TS_LINE_STATUS {
                get { try { return ((byte)(this[this.tableLines.TS_LINE_STATUSColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_STATUS' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_STATUSColumn] = value; }
            }
            public bool IsTS_LINE_STATUSNull() { return this.IsNull(this.tableLines.TS_LINE_STATUSColumn); }
            public void SetTS_LINE_STATUSNull() { this[this.tableLines.TS_LINE_STATUSColumn] = Convert.DBNull; }
            public byte TS_LINE_VALIDATION_TYPE {
                get { try { return ((byte)(this[this.tableLines.TS_LINE_VALIDATION_TYPEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_VALIDATION_TYPE' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_VALIDATION_TYPEColumn] = value; }
            }
            public bool IsTS_LINE_VALIDATION_TYPENull() { return this.IsNull(this.tableLines.TS_LINE_VALIDATION_TYPEColumn); }
            public void SetTS_LINE_VALIDATION_TYPENull() { this[this.tableLines.TS_LINE_VALIDATION_TYPEColumn] = Convert.DBNull; }
            public string TS_LINE_CACHED_ASSIGN_NAME {
                get { try { return ((string)(this[this.tableLines.TS_LINE_CACHED_ASSIGN_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_CACHED_ASSIGN_NAME' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_CACHED_ASSIGN_NAMEColumn] = value; }
            }
            public bool IsTS_LINE_CACHED_ASSIGN_NAMENull() { return this.IsNull(this.tableLines.TS_LINE_CACHED_ASSIGN_NAMEColumn); }
            public void SetTS_LINE_CACHED_ASSIGN_NAMENull() { this[this.tableLines.TS_LINE_CACHED_ASSIGN_NAMEColumn] = Convert.DBNull; }
            public string TS_LINE_CACHED_PROJ_NAME {
                get { try { return ((string)(this[this.tableLines.TS_LINE_CACHED_PROJ_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_CACHED_PROJ_NAME' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_CACHED_PROJ_NAMEColumn] = value; }
            }
            public bool IsTS_LINE_CACHED_PROJ_NAMENull() { return this.IsNull(this.tableLines.TS_LINE_CACHED_PROJ_NAMEColumn); }
            public void SetTS_LINE_CACHED_PROJ_NAMENull() { this[this.tableLines.TS_LINE_CACHED_PROJ_NAMEColumn] = Convert.DBNull; }
            public string TS_LINE_CACHED_PROJ_REVISION_COUNTER {
                get { try { return ((string)(this[this.tableLines.TS_LINE_CACHED_PROJ_REVISION_COUNTERColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_CACHED_PROJ_REVISION_COUNTER' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_CACHED_PROJ_REVISION_COUNTERColumn] = value; }
            }
            public bool IsTS_LINE_CACHED_PROJ_REVISION_COUNTERNull() { return this.IsNull(this.tableLines.TS_LINE_CACHED_PROJ_REVISION_COUNTERColumn); }
            public void SetTS_LINE_CACHED_PROJ_REVISION_COUNTERNull() { this[this.tableLines.TS_LINE_CACHED_PROJ_REVISION_COUNTERColumn] = Convert.DBNull; }
            public string TS_LINE_CACHED_PROJ_REVISION_RANK {
                get { try { return ((string)(this[this.tableLines.TS_LINE_CACHED_PROJ_REVISION_RANKColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_CACHED_PROJ_REVISION_RANK' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_CACHED_PROJ_REVISION_RANKColumn] = value; }
            }
            public bool IsTS_LINE_CACHED_PROJ_REVISION_RANKNull() { return this.IsNull(this.tableLines.TS_LINE_CACHED_PROJ_REVISION_RANKColumn); }
            public void SetTS_LINE_CACHED_PROJ_REVISION_RANKNull() { this[this.tableLines.TS_LINE_CACHED_PROJ_REVISION_RANKColumn] = Convert.DBNull; }
            public string TS_LINE_TASK_HIERARCHY {
                get { try { return ((string)(this[this.tableLines.TS_LINE_TASK_HIERARCHYColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TS_LINE_TASK_HIERARCHY' in table 'Lines' is DBNull.", e); } }
                set { this[this.tableLines.TS_LINE_TASK_HIERARCHYColumn] = value; }
            }
            public bool IsTS_LINE_TASK_HIERARCHYNull() { return this.IsNull(this.tableLines.TS_LINE_TASK_HIERARCHYColumn); }
            public void SetTS_LINE_TASK_HIERARCHYNull() { this[this.tableLines.TS_LINE_TASK_HIERARCHYColumn] = Convert.DBNull; }
        }

    }
}
