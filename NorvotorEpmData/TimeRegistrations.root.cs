// Typed DataSet root (time-registration file for MIS NORVOTOR: one registration per person, day, OBS and budget code), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.TimeRegistrations {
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

        public override DataSet Clone() {
            root cln = ((root)(base.Clone()));
            cln.tableregistration = ((registrationDataTable)(cln.Tables["registration"]));
            if ((cln.tableregistration != null)) {
                cln.tableregistration.InitVars();
            }
            return cln;
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class registrationDataTable : TypedTableBase<registrationRow> {
            private DataColumn columnlastname;
            private DataColumn columnfirstname;
            private DataColumn columnemployeeid;
            private DataColumn columnday;
            private DataColumn columnstrategicfilename;
            private DataColumn columntacticalfilename;
            private DataColumn columntimeregistrationcode;
            private DataColumn columnhours;
            private DataColumn columnversionnumber;
            private DataColumn columntimestamp;
            private DataColumn columnprocessingcode;
            private DataColumn columnorganizationunit;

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

            public DataColumn lastnameColumn { get { return this.columnlastname; } }
            public DataColumn firstnameColumn { get { return this.columnfirstname; } }
            public DataColumn employeeidColumn { get { return this.columnemployeeid; } }
            public DataColumn dayColumn { get { return this.columnday; } }
            public DataColumn strategicfilenameColumn { get { return this.columnstrategicfilename; } }
            public DataColumn tacticalfilenameColumn { get { return this.columntacticalfilename; } }
            public DataColumn timeregistrationcodeColumn { get { return this.columntimeregistrationcode; } }
            public DataColumn hoursColumn { get { return this.columnhours; } }
            public DataColumn versionnumberColumn { get { return this.columnversionnumber; } }
            public DataColumn timestampColumn { get { return this.columntimestamp; } }
            public DataColumn processingcodeColumn { get { return this.columnprocessingcode; } }
            public DataColumn organizationunitColumn { get { return this.columnorganizationunit; } }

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
                this.columnlastname = base.Columns["lastname"];
                this.columnfirstname = base.Columns["firstname"];
                this.columnemployeeid = base.Columns["employeeid"];
                this.columnday = base.Columns["day"];
                this.columnstrategicfilename = base.Columns["strategicfilename"];
                this.columntacticalfilename = base.Columns["tacticalfilename"];
                this.columntimeregistrationcode = base.Columns["timeregistrationcode"];
                this.columnhours = base.Columns["hours"];
                this.columnversionnumber = base.Columns["versionnumber"];
                this.columntimestamp = base.Columns["timestamp"];
                this.columnprocessingcode = base.Columns["processingcode"];
                this.columnorganizationunit = base.Columns["organizationunit"];
            }

            private void InitClass() {
                this.columnlastname = new DataColumn("lastname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnlastname);
                this.columnfirstname = new DataColumn("firstname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnfirstname);
                this.columnemployeeid = new DataColumn("employeeid", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnemployeeid);
                this.columnday = new DataColumn("day", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnday);
                this.columnstrategicfilename = new DataColumn("strategicfilename", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnstrategicfilename);
                this.columntacticalfilename = new DataColumn("tacticalfilename", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columntacticalfilename);
                this.columntimeregistrationcode = new DataColumn("timeregistrationcode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columntimeregistrationcode);
                this.columnhours = new DataColumn("hours", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnhours);
                this.columnversionnumber = new DataColumn("versionnumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnversionnumber);
                this.columntimestamp = new DataColumn("timestamp", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columntimestamp);
                this.columnprocessingcode = new DataColumn("processingcode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnprocessingcode);
                this.columnorganizationunit = new DataColumn("organizationunit", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnorganizationunit);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new registrationRow(builder); }

            protected override Type GetRowType() { return typeof(registrationRow); }
        }

        public partial class registrationRow : DataRow {
            private registrationDataTable tableregistration;

            internal registrationRow(DataRowBuilder rb) : base(rb) { this.tableregistration = ((registrationDataTable)(this.Table)); }
            public string lastname {
                get { try { return ((string)(this[this.tableregistration.lastnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'lastname' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.lastnameColumn] = value; }
            }
            public string firstname {
                get { try { return ((string)(this[this.tableregistration.firstnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'firstname' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.firstnameColumn] = value; }
            }
            public string employeeid {
                get { try { return ((string)(this[this.tableregistration.employeeidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'employeeid' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.employeeidColumn] = value; }
            }
            public DateTime day {
                get { try { return ((DateTime)(this[this.tableregistration.dayColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'day' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.dayColumn] = value; }
            }
            public string strategicfilename {
                get { try { return ((string)(this[this.tableregistration.strategicfilenameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'strategicfilename' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.strategicfilenameColumn] = value; }
            }
            public string tacticalfilename {
                get { try { return ((string)(this[this.tableregistration.tacticalfilenameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'tacticalfilename' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.tacticalfilenameColumn] = value; }
            }
            public string timeregistrationcode {
                get { try { return ((string)(this[this.tableregistration.timeregistrationcodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'timeregistrationcode' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.timeregistrationcodeColumn] = value; }
            }
            public decimal hours {
                get { try { return ((decimal)(this[this.tableregistration.hoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'hours' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.hoursColumn] = value; }
            }
            public string versionnumber {
                get { try { return ((string)(this[this.tableregistration.versionnumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'versionnumber' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.versionnumberColumn] = value; }
            }
            public DateTime timestamp {
                get { try { return ((DateTime)(this[this.tableregistration.timestampColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'timestamp' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.timestampColumn] = value; }
            }
            public string processingcode {
                get { try { return ((string)(this[this.tableregistration.processingcodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'processingcode' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.processingcodeColumn] = value; }
            }
            public string organizationunit {
                get { try { return ((string)(this[this.tableregistration.organizationunitColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'organizationunit' in table 'registration' is DBNull.", e); } }
                set { this[this.tableregistration.organizationunitColumn] = value; }
            }
        }

    }
}
