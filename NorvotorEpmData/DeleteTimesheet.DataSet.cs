// Typed DataSet DeleteTimesheet (members of the security group allowed to delete timesheets), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.DeleteTimesheet {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DeleteTimesheet : DataSet {
        private UserInGroupDeleteTimesheetDataTable tableUserInGroupDeleteTimesheet;

        public DeleteTimesheet() {
            this.DataSetName = "DeleteTimesheet";
            this.Namespace = "http://norvotor.cz/DeleteTimesheet.xsd";
            this.tableUserInGroupDeleteTimesheet = new UserInGroupDeleteTimesheetDataTable();
            base.Tables.Add(this.tableUserInGroupDeleteTimesheet);
        }

        public UserInGroupDeleteTimesheetDataTable UserInGroupDeleteTimesheet { get { return this.tableUserInGroupDeleteTimesheet; } }

        public override DataSet Clone() { DeleteTimesheet cln = ((DeleteTimesheet)(base.Clone())); cln.tableUserInGroupDeleteTimesheet = ((UserInGroupDeleteTimesheetDataTable)(cln.Tables["UserInGroupDeleteTimesheet"])); if (cln.tableUserInGroupDeleteTimesheet != null) { cln.tableUserInGroupDeleteTimesheet.InitVars(); } return cln; }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class UserInGroupDeleteTimesheetDataTable : TypedTableBase<UserInGroupDeleteTimesheetRow> {
            private DataColumn columnWRES_ACCOUNT;
            private DataColumn columnWSEC_GRP_NAME;

            public UserInGroupDeleteTimesheetDataTable() {
                this.TableName = "UserInGroupDeleteTimesheet";
                this.Namespace = "http://norvotor.cz/DeleteTimesheet.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected UserInGroupDeleteTimesheetDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn WRES_ACCOUNTColumn { get { return this.columnWRES_ACCOUNT; } }
            public DataColumn WSEC_GRP_NAMEColumn { get { return this.columnWSEC_GRP_NAME; } }

            public int Count { get { return this.Rows.Count; } }

            public UserInGroupDeleteTimesheetRow this[int index] { get { return ((UserInGroupDeleteTimesheetRow)(this.Rows[index])); } }

            public void AddUserInGroupDeleteTimesheetRow(UserInGroupDeleteTimesheetRow row) { this.Rows.Add(row); }

            public void RemoveUserInGroupDeleteTimesheetRow(UserInGroupDeleteTimesheetRow row) { this.Rows.Remove(row); }

            public UserInGroupDeleteTimesheetRow NewUserInGroupDeleteTimesheetRow() { return ((UserInGroupDeleteTimesheetRow)(this.NewRow())); }

            public override DataTable Clone() {
                UserInGroupDeleteTimesheetDataTable cln = ((UserInGroupDeleteTimesheetDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new UserInGroupDeleteTimesheetDataTable(); }

            internal void InitVars() {
                this.columnWRES_ACCOUNT = base.Columns["WRES_ACCOUNT"];
                this.columnWSEC_GRP_NAME = base.Columns["WSEC_GRP_NAME"];
            }

            private void InitClass() {
                this.columnWRES_ACCOUNT = new DataColumn("WRES_ACCOUNT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWRES_ACCOUNT);
                this.columnWSEC_GRP_NAME = new DataColumn("WSEC_GRP_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWSEC_GRP_NAME);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserInGroupDeleteTimesheetRow(builder); }

            protected override Type GetRowType() { return typeof(UserInGroupDeleteTimesheetRow); }
        }

        public partial class UserInGroupDeleteTimesheetRow : DataRow {
            private UserInGroupDeleteTimesheetDataTable tableUserInGroupDeleteTimesheet;

            internal UserInGroupDeleteTimesheetRow(DataRowBuilder rb) : base(rb) { this.tableUserInGroupDeleteTimesheet = ((UserInGroupDeleteTimesheetDataTable)(this.Table)); }
            public string WRES_ACCOUNT {
                get { try { return ((string)(this[this.tableUserInGroupDeleteTimesheet.WRES_ACCOUNTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_ACCOUNT' in table 'UserInGroupDeleteTimesheet' is DBNull.", e); } }
                set { this[this.tableUserInGroupDeleteTimesheet.WRES_ACCOUNTColumn] = value; }
            }
            public string WSEC_GRP_NAME {
                get { try { return ((string)(this[this.tableUserInGroupDeleteTimesheet.WSEC_GRP_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WSEC_GRP_NAME' in table 'UserInGroupDeleteTimesheet' is DBNull.", e); } }
                set { this[this.tableUserInGroupDeleteTimesheet.WSEC_GRP_NAMEColumn] = value; }
            }
        }

    }
}
