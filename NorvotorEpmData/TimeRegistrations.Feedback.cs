// Typed DataSet root (feedback file of MIS NORVOTOR: OK/NOK per exported registration), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class root : DataSet {
        private registrationDataTable tableregistration;

        public root() {
            this.DataSetName = "root";
            this.Namespace = "";
            this.tableregistration = new registrationDataTable();
            base.Tables.Add(this.tableregistration);
        }

        public registrationDataTable registration { get { return this.tableregistration; } }

        public override DataSet Clone() { root cln = ((root)(base.Clone())); cln.tableregistration = ((registrationDataTable)(cln.Tables["registration"])); if (cln.tableregistration != null) { cln.tableregistration.InitVars(); } return cln; }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class registrationDataTable : TypedTableBase<registrationRow> {
            private DataColumn columnemployeeid;
            private DataColumn columnday;
            private DataColumn columnorganizationunit;
            private DataColumn columnversionnumber;
            private DataColumn columntacticalfilename;
            private DataColumn columntimeregistrationcode;
            private DataColumn columnprocessingcode;

            public registrationDataTable() {
                this.TableName = "registration";
                this.Namespace = "";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected registrationDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn employeeidColumn { get { return this.columnemployeeid; } }
            public DataColumn dayColumn { get { return this.columnday; } }
            public DataColumn organizationunitColumn { get { return this.columnorganizationunit; } }
            public DataColumn versionnumberColumn { get { return this.columnversionnumber; } }
            public DataColumn tacticalfilenameColumn { get { return this.columntacticalfilename; } }
            public DataColumn timeregistrationcodeColumn { get { return this.columntimeregistrationcode; } }
            public DataColumn processingcodeColumn { get { return this.columnprocessingcode; } }

            public int Count { get { return this.Rows.Count; } }

            public registrationRow this[int index] { get { return ((registrationRow)(this.Rows[index])); } }

            public void AddregistrationRow(registrationRow row) { this.Rows.Add(row); }

            public void RemoveregistrationRow(registrationRow row) { this.Rows.Remove(row); }

            public registrationRow NewregistrationRow() { return ((registrationRow)(this.NewRow())); }

            public override DataTable Clone() {
                registrationDataTable cln = ((registrationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new registrationDataTable(); }

            internal void InitVars() {
                this.columnemployeeid = base.Columns["employeeid"];
                this.columnday = base.Columns["day"];
                this.columnorganizationunit = base.Columns["organizationunit"];
                this.columnversionnumber = base.Columns["versionnumber"];
                this.columntacticalfilename = base.Columns["tacticalfilename"];
                this.columntimeregistrationcode = base.Columns["timeregistrationcode"];
                this.columnprocessingcode = base.Columns["processingcode"];
            }

            private void InitClass() {
                this.columnemployeeid = new DataColumn("employeeid", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnemployeeid);
                this.columnday = new DataColumn("day", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnday);
                this.columnorganizationunit = new DataColumn("organizationunit", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnorganizationunit);
                this.columnversionnumber = new DataColumn("versionnumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnversionnumber);
                this.columntacticalfilename = new DataColumn("tacticalfilename", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columntacticalfilename);
                this.columntimeregistrationcode = new DataColumn("timeregistrationcode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columntimeregistrationcode);
                this.columnprocessingcode = new DataColumn("processingcode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnprocessingcode);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new registrationRow(builder); }

            protected override Type GetRowType() { return typeof(registrationRow); }
        }

        public partial class registrationRow : DataRow {
            private registrationDataTable tableregistration;

            internal registrationRow(DataRowBuilder rb) : base(rb) { this.tableregistration = ((registrationDataTable)(this.Table)); }
            public string employeeid {
                get { try { return ((string)(this[this.tableregistration.employeeidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'employeeid' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.employeeidColumn] = value; }
            }
            public string day {
                get { try { return ((string)(this[this.tableregistration.dayColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'day' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.dayColumn] = value; }
            }
            public string organizationunit {
                get { try { return ((string)(this[this.tableregistration.organizationunitColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'organizationunit' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.organizationunitColumn] = value; }
            }
            public string versionnumber {
                get { try { return ((string)(this[this.tableregistration.versionnumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'versionnumber' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.versionnumberColumn] = value; }
            }
            public string tacticalfilename {
                get { try { return ((string)(this[this.tableregistration.tacticalfilenameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'tacticalfilename' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.tacticalfilenameColumn] = value; }
            }
            public string timeregistrationcode {
                get { try { return ((string)(this[this.tableregistration.timeregistrationcodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'timeregistrationcode' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.timeregistrationcodeColumn] = value; }
            }
            public string processingcode {
                get { try { return ((string)(this[this.tableregistration.processingcodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'processingcode' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.processingcodeColumn] = value; }
            }
            public bool IsemployeeidNull() { return this.IsNull(this.tableregistration.employeeidColumn); }
            public void SetemployeeidNull() { this[this.tableregistration.employeeidColumn] = Convert.DBNull; }
            public bool IsdayNull() { return this.IsNull(this.tableregistration.dayColumn); }
            public void SetdayNull() { this[this.tableregistration.dayColumn] = Convert.DBNull; }
            public bool IsorganizationunitNull() { return this.IsNull(this.tableregistration.organizationunitColumn); }
            public void SetorganizationunitNull() { this[this.tableregistration.organizationunitColumn] = Convert.DBNull; }
            public bool IsversionnumberNull() { return this.IsNull(this.tableregistration.versionnumberColumn); }
            public void SetversionnumberNull() { this[this.tableregistration.versionnumberColumn] = Convert.DBNull; }
            public bool IstacticalfilenameNull() { return this.IsNull(this.tableregistration.tacticalfilenameColumn); }
            public void SettacticalfilenameNull() { this[this.tableregistration.tacticalfilenameColumn] = Convert.DBNull; }
            public bool IstimeregistrationcodeNull() { return this.IsNull(this.tableregistration.timeregistrationcodeColumn); }
            public void SettimeregistrationcodeNull() { this[this.tableregistration.timeregistrationcodeColumn] = Convert.DBNull; }
            public bool IsprocessingcodeNull() { return this.IsNull(this.tableregistration.processingcodeColumn); }
            public void SetprocessingcodeNull() { this[this.tableregistration.processingcodeColumn] = Convert.DBNull; }
        }

    }
}
