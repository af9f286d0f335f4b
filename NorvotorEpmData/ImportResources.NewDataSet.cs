// The DataSet of the resource import file (Resources2): <resource> elements with their <timeregistrationperiods>/<period>,
// read with ReadXml; the nested elements are tied by the generated *_Id columns (nested relations), as the DataSet designer does.
// A missing element reads as null (the schema's nullValue="_null").
#pragma warning disable 1591
namespace Norvotor.Epm.Data.ImportResources {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class NewDataSet : DataSet {
        private resourceDataTable tableresource;
        private timeregistrationperiodsDataTable tabletimeregistrationperiods;
        private periodDataTable tableperiod;

        public NewDataSet() {
            this.DataSetName = "NewDataSet";
            this.Namespace = "";
            this.tableresource = new resourceDataTable();
            base.Tables.Add(this.tableresource);
            this.tabletimeregistrationperiods = new timeregistrationperiodsDataTable();
            base.Tables.Add(this.tabletimeregistrationperiods);
            this.tableperiod = new periodDataTable();
            base.Tables.Add(this.tableperiod);
            foreach (var key in new[] { this.tableresource.resource_IdColumn, this.tabletimeregistrationperiods.timeregistrationperiods_IdColumn }) { key.AutoIncrement = true; key.ColumnMapping = MappingType.Hidden; }
            this.tabletimeregistrationperiods.resource_IdColumn.ColumnMapping = MappingType.Hidden;
            this.tableperiod.timeregistrationperiods_IdColumn.ColumnMapping = MappingType.Hidden;
            this.Relations.Add(new DataRelation("resource_timeregistrationperiods", this.tableresource.resource_IdColumn, this.tabletimeregistrationperiods.resource_IdColumn) { Nested = true });
            this.Relations.Add(new DataRelation("timeregistrationperiods_period", this.tabletimeregistrationperiods.timeregistrationperiods_IdColumn, this.tableperiod.timeregistrationperiods_IdColumn) { Nested = true });
        }

        public resourceDataTable resource { get { return this.tableresource; } }
        public timeregistrationperiodsDataTable timeregistrationperiods { get { return this.tabletimeregistrationperiods; } }
        public periodDataTable period { get { return this.tableperiod; } }

        public override DataSet Clone() { return new NewDataSet(); }

        public partial class resourceDataTable : TypedTableBase<resourceRow> {
            private DataColumn columnresource_Id;
            private DataColumn columnemployeeid;
            private DataColumn columnfirstname;
            private DataColumn columnlastname;
            private DataColumn columnemail;
            private DataColumn columnuserid;
            private DataColumn columntype;
            private DataColumn columnadministrativeunit;
            private DataColumn columncurrentrole;
            private DataColumn columnentrancedate;
            private DataColumn columnexitdate;
            private DataColumn columnofficialemploymentpercentage;
            private DataColumn columnofficialworkingtimeperweek;
            private DataColumn columnkeybasecalenderepm;

            public resourceDataTable() {
                this.TableName = "resource";
                this.columnresource_Id = new DataColumn("resource_Id", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnresource_Id);
                this.columnemployeeid = new DataColumn("employeeid", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnemployeeid);
                this.columnfirstname = new DataColumn("firstname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnfirstname);
                this.columnlastname = new DataColumn("lastname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnlastname);
                this.columnemail = new DataColumn("email", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnemail);
                this.columnuserid = new DataColumn("userid", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnuserid);
                this.columntype = new DataColumn("type", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columntype);
                this.columnadministrativeunit = new DataColumn("administrativeunit", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnadministrativeunit);
                this.columncurrentrole = new DataColumn("currentrole", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columncurrentrole);
                this.columnentrancedate = new DataColumn("entrancedate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnentrancedate);
                this.columnexitdate = new DataColumn("exitdate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnexitdate);
                this.columnofficialemploymentpercentage = new DataColumn("officialemploymentpercentage", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnofficialemploymentpercentage);
                this.columnofficialworkingtimeperweek = new DataColumn("officialworkingtimeperweek", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnofficialworkingtimeperweek);
                this.columnkeybasecalenderepm = new DataColumn("keybasecalenderepm", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnkeybasecalenderepm);
                this.Constraints.Add(new UniqueConstraint("resource_PK", new DataColumn[] { this.columnresource_Id }, true));
            }

            public DataColumn resource_IdColumn { get { return this.columnresource_Id; } }
            public DataColumn employeeidColumn { get { return this.columnemployeeid; } }
            public DataColumn firstnameColumn { get { return this.columnfirstname; } }
            public DataColumn lastnameColumn { get { return this.columnlastname; } }
            public DataColumn emailColumn { get { return this.columnemail; } }
            public DataColumn useridColumn { get { return this.columnuserid; } }
            public DataColumn typeColumn { get { return this.columntype; } }
            public DataColumn administrativeunitColumn { get { return this.columnadministrativeunit; } }
            public DataColumn currentroleColumn { get { return this.columncurrentrole; } }
            public DataColumn entrancedateColumn { get { return this.columnentrancedate; } }
            public DataColumn exitdateColumn { get { return this.columnexitdate; } }
            public DataColumn officialemploymentpercentageColumn { get { return this.columnofficialemploymentpercentage; } }
            public DataColumn officialworkingtimeperweekColumn { get { return this.columnofficialworkingtimeperweek; } }
            public DataColumn keybasecalenderepmColumn { get { return this.columnkeybasecalenderepm; } }

            public int Count { get { return this.Rows.Count; } }
            public resourceRow this[int index] { get { return ((resourceRow)(this.Rows[index])); } }
            public resourceRow NewresourceRow() { return ((resourceRow)(this.NewRow())); }
            public void AddresourceRow(resourceRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { resourceDataTable cln = ((resourceDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnresource_Id = base.Columns["resource_Id"];
                this.columnemployeeid = base.Columns["employeeid"];
                this.columnfirstname = base.Columns["firstname"];
                this.columnlastname = base.Columns["lastname"];
                this.columnemail = base.Columns["email"];
                this.columnuserid = base.Columns["userid"];
                this.columntype = base.Columns["type"];
                this.columnadministrativeunit = base.Columns["administrativeunit"];
                this.columncurrentrole = base.Columns["currentrole"];
                this.columnentrancedate = base.Columns["entrancedate"];
                this.columnexitdate = base.Columns["exitdate"];
                this.columnofficialemploymentpercentage = base.Columns["officialemploymentpercentage"];
                this.columnofficialworkingtimeperweek = base.Columns["officialworkingtimeperweek"];
                this.columnkeybasecalenderepm = base.Columns["keybasecalenderepm"];
            }
            protected override DataTable CreateInstance() { return new resourceDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new resourceRow(builder); }
            protected override Type GetRowType() { return typeof(resourceRow); }
        }

        public partial class resourceRow : DataRow {
            private resourceDataTable tableresource;
            internal resourceRow(DataRowBuilder rb) : base(rb) { this.tableresource = ((resourceDataTable)(this.Table)); }
            public int resource_Id {
                get { try { return ((int)(this[this.tableresource.resource_IdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'resource_Id' in table 'resource' is DBNull.", e); } }
                set { this[this.tableresource.resource_IdColumn] = value; }
            }
            public string employeeid {
                get { return this.IsNull(this.tableresource.employeeidColumn) ? null : ((string)(this[this.tableresource.employeeidColumn])); }
                set { this[this.tableresource.employeeidColumn] = value; }
            }
            public bool IsemployeeidNull() { return this.IsNull(this.tableresource.employeeidColumn); }
            public string firstname {
                get { return this.IsNull(this.tableresource.firstnameColumn) ? null : ((string)(this[this.tableresource.firstnameColumn])); }
                set { this[this.tableresource.firstnameColumn] = value; }
            }
            public bool IsfirstnameNull() { return this.IsNull(this.tableresource.firstnameColumn); }
            public string lastname {
                get { return this.IsNull(this.tableresource.lastnameColumn) ? null : ((string)(this[this.tableresource.lastnameColumn])); }
                set { this[this.tableresource.lastnameColumn] = value; }
            }
            public bool IslastnameNull() { return this.IsNull(this.tableresource.lastnameColumn); }
            public string email {
                get { return this.IsNull(this.tableresource.emailColumn) ? null : ((string)(this[this.tableresource.emailColumn])); }
                set { this[this.tableresource.emailColumn] = value; }
            }
            public bool IsemailNull() { return this.IsNull(this.tableresource.emailColumn); }
            public string userid {
                get { return this.IsNull(this.tableresource.useridColumn) ? null : ((string)(this[this.tableresource.useridColumn])); }
                set { this[this.tableresource.useridColumn] = value; }
            }
            public bool IsuseridNull() { return this.IsNull(this.tableresource.useridColumn); }
            public string type {
                get { return this.IsNull(this.tableresource.typeColumn) ? null : ((string)(this[this.tableresource.typeColumn])); }
                set { this[this.tableresource.typeColumn] = value; }
            }
            public bool IstypeNull() { return this.IsNull(this.tableresource.typeColumn); }
            public string administrativeunit {
                get { return this.IsNull(this.tableresource.administrativeunitColumn) ? null : ((string)(this[this.tableresource.administrativeunitColumn])); }
                set { this[this.tableresource.administrativeunitColumn] = value; }
            }
            public bool IsadministrativeunitNull() { return this.IsNull(this.tableresource.administrativeunitColumn); }
            public string currentrole {
                get { return this.IsNull(this.tableresource.currentroleColumn) ? null : ((string)(this[this.tableresource.currentroleColumn])); }
                set { this[this.tableresource.currentroleColumn] = value; }
            }
            public bool IscurrentroleNull() { return this.IsNull(this.tableresource.currentroleColumn); }
            public string entrancedate {
                get { return this.IsNull(this.tableresource.entrancedateColumn) ? null : ((string)(this[this.tableresource.entrancedateColumn])); }
                set { this[this.tableresource.entrancedateColumn] = value; }
            }
            public bool IsentrancedateNull() { return this.IsNull(this.tableresource.entrancedateColumn); }
            public string exitdate {
                get { return this.IsNull(this.tableresource.exitdateColumn) ? null : ((string)(this[this.tableresource.exitdateColumn])); }
                set { this[this.tableresource.exitdateColumn] = value; }
            }
            public bool IsexitdateNull() { return this.IsNull(this.tableresource.exitdateColumn); }
            public string officialemploymentpercentage {
                get { return this.IsNull(this.tableresource.officialemploymentpercentageColumn) ? null : ((string)(this[this.tableresource.officialemploymentpercentageColumn])); }
                set { this[this.tableresource.officialemploymentpercentageColumn] = value; }
            }
            public bool IsofficialemploymentpercentageNull() { return this.IsNull(this.tableresource.officialemploymentpercentageColumn); }
            public string officialworkingtimeperweek {
                get { return this.IsNull(this.tableresource.officialworkingtimeperweekColumn) ? null : ((string)(this[this.tableresource.officialworkingtimeperweekColumn])); }
                set { this[this.tableresource.officialworkingtimeperweekColumn] = value; }
            }
            public bool IsofficialworkingtimeperweekNull() { return this.IsNull(this.tableresource.officialworkingtimeperweekColumn); }
            public string keybasecalenderepm {
                get { return this.IsNull(this.tableresource.keybasecalenderepmColumn) ? null : ((string)(this[this.tableresource.keybasecalenderepmColumn])); }
                set { this[this.tableresource.keybasecalenderepmColumn] = value; }
            }
            public bool IskeybasecalenderepmNull() { return this.IsNull(this.tableresource.keybasecalenderepmColumn); }
        }

        public partial class timeregistrationperiodsDataTable : TypedTableBase<timeregistrationperiodsRow> {
            private DataColumn columntimeregistrationperiods_Id;
            private DataColumn columnresource_Id;

            public timeregistrationperiodsDataTable() {
                this.TableName = "timeregistrationperiods";
                this.columntimeregistrationperiods_Id = new DataColumn("timeregistrationperiods_Id", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columntimeregistrationperiods_Id);
                this.columnresource_Id = new DataColumn("resource_Id", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnresource_Id);
                this.Constraints.Add(new UniqueConstraint("timeregistrationperiods_PK", new DataColumn[] { this.columntimeregistrationperiods_Id }, true));
            }

            public DataColumn timeregistrationperiods_IdColumn { get { return this.columntimeregistrationperiods_Id; } }
            public DataColumn resource_IdColumn { get { return this.columnresource_Id; } }

            public int Count { get { return this.Rows.Count; } }
            public timeregistrationperiodsRow this[int index] { get { return ((timeregistrationperiodsRow)(this.Rows[index])); } }
            public timeregistrationperiodsRow NewtimeregistrationperiodsRow() { return ((timeregistrationperiodsRow)(this.NewRow())); }
            public void AddtimeregistrationperiodsRow(timeregistrationperiodsRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { timeregistrationperiodsDataTable cln = ((timeregistrationperiodsDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columntimeregistrationperiods_Id = base.Columns["timeregistrationperiods_Id"];
                this.columnresource_Id = base.Columns["resource_Id"];
            }
            protected override DataTable CreateInstance() { return new timeregistrationperiodsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new timeregistrationperiodsRow(builder); }
            protected override Type GetRowType() { return typeof(timeregistrationperiodsRow); }
        }

        public partial class timeregistrationperiodsRow : DataRow {
            private timeregistrationperiodsDataTable tabletimeregistrationperiods;
            internal timeregistrationperiodsRow(DataRowBuilder rb) : base(rb) { this.tabletimeregistrationperiods = ((timeregistrationperiodsDataTable)(this.Table)); }
            public int timeregistrationperiods_Id {
                get { try { return ((int)(this[this.tabletimeregistrationperiods.timeregistrationperiods_IdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'timeregistrationperiods_Id' in table 'timeregistrationperiods' is DBNull.", e); } }
                set { this[this.tabletimeregistrationperiods.timeregistrationperiods_IdColumn] = value; }
            }
            public int resource_Id {
                get { try { return ((int)(this[this.tabletimeregistrationperiods.resource_IdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'resource_Id' in table 'timeregistrationperiods' is DBNull.", e); } }
                set { this[this.tabletimeregistrationperiods.resource_IdColumn] = value; }
            }
        }

        public partial class periodDataTable : TypedTableBase<periodRow> {
            private DataColumn columntimeregistrationperiods_Id;
            private DataColumn columnstartdate;
            private DataColumn columnenddate;

            public periodDataTable() {
                this.TableName = "period";
                this.columntimeregistrationperiods_Id = new DataColumn("timeregistrationperiods_Id", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columntimeregistrationperiods_Id);
                this.columnstartdate = new DataColumn("startdate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnstartdate);
                this.columnenddate = new DataColumn("enddate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnenddate);
            }

            public DataColumn timeregistrationperiods_IdColumn { get { return this.columntimeregistrationperiods_Id; } }
            public DataColumn startdateColumn { get { return this.columnstartdate; } }
            public DataColumn enddateColumn { get { return this.columnenddate; } }

            public int Count { get { return this.Rows.Count; } }
            public periodRow this[int index] { get { return ((periodRow)(this.Rows[index])); } }
            public periodRow NewperiodRow() { return ((periodRow)(this.NewRow())); }
            public void AddperiodRow(periodRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { periodDataTable cln = ((periodDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columntimeregistrationperiods_Id = base.Columns["timeregistrationperiods_Id"];
                this.columnstartdate = base.Columns["startdate"];
                this.columnenddate = base.Columns["enddate"];
            }
            protected override DataTable CreateInstance() { return new periodDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new periodRow(builder); }
            protected override Type GetRowType() { return typeof(periodRow); }
        }

        public partial class periodRow : DataRow {
            private periodDataTable tableperiod;
            internal periodRow(DataRowBuilder rb) : base(rb) { this.tableperiod = ((periodDataTable)(this.Table)); }
            public int timeregistrationperiods_Id {
                get { try { return ((int)(this[this.tableperiod.timeregistrationperiods_IdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'timeregistrationperiods_Id' in table 'period' is DBNull.", e); } }
                set { this[this.tableperiod.timeregistrationperiods_IdColumn] = value; }
            }
            public string startdate {
                get { return this.IsNull(this.tableperiod.startdateColumn) ? null : ((string)(this[this.tableperiod.startdateColumn])); }
                set { this[this.tableperiod.startdateColumn] = value; }
            }
            public bool IsstartdateNull() { return this.IsNull(this.tableperiod.startdateColumn); }
            public string enddate {
                get { return this.IsNull(this.tableperiod.enddateColumn) ? null : ((string)(this[this.tableperiod.enddateColumn])); }
                set { this[this.tableperiod.enddateColumn] = value; }
            }
            public bool IsenddateNull() { return this.IsNull(this.tableperiod.enddateColumn); }
        }

    }
}
