// Stand-in for the typed DataSet ResourceAuthorizationDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceResource): a resource's logon account and security-group memberships.
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceResource {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceAuthorizationDataSet : DataSet {
        private ResourcesDataTable tableResources;
        private GroupMembershipsDataTable tableGroupMemberships;

        public ResourceAuthorizationDataSet() {
            this.DataSetName = "ResourceAuthorizationDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ResourceAuthorizationDataSet/";
            this.tableResources = new ResourcesDataTable();
            base.Tables.Add(this.tableResources);
            this.tableGroupMemberships = new GroupMembershipsDataTable();
            base.Tables.Add(this.tableGroupMemberships);
        }

        public ResourcesDataTable Resources { get { return this.tableResources; } }
        public GroupMembershipsDataTable GroupMemberships { get { return this.tableGroupMemberships; } }

        public override DataSet Clone() { return new ResourceAuthorizationDataSet(); }

        public partial class ResourcesDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnRES_UID;
            private DataColumn columnRES_NAME;
            private DataColumn columnWRES_ACCOUNT;
            private DataColumn columnRES_IS_WINDOWS_USER;

            public ResourcesDataTable() {
                this.TableName = "Resources";
                this.columnRES_UID = new DataColumn("RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_UID);
                this.columnRES_NAME = new DataColumn("RES_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRES_NAME);
                this.columnWRES_ACCOUNT = new DataColumn("WRES_ACCOUNT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWRES_ACCOUNT);
                this.columnRES_IS_WINDOWS_USER = new DataColumn("RES_IS_WINDOWS_USER", typeof(bool), null, MappingType.Element);
                this.columnRES_IS_WINDOWS_USER.DefaultValue = false;
                base.Columns.Add(this.columnRES_IS_WINDOWS_USER);
                this.Constraints.Add(new UniqueConstraint("Resources_PK", new DataColumn[] { this.columnRES_UID }, true));
            }

            public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
            public DataColumn RES_NAMEColumn { get { return this.columnRES_NAME; } }
            public DataColumn WRES_ACCOUNTColumn { get { return this.columnWRES_ACCOUNT; } }
            public DataColumn RES_IS_WINDOWS_USERColumn { get { return this.columnRES_IS_WINDOWS_USER; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public ResourcesRow this[int index] { get { return ((ResourcesRow)(this.Rows[index])); } }
            public ResourcesRow NewResourcesRow() { return ((ResourcesRow)(this.NewRow())); }
            public void AddResourcesRow(ResourcesRow row) { this.Rows.Add(row); }
            public ResourcesRow FindByRES_UID(System.Guid RES_UID) { return ((ResourcesRow)(this.Rows.Find(new object[] { RES_UID }))); }
            public override DataTable Clone() { ResourcesDataTable cln = ((ResourcesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnRES_UID = base.Columns["RES_UID"];
                this.columnRES_NAME = base.Columns["RES_NAME"];
                this.columnWRES_ACCOUNT = base.Columns["WRES_ACCOUNT"];
                this.columnRES_IS_WINDOWS_USER = base.Columns["RES_IS_WINDOWS_USER"];
            }
            protected override DataTable CreateInstance() { return new ResourcesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourcesRow(builder); }
            protected override Type GetRowType() { return typeof(ResourcesRow); }
        }

        public partial class ResourcesRow : DataRow {
            private ResourcesDataTable tableResources;
            internal ResourcesRow(DataRowBuilder rb) : base(rb) { this.tableResources = ((ResourcesDataTable)(this.Table)); }
            public System.Guid RES_UID {
                get { try { return ((System.Guid)(this[this.tableResources.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_UIDColumn] = value; }
            }
            public string RES_NAME {
                get { try { return ((string)(this[this.tableResources.RES_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_NAME' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_NAMEColumn] = value; }
            }
            public bool IsRES_NAMENull() { return this.IsNull(this.tableResources.RES_NAMEColumn); }
            public string WRES_ACCOUNT {
                get { try { return ((string)(this[this.tableResources.WRES_ACCOUNTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_ACCOUNT' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.WRES_ACCOUNTColumn] = value; }
            }
            public bool IsWRES_ACCOUNTNull() { return this.IsNull(this.tableResources.WRES_ACCOUNTColumn); }
            public void SetWRES_ACCOUNTNull() { this[this.tableResources.WRES_ACCOUNTColumn] = Convert.DBNull; }
            public bool RES_IS_WINDOWS_USER {
                get { try { return ((bool)(this[this.tableResources.RES_IS_WINDOWS_USERColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_IS_WINDOWS_USER' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_IS_WINDOWS_USERColumn] = value; }
            }
            public void SetRES_IS_WINDOWS_USERNull() { this[this.tableResources.RES_IS_WINDOWS_USERColumn] = Convert.DBNull; }
        }

        public partial class GroupMembershipsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnRES_UID;
            private DataColumn columnWSEC_GRP_UID;
            private DataColumn columnWSEC_GRP_NAME;

            public GroupMembershipsDataTable() {
                this.TableName = "GroupMemberships";
                this.columnRES_UID = new DataColumn("RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_UID);
                this.columnWSEC_GRP_UID = new DataColumn("WSEC_GRP_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnWSEC_GRP_UID);
                this.columnWSEC_GRP_NAME = new DataColumn("WSEC_GRP_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWSEC_GRP_NAME);
                this.Constraints.Add(new UniqueConstraint("GroupMemberships_PK", new DataColumn[] { this.columnRES_UID, this.columnWSEC_GRP_UID }, true));
            }

            public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
            public DataColumn WSEC_GRP_UIDColumn { get { return this.columnWSEC_GRP_UID; } }
            public DataColumn WSEC_GRP_NAMEColumn { get { return this.columnWSEC_GRP_NAME; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public GroupMembershipsRow this[int index] { get { return ((GroupMembershipsRow)(this.Rows[index])); } }
            public GroupMembershipsRow NewGroupMembershipsRow() { return ((GroupMembershipsRow)(this.NewRow())); }
            public void AddGroupMembershipsRow(GroupMembershipsRow row) { this.Rows.Add(row); }
            public void RemoveGroupMembershipsRow(GroupMembershipsRow row) { this.Rows.Remove(row); }
            public GroupMembershipsRow FindByRES_UIDWSEC_GRP_UID(System.Guid RES_UID, System.Guid WSEC_GRP_UID) { return ((GroupMembershipsRow)(this.Rows.Find(new object[] { RES_UID, WSEC_GRP_UID }))); }
            public override DataTable Clone() { GroupMembershipsDataTable cln = ((GroupMembershipsDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnRES_UID = base.Columns["RES_UID"];
                this.columnWSEC_GRP_UID = base.Columns["WSEC_GRP_UID"];
                this.columnWSEC_GRP_NAME = base.Columns["WSEC_GRP_NAME"];
            }
            protected override DataTable CreateInstance() { return new GroupMembershipsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupMembershipsRow(builder); }
            protected override Type GetRowType() { return typeof(GroupMembershipsRow); }
        }

        public partial class GroupMembershipsRow : DataRow {
            private GroupMembershipsDataTable tableGroupMemberships;
            internal GroupMembershipsRow(DataRowBuilder rb) : base(rb) { this.tableGroupMemberships = ((GroupMembershipsDataTable)(this.Table)); }
            public System.Guid RES_UID {
                get { try { return ((System.Guid)(this[this.tableGroupMemberships.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'GroupMemberships' is DBNull.", e); } }
                set { this[this.tableGroupMemberships.RES_UIDColumn] = value; }
            }
            public System.Guid WSEC_GRP_UID {
                get { try { return ((System.Guid)(this[this.tableGroupMemberships.WSEC_GRP_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WSEC_GRP_UID' in table 'GroupMemberships' is DBNull.", e); } }
                set { this[this.tableGroupMemberships.WSEC_GRP_UIDColumn] = value; }
            }
            public string WSEC_GRP_NAME {
                get { try { return ((string)(this[this.tableGroupMemberships.WSEC_GRP_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WSEC_GRP_NAME' in table 'GroupMemberships' is DBNull.", e); } }
                set { this[this.tableGroupMemberships.WSEC_GRP_NAMEColumn] = value; }
            }
        }

    }
}
