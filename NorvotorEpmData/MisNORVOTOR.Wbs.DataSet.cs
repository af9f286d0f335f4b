// Typed DataSet root (WBS upload file for SAP: tactical files, their WBS levels, the yearly baseline and the hours per month), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.MisNORVOTOR {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class root : DataSet {
        private tacticalFileDataTable tabletacticalFile;
        private wbslevelDataTable tablewbslevel;
        private baselineDataTable tablebaseline;
        private hoursDataTable tablehours;

        public root() {
            this.DataSetName = "root";
            this.Namespace = "";
            this.tabletacticalFile = new tacticalFileDataTable();
            base.Tables.Add(this.tabletacticalFile);
            this.tablewbslevel = new wbslevelDataTable();
            base.Tables.Add(this.tablewbslevel);
            this.tablebaseline = new baselineDataTable();
            base.Tables.Add(this.tablebaseline);
            this.tablehours = new hoursDataTable();
            base.Tables.Add(this.tablehours);
            DataRelation relationtacticalFile_wbslevel = new DataRelation("tacticalFile_wbslevel", new DataColumn[] { this.tabletacticalFile.tacticalFile_IdColumn }, new DataColumn[] { this.tablewbslevel.tacticalFile_IdColumn }, false);
            relationtacticalFile_wbslevel.Nested = true;
            this.Relations.Add(relationtacticalFile_wbslevel);
            DataRelation relationwbslevel_baseline = new DataRelation("wbslevel_baseline", new DataColumn[] { this.tablewbslevel.wbslevel_IdColumn }, new DataColumn[] { this.tablebaseline.wbslevel_IdColumn }, false);
            relationwbslevel_baseline.Nested = true;
            this.Relations.Add(relationwbslevel_baseline);
            DataRelation relationbaseline_hours = new DataRelation("baseline_hours", new DataColumn[] { this.tablebaseline.baseline_IdColumn }, new DataColumn[] { this.tablehours.baseline_IdColumn }, false);
            relationbaseline_hours.Nested = true;
            this.Relations.Add(relationbaseline_hours);
        }

        public tacticalFileDataTable tacticalFile { get { return this.tabletacticalFile; } }
        public wbslevelDataTable wbslevel { get { return this.tablewbslevel; } }
        public baselineDataTable baseline { get { return this.tablebaseline; } }
        public hoursDataTable hours { get { return this.tablehours; } }

        public override DataSet Clone() { root cln = ((root)(base.Clone())); cln.InitVars(); return cln; }

        private void InitVars() {
            this.tabletacticalFile = ((tacticalFileDataTable)(base.Tables["tacticalFile"])); if (this.tabletacticalFile != null) { this.tabletacticalFile.InitVars(); }
            this.tablewbslevel = ((wbslevelDataTable)(base.Tables["wbslevel"])); if (this.tablewbslevel != null) { this.tablewbslevel.InitVars(); }
            this.tablebaseline = ((baselineDataTable)(base.Tables["baseline"])); if (this.tablebaseline != null) { this.tablebaseline.InitVars(); }
            this.tablehours = ((hoursDataTable)(base.Tables["hours"])); if (this.tablehours != null) { this.tablehours.InitVars(); }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class tacticalFileDataTable : TypedTableBase<tacticalFileRow> {
            private DataColumn columnname;

            private DataColumn columntacticalFile_Id;

            public tacticalFileDataTable() {
                this.TableName = "tacticalFile";
                this.Namespace = "";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected tacticalFileDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn nameColumn { get { return this.columnname; } }
            internal DataColumn tacticalFile_IdColumn { get { return this.columntacticalFile_Id; } }

            public int Count { get { return this.Rows.Count; } }

            public tacticalFileRow this[int index] { get { return ((tacticalFileRow)(this.Rows[index])); } }

            public void AddtacticalFileRow(tacticalFileRow row) { this.Rows.Add(row); }

            public void RemovetacticalFileRow(tacticalFileRow row) { this.Rows.Remove(row); }

            public tacticalFileRow NewtacticalFileRow() { return ((tacticalFileRow)(this.NewRow())); }

            public override DataTable Clone() {
                tacticalFileDataTable cln = ((tacticalFileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new tacticalFileDataTable(); }

            internal void InitVars() {
                this.columnname = base.Columns["name"];
                this.columntacticalFile_Id = base.Columns["tacticalFile_Id"];
            }

            private void InitClass() {
                this.columnname = new DataColumn("name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnname);
                this.columntacticalFile_Id = new DataColumn("tacticalFile_Id", typeof(int), null, MappingType.Hidden);
                this.columntacticalFile_Id.AutoIncrement = true;
                this.columntacticalFile_Id.AllowDBNull = false;
                this.columntacticalFile_Id.Unique = true;
                base.Columns.Add(this.columntacticalFile_Id);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tacticalFileRow(builder); }

            protected override Type GetRowType() { return typeof(tacticalFileRow); }
        }

        public partial class tacticalFileRow : DataRow {
            private tacticalFileDataTable tabletacticalFile;

            internal tacticalFileRow(DataRowBuilder rb) : base(rb) { this.tabletacticalFile = ((tacticalFileDataTable)(this.Table)); }
            public string name {
                get { try { return ((string)(this[this.tabletacticalFile.nameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'name' in table 'tacticalFile' is DBNull.", e); } }
                set { this[this.tabletacticalFile.nameColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class wbslevelDataTable : TypedTableBase<wbslevelRow> {
            private DataColumn columntimeregistrationcode;
            private DataColumn columnorganizationunit;
            private DataColumn columntotalBaseline;

            private DataColumn columnwbslevel_Id;
            private DataColumn columntacticalFile_Id;

            public wbslevelDataTable() {
                this.TableName = "wbslevel";
                this.Namespace = "";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected wbslevelDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn timeregistrationcodeColumn { get { return this.columntimeregistrationcode; } }
            public DataColumn organizationunitColumn { get { return this.columnorganizationunit; } }
            public DataColumn totalBaselineColumn { get { return this.columntotalBaseline; } }
            internal DataColumn wbslevel_IdColumn { get { return this.columnwbslevel_Id; } }
            internal DataColumn tacticalFile_IdColumn { get { return this.columntacticalFile_Id; } }

            public int Count { get { return this.Rows.Count; } }

            public wbslevelRow this[int index] { get { return ((wbslevelRow)(this.Rows[index])); } }

            public void AddwbslevelRow(wbslevelRow row) { this.Rows.Add(row); }

            public void RemovewbslevelRow(wbslevelRow row) { this.Rows.Remove(row); }

            public wbslevelRow NewwbslevelRow() { return ((wbslevelRow)(this.NewRow())); }

            public override DataTable Clone() {
                wbslevelDataTable cln = ((wbslevelDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new wbslevelDataTable(); }

            internal void InitVars() {
                this.columntimeregistrationcode = base.Columns["timeregistrationcode"];
                this.columnorganizationunit = base.Columns["organizationunit"];
                this.columntotalBaseline = base.Columns["totalBaseline"];
                this.columnwbslevel_Id = base.Columns["wbslevel_Id"];
                this.columntacticalFile_Id = base.Columns["tacticalFile_Id"];
            }

            private void InitClass() {
                this.columntimeregistrationcode = new DataColumn("timeregistrationcode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columntimeregistrationcode);
                this.columnorganizationunit = new DataColumn("organizationunit", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnorganizationunit);
                this.columntotalBaseline = new DataColumn("totalBaseline", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columntotalBaseline);
                this.columnwbslevel_Id = new DataColumn("wbslevel_Id", typeof(int), null, MappingType.Hidden);
                this.columnwbslevel_Id.AutoIncrement = true;
                this.columnwbslevel_Id.AllowDBNull = false;
                this.columnwbslevel_Id.Unique = true;
                base.Columns.Add(this.columnwbslevel_Id);
                this.columntacticalFile_Id = new DataColumn("tacticalFile_Id", typeof(int), null, MappingType.Hidden);
                base.Columns.Add(this.columntacticalFile_Id);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new wbslevelRow(builder); }

            protected override Type GetRowType() { return typeof(wbslevelRow); }
        }

        public partial class wbslevelRow : DataRow {
            private wbslevelDataTable tablewbslevel;

            internal wbslevelRow(DataRowBuilder rb) : base(rb) { this.tablewbslevel = ((wbslevelDataTable)(this.Table)); }
            public string timeregistrationcode {
                get { try { return ((string)(this[this.tablewbslevel.timeregistrationcodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'timeregistrationcode' in table 'wbslevel' is DBNull.", e); } }
                set { this[this.tablewbslevel.timeregistrationcodeColumn] = value; }
            }
            public string organizationunit {
                get { try { return ((string)(this[this.tablewbslevel.organizationunitColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'organizationunit' in table 'wbslevel' is DBNull.", e); } }
                set { this[this.tablewbslevel.organizationunitColumn] = value; }
            }
            public decimal totalBaseline {
                get { try { return ((decimal)(this[this.tablewbslevel.totalBaselineColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'totalBaseline' in table 'wbslevel' is DBNull.", e); } }
                set { this[this.tablewbslevel.totalBaselineColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class baselineDataTable : TypedTableBase<baselineRow> {
            private DataColumn columnyear;
            private DataColumn columntotalBaseline;

            private DataColumn columnbaseline_Id;
            private DataColumn columnwbslevel_Id;

            public baselineDataTable() {
                this.TableName = "baseline";
                this.Namespace = "";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected baselineDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn yearColumn { get { return this.columnyear; } }
            public DataColumn totalBaselineColumn { get { return this.columntotalBaseline; } }
            internal DataColumn baseline_IdColumn { get { return this.columnbaseline_Id; } }
            internal DataColumn wbslevel_IdColumn { get { return this.columnwbslevel_Id; } }

            public int Count { get { return this.Rows.Count; } }

            public baselineRow this[int index] { get { return ((baselineRow)(this.Rows[index])); } }

            public void AddbaselineRow(baselineRow row) { this.Rows.Add(row); }

            public void RemovebaselineRow(baselineRow row) { this.Rows.Remove(row); }

            public baselineRow NewbaselineRow() { return ((baselineRow)(this.NewRow())); }

            public override DataTable Clone() {
                baselineDataTable cln = ((baselineDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new baselineDataTable(); }

            internal void InitVars() {
                this.columnyear = base.Columns["year"];
                this.columntotalBaseline = base.Columns["totalBaseline"];
                this.columnbaseline_Id = base.Columns["baseline_Id"];
                this.columnwbslevel_Id = base.Columns["wbslevel_Id"];
            }

            private void InitClass() {
                this.columnyear = new DataColumn("year", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnyear);
                this.columntotalBaseline = new DataColumn("totalBaseline", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columntotalBaseline);
                this.columnbaseline_Id = new DataColumn("baseline_Id", typeof(int), null, MappingType.Hidden);
                this.columnbaseline_Id.AutoIncrement = true;
                this.columnbaseline_Id.AllowDBNull = false;
                this.columnbaseline_Id.Unique = true;
                base.Columns.Add(this.columnbaseline_Id);
                this.columnwbslevel_Id = new DataColumn("wbslevel_Id", typeof(int), null, MappingType.Hidden);
                base.Columns.Add(this.columnwbslevel_Id);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new baselineRow(builder); }

            protected override Type GetRowType() { return typeof(baselineRow); }
        }

        public partial class baselineRow : DataRow {
            private baselineDataTable tablebaseline;

            internal baselineRow(DataRowBuilder rb) : base(rb) { this.tablebaseline = ((baselineDataTable)(this.Table)); }
            public int year {
                get { try { return ((int)(this[this.tablebaseline.yearColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'year' in table 'baseline' is DBNull.", e); } }
                set { this[this.tablebaseline.yearColumn] = value; }
            }
            public decimal totalBaseline {
                get { try { return ((decimal)(this[this.tablebaseline.totalBaselineColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'totalBaseline' in table 'baseline' is DBNull.", e); } }
                set { this[this.tablebaseline.totalBaselineColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class hoursDataTable : TypedTableBase<hoursRow> {
            private DataColumn columnmonth;
            private DataColumn columnhours_text;

            private DataColumn columnbaseline_Id;

            public hoursDataTable() {
                this.TableName = "hours";
                this.Namespace = "";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected hoursDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn monthColumn { get { return this.columnmonth; } }
            public DataColumn hours_textColumn { get { return this.columnhours_text; } }
            internal DataColumn baseline_IdColumn { get { return this.columnbaseline_Id; } }

            public int Count { get { return this.Rows.Count; } }

            public hoursRow this[int index] { get { return ((hoursRow)(this.Rows[index])); } }

            public void AddhoursRow(hoursRow row) { this.Rows.Add(row); }

            public void RemovehoursRow(hoursRow row) { this.Rows.Remove(row); }

            public hoursRow NewhoursRow() { return ((hoursRow)(this.NewRow())); }

            public override DataTable Clone() {
                hoursDataTable cln = ((hoursDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new hoursDataTable(); }

            internal void InitVars() {
                this.columnmonth = base.Columns["month"];
                this.columnhours_text = base.Columns["hours_text"];
                this.columnbaseline_Id = base.Columns["baseline_Id"];
            }

            private void InitClass() {
                this.columnmonth = new DataColumn("month", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnmonth);
                this.columnhours_text = new DataColumn("hours_text", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnhours_text);
                this.columnbaseline_Id = new DataColumn("baseline_Id", typeof(int), null, MappingType.Hidden);
                base.Columns.Add(this.columnbaseline_Id);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new hoursRow(builder); }

            protected override Type GetRowType() { return typeof(hoursRow); }
        }

        public partial class hoursRow : DataRow {
            private hoursDataTable tablehours;

            internal hoursRow(DataRowBuilder rb) : base(rb) { this.tablehours = ((hoursDataTable)(this.Table)); }
            public int month {
                get { try { return ((int)(this[this.tablehours.monthColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'month' in table 'hours' is DBNull.", e); } }
                set { this[this.tablehours.monthColumn] = value; }
            }
            public decimal hours_text {
                get { try { return ((decimal)(this[this.tablehours.hours_textColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'hours_text' in table 'hours' is DBNull.", e); } }
                set { this[this.tablehours.hours_textColumn] = value; }
            }
        }

    }
}
