// Stand-in for the typed DataSet SecurityGroupsDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceSecurity): the security groups.
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceSecurity {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class SecurityGroupsDataSet : DataSet {
        private SecurityGroupsDataTable tableSecurityGroups;

        public SecurityGroupsDataSet() {
            this.DataSetName = "SecurityGroupsDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/SecurityGroupsDataSet/";
            this.tableSecurityGroups = new SecurityGroupsDataTable();
            base.Tables.Add(this.tableSecurityGroups);
        }

        public SecurityGroupsDataTable SecurityGroups { get { return this.tableSecurityGroups; } }

        public override DataSet Clone() { return new SecurityGroupsDataSet(); }

        public partial class SecurityGroupsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnWSEC_GRP_UID;
            private DataColumn columnWSEC_GRP_NAME;
            private DataColumn columnWSEC_GRP_DESC;

            public SecurityGroupsDataTable() {
                this.TableName = "SecurityGroups";
                this.columnWSEC_GRP_UID = new DataColumn("WSEC_GRP_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnWSEC_GRP_UID);
                this.columnWSEC_GRP_NAME = new DataColumn("WSEC_GRP_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWSEC_GRP_NAME);
                this.columnWSEC_GRP_DESC = new DataColumn("WSEC_GRP_DESC", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWSEC_GRP_DESC);
                this.Constraints.Add(new UniqueConstraint("SecurityGroups_PK", new DataColumn[] { this.columnWSEC_GRP_UID }, true));
            }

            public DataColumn WSEC_GRP_UIDColumn { get { return this.columnWSEC_GRP_UID; } }
            public DataColumn WSEC_GRP_NAMEColumn { get { return this.columnWSEC_GRP_NAME; } }
            public DataColumn WSEC_GRP_DESCColumn { get { return this.columnWSEC_GRP_DESC; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public SecurityGroupsRow this[int index] { get { return ((SecurityGroupsRow)(this.Rows[index])); } }
            public SecurityGroupsRow NewSecurityGroupsRow() { return ((SecurityGroupsRow)(this.NewRow())); }
            public void AddSecurityGroupsRow(SecurityGroupsRow row) { this.Rows.Add(row); }
            public SecurityGroupsRow FindByWSEC_GRP_UID(System.Guid WSEC_GRP_UID) { return ((SecurityGroupsRow)(this.Rows.Find(new object[] { WSEC_GRP_UID }))); }
            public override DataTable Clone() { SecurityGroupsDataTable cln = ((SecurityGroupsDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnWSEC_GRP_UID = base.Columns["WSEC_GRP_UID"];
                this.columnWSEC_GRP_NAME = base.Columns["WSEC_GRP_NAME"];
                this.columnWSEC_GRP_DESC = base.Columns["WSEC_GRP_DESC"];
            }
            protected override DataTable CreateInstance() { return new SecurityGroupsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SecurityGroupsRow(builder); }
            protected override Type GetRowType() { return typeof(SecurityGroupsRow); }
        }

        public partial class SecurityGroupsRow : DataRow {
            private SecurityGroupsDataTable tableSecurityGroups;
            internal SecurityGroupsRow(DataRowBuilder rb) : base(rb) { this.tableSecurityGroups = ((SecurityGroupsDataTable)(this.Table)); }
            public System.Guid WSEC_GRP_UID {
                get { try { return ((System.Guid)(this[this.tableSecurityGroups.WSEC_GRP_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WSEC_GRP_UID' in table 'SecurityGroups' is DBNull.", e); } }
                set { this[this.tableSecurityGroups.WSEC_GRP_UIDColumn] = value; }
            }
            public string WSEC_GRP_NAME {
                get { try { return ((string)(this[this.tableSecurityGroups.WSEC_GRP_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WSEC_GRP_NAME' in table 'SecurityGroups' is DBNull.", e); } }
                set { this[this.tableSecurityGroups.WSEC_GRP_NAMEColumn] = value; }
            }
            public string WSEC_GRP_DESC {
                get { try { return ((string)(this[this.tableSecurityGroups.WSEC_GRP_DESCColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WSEC_GRP_DESC' in table 'SecurityGroups' is DBNull.", e); } }
                set { this[this.tableSecurityGroups.WSEC_GRP_DESCColumn] = value; }
            }
        }

    }
}
