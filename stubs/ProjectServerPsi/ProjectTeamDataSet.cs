// Stand-in for the typed DataSet ProjectTeamDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceProject): a project's team.
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceProject {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ProjectTeamDataSet : DataSet {
        private ProjectTeamDataTable tableProjectTeam;

        public ProjectTeamDataSet() {
            this.DataSetName = "ProjectTeamDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ProjectTeamDataSet/";
            this.tableProjectTeam = new ProjectTeamDataTable();
            base.Tables.Add(this.tableProjectTeam);
        }

        public ProjectTeamDataTable ProjectTeam { get { return this.tableProjectTeam; } }

        public override DataSet Clone() { return new ProjectTeamDataSet(); }

        public partial class ProjectTeamDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnPROJ_UID;
            private DataColumn columnRES_UID;
            private DataColumn columnNEW_RES_UID;
            private DataColumn columnRES_NAME;
            private DataColumn columnRES_TYPE;
            private DataColumn columnRES_IS_ENTERPRISE_RESOURCE;

            public ProjectTeamDataTable() {
                this.TableName = "ProjectTeam";
                this.columnPROJ_UID = new DataColumn("PROJ_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnPROJ_UID);
                this.columnRES_UID = new DataColumn("RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_UID);
                this.columnNEW_RES_UID = new DataColumn("NEW_RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnNEW_RES_UID);
                this.columnRES_NAME = new DataColumn("RES_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRES_NAME);
                this.columnRES_TYPE = new DataColumn("RES_TYPE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnRES_TYPE);
                this.columnRES_IS_ENTERPRISE_RESOURCE = new DataColumn("RES_IS_ENTERPRISE_RESOURCE", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnRES_IS_ENTERPRISE_RESOURCE);
            }

            public DataColumn PROJ_UIDColumn { get { return this.columnPROJ_UID; } }
            public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
            public DataColumn NEW_RES_UIDColumn { get { return this.columnNEW_RES_UID; } }
            public DataColumn RES_NAMEColumn { get { return this.columnRES_NAME; } }
            public DataColumn RES_TYPEColumn { get { return this.columnRES_TYPE; } }
            public DataColumn RES_IS_ENTERPRISE_RESOURCEColumn { get { return this.columnRES_IS_ENTERPRISE_RESOURCE; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public ProjectTeamRow this[int index] { get { return ((ProjectTeamRow)(this.Rows[index])); } }
            public ProjectTeamRow NewProjectTeamRow() { return ((ProjectTeamRow)(this.NewRow())); }
            public void AddProjectTeamRow(ProjectTeamRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { ProjectTeamDataTable cln = ((ProjectTeamDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnPROJ_UID = base.Columns["PROJ_UID"];
                this.columnRES_UID = base.Columns["RES_UID"];
                this.columnNEW_RES_UID = base.Columns["NEW_RES_UID"];
                this.columnRES_NAME = base.Columns["RES_NAME"];
                this.columnRES_TYPE = base.Columns["RES_TYPE"];
                this.columnRES_IS_ENTERPRISE_RESOURCE = base.Columns["RES_IS_ENTERPRISE_RESOURCE"];
            }
            protected override DataTable CreateInstance() { return new ProjectTeamDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectTeamRow(builder); }
            protected override Type GetRowType() { return typeof(ProjectTeamRow); }
        }

        public partial class ProjectTeamRow : DataRow {
            private ProjectTeamDataTable tableProjectTeam;
            internal ProjectTeamRow(DataRowBuilder rb) : base(rb) { this.tableProjectTeam = ((ProjectTeamDataTable)(this.Table)); }
            public System.Guid PROJ_UID {
                get { try { return ((System.Guid)(this[this.tableProjectTeam.PROJ_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PROJ_UID' in table 'ProjectTeam' is DBNull.", e); } }
                set { this[this.tableProjectTeam.PROJ_UIDColumn] = value; }
            }
            public System.Guid RES_UID {
                get { try { return ((System.Guid)(this[this.tableProjectTeam.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'ProjectTeam' is DBNull.", e); } }
                set { this[this.tableProjectTeam.RES_UIDColumn] = value; }
            }
            public System.Guid NEW_RES_UID {
                get { try { return ((System.Guid)(this[this.tableProjectTeam.NEW_RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'NEW_RES_UID' in table 'ProjectTeam' is DBNull.", e); } }
                set { this[this.tableProjectTeam.NEW_RES_UIDColumn] = value; }
            }
            public string RES_NAME {
                get { try { return ((string)(this[this.tableProjectTeam.RES_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_NAME' in table 'ProjectTeam' is DBNull.", e); } }
                set { this[this.tableProjectTeam.RES_NAMEColumn] = value; }
            }
            public bool IsRES_NAMENull() { return this.IsNull(this.tableProjectTeam.RES_NAMEColumn); }
            public int RES_TYPE {
                get { try { return ((int)(this[this.tableProjectTeam.RES_TYPEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_TYPE' in table 'ProjectTeam' is DBNull.", e); } }
                set { this[this.tableProjectTeam.RES_TYPEColumn] = value; }
            }
            public bool IsRES_TYPENull() { return this.IsNull(this.tableProjectTeam.RES_TYPEColumn); }
            public bool RES_IS_ENTERPRISE_RESOURCE {
                get { try { return ((bool)(this[this.tableProjectTeam.RES_IS_ENTERPRISE_RESOURCEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_IS_ENTERPRISE_RESOURCE' in table 'ProjectTeam' is DBNull.", e); } }
                set { this[this.tableProjectTeam.RES_IS_ENTERPRISE_RESOURCEColumn] = value; }
            }
        }

    }
}
