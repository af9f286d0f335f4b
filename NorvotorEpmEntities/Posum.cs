// Typed DataTables of the Posum area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.Posum {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class OwnerandMembershipDataTable : TypedTableBase<OwnerandMembershipRow> {
        private DataColumn columnRES_ID;
        private DataColumn columnRES_NAME;
        private DataColumn columnTeamMember;

        public OwnerandMembershipDataTable() {
            this.TableName = "OwnerandMembership";
            this.Namespace = "http://norvotor.cz/Posum.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected OwnerandMembershipDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RES_IDColumn { get { return this.columnRES_ID; } }
        public DataColumn RES_NAMEColumn { get { return this.columnRES_NAME; } }
        public DataColumn TeamMemberColumn { get { return this.columnTeamMember; } }

        public int Count { get { return this.Rows.Count; } }

        public OwnerandMembershipRow this[int index] { get { return ((OwnerandMembershipRow)(this.Rows[index])); } }

        public void AddOwnerandMembershipRow(OwnerandMembershipRow row) { this.Rows.Add(row); }

        public OwnerandMembershipRow NewOwnerandMembershipRow() { return ((OwnerandMembershipRow)(this.NewRow())); }

        public override DataTable Clone() {
            OwnerandMembershipDataTable cln = ((OwnerandMembershipDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new OwnerandMembershipDataTable(); }

        internal void InitVars() {
            this.columnRES_ID = base.Columns["RES_ID"];
            this.columnRES_NAME = base.Columns["RES_NAME"];
            this.columnTeamMember = base.Columns["TeamMember"];
        }

        private void InitClass() {
            this.columnRES_ID = new DataColumn("RES_ID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnRES_ID);
            this.columnRES_NAME = new DataColumn("RES_NAME", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnRES_NAME);
            this.columnTeamMember = new DataColumn("TeamMember", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnTeamMember);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OwnerandMembershipRow(builder); }

        protected override Type GetRowType() { return typeof(OwnerandMembershipRow); }
    }

    public partial class OwnerandMembershipRow : DataRow {
        private OwnerandMembershipDataTable tableOwnerandMembership;

        internal OwnerandMembershipRow(DataRowBuilder rb) : base(rb) { this.tableOwnerandMembership = ((OwnerandMembershipDataTable)(this.Table)); }
        public int RES_ID {
            get { try { return ((int)(this[this.tableOwnerandMembership.RES_IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_ID' in table 'OwnerandMembership' is DBNull.", e); } }
            set { this[this.tableOwnerandMembership.RES_IDColumn] = value; }
        }
        public string RES_NAME {
            get { try { return ((string)(this[this.tableOwnerandMembership.RES_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_NAME' in table 'OwnerandMembership' is DBNull.", e); } }
            set { this[this.tableOwnerandMembership.RES_NAMEColumn] = value; }
        }
        public int TeamMember {
            get { try { return ((int)(this[this.tableOwnerandMembership.TeamMemberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TeamMember' in table 'OwnerandMembership' is DBNull.", e); } }
            set { this[this.tableOwnerandMembership.TeamMemberColumn] = value; }
        }
    }

}
