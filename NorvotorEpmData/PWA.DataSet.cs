// Typed DataSet PWA (PWA rules: details of a user for the hours checks), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.PWA {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class PWA : DataSet {
        private SP_PWA_Rules_GetUserDetailsDataTable tableSP_PWA_Rules_GetUserDetails;

        public PWA() {
            this.DataSetName = "PWA";
            this.Namespace = "http://norvotor.cz/PWA.xsd";
            this.tableSP_PWA_Rules_GetUserDetails = new SP_PWA_Rules_GetUserDetailsDataTable();
            base.Tables.Add(this.tableSP_PWA_Rules_GetUserDetails);
        }

        public SP_PWA_Rules_GetUserDetailsDataTable SP_PWA_Rules_GetUserDetails { get { return this.tableSP_PWA_Rules_GetUserDetails; } }

        public override DataSet Clone() { PWA cln = ((PWA)(base.Clone())); cln.tableSP_PWA_Rules_GetUserDetails = ((SP_PWA_Rules_GetUserDetailsDataTable)(cln.Tables["SP_PWA_Rules_GetUserDetails"])); if (cln.tableSP_PWA_Rules_GetUserDetails != null) { cln.tableSP_PWA_Rules_GetUserDetails.InitVars(); } return cln; }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class SP_PWA_Rules_GetUserDetailsDataTable : TypedTableBase<SP_PWA_Rules_GetUserDetailsRow> {
            private DataColumn columnIsBusinessUser;
            private DataColumn columnTimesheetValidationType;
            private DataColumn columnWorkingTimePerWeek;
            private DataColumn columnCapacityUsage;

            public SP_PWA_Rules_GetUserDetailsDataTable() {
                this.TableName = "SP_PWA_Rules_GetUserDetails";
                this.Namespace = "http://norvotor.cz/PWA.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected SP_PWA_Rules_GetUserDetailsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IsBusinessUserColumn { get { return this.columnIsBusinessUser; } }
            public DataColumn TimesheetValidationTypeColumn { get { return this.columnTimesheetValidationType; } }
            public DataColumn WorkingTimePerWeekColumn { get { return this.columnWorkingTimePerWeek; } }
            public DataColumn CapacityUsageColumn { get { return this.columnCapacityUsage; } }

            public int Count { get { return this.Rows.Count; } }

            public SP_PWA_Rules_GetUserDetailsRow this[int index] { get { return ((SP_PWA_Rules_GetUserDetailsRow)(this.Rows[index])); } }

            public void AddSP_PWA_Rules_GetUserDetailsRow(SP_PWA_Rules_GetUserDetailsRow row) { this.Rows.Add(row); }

            public void RemoveSP_PWA_Rules_GetUserDetailsRow(SP_PWA_Rules_GetUserDetailsRow row) { this.Rows.Remove(row); }

            public SP_PWA_Rules_GetUserDetailsRow NewSP_PWA_Rules_GetUserDetailsRow() { return ((SP_PWA_Rules_GetUserDetailsRow)(this.NewRow())); }

            public override DataTable Clone() {
                SP_PWA_Rules_GetUserDetailsDataTable cln = ((SP_PWA_Rules_GetUserDetailsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new SP_PWA_Rules_GetUserDetailsDataTable(); }

            internal void InitVars() {
                this.columnIsBusinessUser = base.Columns["IsBusinessUser"];
                this.columnTimesheetValidationType = base.Columns["TimesheetValidationType"];
                this.columnWorkingTimePerWeek = base.Columns["WorkingTimePerWeek"];
                this.columnCapacityUsage = base.Columns["CapacityUsage"];
            }

            private void InitClass() {
                this.columnIsBusinessUser = new DataColumn("IsBusinessUser", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnIsBusinessUser);
                this.columnTimesheetValidationType = new DataColumn("TimesheetValidationType", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTimesheetValidationType);
                this.columnWorkingTimePerWeek = new DataColumn("WorkingTimePerWeek", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnWorkingTimePerWeek);
                this.columnCapacityUsage = new DataColumn("CapacityUsage", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnCapacityUsage);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SP_PWA_Rules_GetUserDetailsRow(builder); }

            protected override Type GetRowType() { return typeof(SP_PWA_Rules_GetUserDetailsRow); }
        }

        public partial class SP_PWA_Rules_GetUserDetailsRow : DataRow {
            private SP_PWA_Rules_GetUserDetailsDataTable tableSP_PWA_Rules_GetUserDetails;

            internal SP_PWA_Rules_GetUserDetailsRow(DataRowBuilder rb) : base(rb) { this.tableSP_PWA_Rules_GetUserDetails = ((SP_PWA_Rules_GetUserDetailsDataTable)(this.Table)); }
            public bool IsBusinessUser {
                get { try { return ((bool)(this[this.tableSP_PWA_Rules_GetUserDetails.IsBusinessUserColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsBusinessUser' in table 'SP_PWA_Rules_GetUserDetails' is DBNull.", e); } }
                set { this[this.tableSP_PWA_Rules_GetUserDetails.IsBusinessUserColumn] = value; }
            }
            public int TimesheetValidationType {
                get { try { return ((int)(this[this.tableSP_PWA_Rules_GetUserDetails.TimesheetValidationTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimesheetValidationType' in table 'SP_PWA_Rules_GetUserDetails' is DBNull.", e); } }
                set { this[this.tableSP_PWA_Rules_GetUserDetails.TimesheetValidationTypeColumn] = value; }
            }
            public int WorkingTimePerWeek {
                get { try { return ((int)(this[this.tableSP_PWA_Rules_GetUserDetails.WorkingTimePerWeekColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WorkingTimePerWeek' in table 'SP_PWA_Rules_GetUserDetails' is DBNull.", e); } }
                set { this[this.tableSP_PWA_Rules_GetUserDetails.WorkingTimePerWeekColumn] = value; }
            }
            public decimal CapacityUsage {
                get { try { return ((decimal)(this[this.tableSP_PWA_Rules_GetUserDetails.CapacityUsageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CapacityUsage' in table 'SP_PWA_Rules_GetUserDetails' is DBNull.", e); } }
                set { this[this.tableSP_PWA_Rules_GetUserDetails.CapacityUsageColumn] = value; }
            }
        }

    }
}
