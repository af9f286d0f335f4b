// Typed DataTables of the MisNORVOTOR area (WBS export for SAP: planned work per tactical file, WBS level and month), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.MisNORVOTOR {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class WbsForUploadDataTable : TypedTableBase<WbsForUploadRow> {
        private DataColumn columnBudgetcode_L2;
        private DataColumn columnBudgetcode_L3;
        private DataColumn columnOBS_Full;
        private DataColumn columnPeriod_year;
        private DataColumn columnPeriod_month;
        private DataColumn columnMonthly_Work_in_Hours;

        public WbsForUploadDataTable() {
            this.TableName = "WbsForUpload";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected WbsForUploadDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn Budgetcode_L2Column { get { return this.columnBudgetcode_L2; } }
        public DataColumn Budgetcode_L3Column { get { return this.columnBudgetcode_L3; } }
        public DataColumn OBS_FullColumn { get { return this.columnOBS_Full; } }
        public DataColumn Period_yearColumn { get { return this.columnPeriod_year; } }
        public DataColumn Period_monthColumn { get { return this.columnPeriod_month; } }
        public DataColumn Monthly_Work_in_HoursColumn { get { return this.columnMonthly_Work_in_Hours; } }

        public int Count { get { return this.Rows.Count; } }

        public WbsForUploadRow this[int index] { get { return ((WbsForUploadRow)(this.Rows[index])); } }

        public void AddWbsForUploadRow(WbsForUploadRow row) { this.Rows.Add(row); }

        public void RemoveWbsForUploadRow(WbsForUploadRow row) { this.Rows.Remove(row); }

        public WbsForUploadRow NewWbsForUploadRow() { return ((WbsForUploadRow)(this.NewRow())); }

        public override DataTable Clone() {
            WbsForUploadDataTable cln = ((WbsForUploadDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new WbsForUploadDataTable(); }

        internal void InitVars() {
            this.columnBudgetcode_L2 = base.Columns["Budgetcode_L2"];
            this.columnBudgetcode_L3 = base.Columns["Budgetcode_L3"];
            this.columnOBS_Full = base.Columns["OBS_Full"];
            this.columnPeriod_year = base.Columns["Period_year"];
            this.columnPeriod_month = base.Columns["Period_month"];
            this.columnMonthly_Work_in_Hours = base.Columns["Monthly_Work_in_Hours"];
        }

        private void InitClass() {
            this.columnBudgetcode_L2 = new DataColumn("Budgetcode_L2", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetcode_L2);
            this.columnBudgetcode_L3 = new DataColumn("Budgetcode_L3", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetcode_L3);
            this.columnOBS_Full = new DataColumn("OBS_Full", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBS_Full);
            this.columnPeriod_year = new DataColumn("Period_year", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnPeriod_year);
            this.columnPeriod_month = new DataColumn("Period_month", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnPeriod_month);
            this.columnMonthly_Work_in_Hours = new DataColumn("Monthly_Work_in_Hours", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnMonthly_Work_in_Hours);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WbsForUploadRow(builder); }

        protected override Type GetRowType() { return typeof(WbsForUploadRow); }
    }

    public partial class WbsForUploadRow : DataRow {
        private WbsForUploadDataTable tableWbsForUpload;

        internal WbsForUploadRow(DataRowBuilder rb) : base(rb) { this.tableWbsForUpload = ((WbsForUploadDataTable)(this.Table)); }
        public string Budgetcode_L2 {
            get { try { return ((string)(this[this.tableWbsForUpload.Budgetcode_L2Column])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Budgetcode_L2' in table 'WbsForUpload' is DBNull.", e); } }
            set { this[this.tableWbsForUpload.Budgetcode_L2Column] = value; }
        }
        public string Budgetcode_L3 {
            get { try { return ((string)(this[this.tableWbsForUpload.Budgetcode_L3Column])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Budgetcode_L3' in table 'WbsForUpload' is DBNull.", e); } }
            set { this[this.tableWbsForUpload.Budgetcode_L3Column] = value; }
        }
        public string OBS_Full {
            get { try { return ((string)(this[this.tableWbsForUpload.OBS_FullColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBS_Full' in table 'WbsForUpload' is DBNull.", e); } }
            set { this[this.tableWbsForUpload.OBS_FullColumn] = value; }
        }
        public int Period_year {
            get { try { return ((int)(this[this.tableWbsForUpload.Period_yearColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Period_year' in table 'WbsForUpload' is DBNull.", e); } }
            set { this[this.tableWbsForUpload.Period_yearColumn] = value; }
        }
        public int Period_month {
            get { try { return ((int)(this[this.tableWbsForUpload.Period_monthColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Period_month' in table 'WbsForUpload' is DBNull.", e); } }
            set { this[this.tableWbsForUpload.Period_monthColumn] = value; }
        }
        public decimal Monthly_Work_in_Hours {
            get { try { return ((decimal)(this[this.tableWbsForUpload.Monthly_Work_in_HoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Monthly_Work_in_Hours' in table 'WbsForUpload' is DBNull.", e); } }
            set { this[this.tableWbsForUpload.Monthly_Work_in_HoursColumn] = value; }
        }
    }

}
