// Typed DataSet ImportMisNorvotorFeedbackData (feedback lines of MIS NORVOTOR as stored), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ImportMisNorvotorFeedbackData : DataSet {
        private MisNorvotorFeedbackDataTable tableMisNorvotorFeedback;

        public ImportMisNorvotorFeedbackData() {
            this.DataSetName = "ImportMisNorvotorFeedbackData";
            this.Namespace = "http://norvotor.cz/ImportMisNorvotorFeedbackData.xsd";
            this.tableMisNorvotorFeedback = new MisNorvotorFeedbackDataTable();
            base.Tables.Add(this.tableMisNorvotorFeedback);
        }

        public MisNorvotorFeedbackDataTable MisNorvotorFeedback { get { return this.tableMisNorvotorFeedback; } }

        public override DataSet Clone() { ImportMisNorvotorFeedbackData cln = ((ImportMisNorvotorFeedbackData)(base.Clone())); cln.tableMisNorvotorFeedback = ((MisNorvotorFeedbackDataTable)(cln.Tables["MisNorvotorFeedback"])); if (cln.tableMisNorvotorFeedback != null) { cln.tableMisNorvotorFeedback.InitVars(); } return cln; }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class MisNorvotorFeedbackDataTable : TypedTableBase<MisNorvotorFeedbackRow> {
            private DataColumn columnPersonnelNumber;
            private DataColumn columnRegistrationDate;
            private DataColumn columnOBSname;
            private DataColumn columnVersion;
            private DataColumn columnBudgetCodeName;
            private DataColumn columnStatus;

            public MisNorvotorFeedbackDataTable() {
                this.TableName = "MisNorvotorFeedback";
                this.Namespace = "http://norvotor.cz/ImportMisNorvotorFeedbackData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected MisNorvotorFeedbackDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
            public DataColumn RegistrationDateColumn { get { return this.columnRegistrationDate; } }
            public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
            public DataColumn VersionColumn { get { return this.columnVersion; } }
            public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }
            public DataColumn StatusColumn { get { return this.columnStatus; } }

            public int Count { get { return this.Rows.Count; } }

            public MisNorvotorFeedbackRow this[int index] { get { return ((MisNorvotorFeedbackRow)(this.Rows[index])); } }

            public void AddMisNorvotorFeedbackRow(MisNorvotorFeedbackRow row) { this.Rows.Add(row); }

            public void RemoveMisNorvotorFeedbackRow(MisNorvotorFeedbackRow row) { this.Rows.Remove(row); }

            public MisNorvotorFeedbackRow NewMisNorvotorFeedbackRow() { return ((MisNorvotorFeedbackRow)(this.NewRow())); }

            public override DataTable Clone() {
                MisNorvotorFeedbackDataTable cln = ((MisNorvotorFeedbackDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new MisNorvotorFeedbackDataTable(); }

            internal void InitVars() {
                this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
                this.columnRegistrationDate = base.Columns["RegistrationDate"];
                this.columnOBSname = base.Columns["OBSname"];
                this.columnVersion = base.Columns["Version"];
                this.columnBudgetCodeName = base.Columns["BudgetCodeName"];
                this.columnStatus = base.Columns["Status"];
            }

            private void InitClass() {
                this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPersonnelNumber);
                this.columnRegistrationDate = new DataColumn("RegistrationDate", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnRegistrationDate);
                this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnOBSname);
                this.columnVersion = new DataColumn("Version", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBudgetCodeName);
                this.columnStatus = new DataColumn("Status", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnStatus);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MisNorvotorFeedbackRow(builder); }

            protected override Type GetRowType() { return typeof(MisNorvotorFeedbackRow); }
        }

        public partial class MisNorvotorFeedbackRow : DataRow {
            private MisNorvotorFeedbackDataTable tableMisNorvotorFeedback;

            internal MisNorvotorFeedbackRow(DataRowBuilder rb) : base(rb) { this.tableMisNorvotorFeedback = ((MisNorvotorFeedbackDataTable)(this.Table)); }
            public string PersonnelNumber {
                get { try { return ((string)(this[this.tableMisNorvotorFeedback.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'MisNorvotorFeedback' is DBNull.", e); } }
                set { this[this.tableMisNorvotorFeedback.PersonnelNumberColumn] = value; }
            }
            public DateTime RegistrationDate {
                get { try { return ((DateTime)(this[this.tableMisNorvotorFeedback.RegistrationDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RegistrationDate' in table 'MisNorvotorFeedback' is DBNull.", e); } }
                set { this[this.tableMisNorvotorFeedback.RegistrationDateColumn] = value; }
            }
            public string OBSname {
                get { try { return ((string)(this[this.tableMisNorvotorFeedback.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'MisNorvotorFeedback' is DBNull.", e); } }
                set { this[this.tableMisNorvotorFeedback.OBSnameColumn] = value; }
            }
            public int Version {
                get { try { return ((int)(this[this.tableMisNorvotorFeedback.VersionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Version' in table 'MisNorvotorFeedback' is DBNull.", e); } }
                set { this[this.tableMisNorvotorFeedback.VersionColumn] = value; }
            }
            public string BudgetCodeName {
                get { try { return ((string)(this[this.tableMisNorvotorFeedback.BudgetCodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCodeName' in table 'MisNorvotorFeedback' is DBNull.", e); } }
                set { this[this.tableMisNorvotorFeedback.BudgetCodeNameColumn] = value; }
            }
            public string Status {
                get { try { return ((string)(this[this.tableMisNorvotorFeedback.StatusColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Status' in table 'MisNorvotorFeedback' is DBNull.", e); } }
                set { this[this.tableMisNorvotorFeedback.StatusColumn] = value; }
            }
            public bool IsPersonnelNumberNull() { return this.IsNull(this.tableMisNorvotorFeedback.PersonnelNumberColumn); }
            public void SetPersonnelNumberNull() { this[this.tableMisNorvotorFeedback.PersonnelNumberColumn] = Convert.DBNull; }
            public bool IsRegistrationDateNull() { return this.IsNull(this.tableMisNorvotorFeedback.RegistrationDateColumn); }
            public void SetRegistrationDateNull() { this[this.tableMisNorvotorFeedback.RegistrationDateColumn] = Convert.DBNull; }
            public bool IsOBSnameNull() { return this.IsNull(this.tableMisNorvotorFeedback.OBSnameColumn); }
            public void SetOBSnameNull() { this[this.tableMisNorvotorFeedback.OBSnameColumn] = Convert.DBNull; }
            public bool IsVersionNull() { return this.IsNull(this.tableMisNorvotorFeedback.VersionColumn); }
            public void SetVersionNull() { this[this.tableMisNorvotorFeedback.VersionColumn] = Convert.DBNull; }
            public bool IsBudgetCodeNameNull() { return this.IsNull(this.tableMisNorvotorFeedback.BudgetCodeNameColumn); }
            public void SetBudgetCodeNameNull() { this[this.tableMisNorvotorFeedback.BudgetCodeNameColumn] = Convert.DBNull; }
            public bool IsStatusNull() { return this.IsNull(this.tableMisNorvotorFeedback.StatusColumn); }
            public void SetStatusNull() { this[this.tableMisNorvotorFeedback.StatusColumn] = Convert.DBNull; }
        }

    }
}
