// Typed DataTables of the ID2 area (security-group memberships of the ID2 users), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.ID2 {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class SecurityGroupMembershipsDataTable : TypedTableBase<SecurityGroupMembershipsRow> {
        private DataColumn columnPersonnelNumber;
        private DataColumn columnUserID;
        private DataColumn columnSecurityGroupName;

        public SecurityGroupMembershipsDataTable() {
            this.TableName = "SecurityGroupMemberships";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected SecurityGroupMembershipsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn UserIDColumn { get { return this.columnUserID; } }
        public DataColumn SecurityGroupNameColumn { get { return this.columnSecurityGroupName; } }

        public int Count { get { return this.Rows.Count; } }

        public SecurityGroupMembershipsRow this[int index] { get { return ((SecurityGroupMembershipsRow)(this.Rows[index])); } }

        public void AddSecurityGroupMembershipsRow(SecurityGroupMembershipsRow row) { this.Rows.Add(row); }

        public SecurityGroupMembershipsRow NewSecurityGroupMembershipsRow() { return ((SecurityGroupMembershipsRow)(this.NewRow())); }

        public override DataTable Clone() {
            SecurityGroupMembershipsDataTable cln = ((SecurityGroupMembershipsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new SecurityGroupMembershipsDataTable(); }

        internal void InitVars() {
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnUserID = base.Columns["UserID"];
            this.columnSecurityGroupName = base.Columns["SecurityGroupName"];
        }

        private void InitClass() {
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnUserID = new DataColumn("UserID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUserID);
            this.columnSecurityGroupName = new DataColumn("SecurityGroupName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSecurityGroupName);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SecurityGroupMembershipsRow(builder); }

        protected override Type GetRowType() { return typeof(SecurityGroupMembershipsRow); }
    }

    public partial class SecurityGroupMembershipsRow : DataRow {
        private SecurityGroupMembershipsDataTable tableSecurityGroupMemberships;

        internal SecurityGroupMembershipsRow(DataRowBuilder rb) : base(rb) { this.tableSecurityGroupMemberships = ((SecurityGroupMembershipsDataTable)(this.Table)); }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableSecurityGroupMemberships.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'SecurityGroupMemberships' is DBNull.", e); } }
            set { this[this.tableSecurityGroupMemberships.PersonnelNumberColumn] = value; }
        }
        public string UserID {
            get { try { return ((string)(this[this.tableSecurityGroupMemberships.UserIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UserID' in table 'SecurityGroupMemberships' is DBNull.", e); } }
            set { this[this.tableSecurityGroupMemberships.UserIDColumn] = value; }
        }
        public string SecurityGroupName {
            get { try { return ((string)(this[this.tableSecurityGroupMemberships.SecurityGroupNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SecurityGroupName' in table 'SecurityGroupMemberships' is DBNull.", e); } }
            set { this[this.tableSecurityGroupMemberships.SecurityGroupNameColumn] = value; }
        }
    }

}
