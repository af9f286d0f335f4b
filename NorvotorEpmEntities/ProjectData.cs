// Typed DataTables of the ProjectData area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.ProjectData {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ProjectOwnershipListDataTable : TypedTableBase<ProjectOwnershipListRow> {
        private DataColumn columnPROJ_UID;
        private DataColumn columnPROJ_NAME;
        private DataColumn columnWRES_UID;
        private DataColumn columnRES_NAME;

        public ProjectOwnershipListDataTable() {
            this.TableName = "ProjectOwnershipList";
            this.Namespace = "http://norvotor.cz/ProjectData.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ProjectOwnershipListDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PROJ_UIDColumn { get { return this.columnPROJ_UID; } }
        public DataColumn PROJ_NAMEColumn { get { return this.columnPROJ_NAME; } }
        public DataColumn WRES_UIDColumn { get { return this.columnWRES_UID; } }
        public DataColumn RES_NAMEColumn { get { return this.columnRES_NAME; } }

        public int Count { get { return this.Rows.Count; } }

        public ProjectOwnershipListRow this[int index] { get { return ((ProjectOwnershipListRow)(this.Rows[index])); } }

        public void AddProjectOwnershipListRow(ProjectOwnershipListRow row) { this.Rows.Add(row); }

        public ProjectOwnershipListRow NewProjectOwnershipListRow() { return ((ProjectOwnershipListRow)(this.NewRow())); }

        public override DataTable Clone() {
            ProjectOwnershipListDataTable cln = ((ProjectOwnershipListDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ProjectOwnershipListDataTable(); }

        internal void InitVars() {
            this.columnPROJ_UID = base.Columns["PROJ_UID"];
            this.columnPROJ_NAME = base.Columns["PROJ_NAME"];
            this.columnWRES_UID = base.Columns["WRES_UID"];
            this.columnRES_NAME = base.Columns["RES_NAME"];
        }

        private void InitClass() {
            this.columnPROJ_UID = new DataColumn("PROJ_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnPROJ_UID);
            this.columnPROJ_NAME = new DataColumn("PROJ_NAME", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPROJ_NAME);
            this.columnWRES_UID = new DataColumn("WRES_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnWRES_UID);
            this.columnRES_NAME = new DataColumn("RES_NAME", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnRES_NAME);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectOwnershipListRow(builder); }

        protected override Type GetRowType() { return typeof(ProjectOwnershipListRow); }
    }

    public partial class ProjectOwnershipListRow : DataRow {
        private ProjectOwnershipListDataTable tableProjectOwnershipList;

        internal ProjectOwnershipListRow(DataRowBuilder rb) : base(rb) { this.tableProjectOwnershipList = ((ProjectOwnershipListDataTable)(this.Table)); }
        public Guid PROJ_UID {
            get { try { return ((Guid)(this[this.tableProjectOwnershipList.PROJ_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PROJ_UID' in table 'ProjectOwnershipList' is DBNull.", e); } }
            set { this[this.tableProjectOwnershipList.PROJ_UIDColumn] = value; }
        }
        public string PROJ_NAME {
            get { try { return ((string)(this[this.tableProjectOwnershipList.PROJ_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PROJ_NAME' in table 'ProjectOwnershipList' is DBNull.", e); } }
            set { this[this.tableProjectOwnershipList.PROJ_NAMEColumn] = value; }
        }
        public Guid WRES_UID {
            get { try { return ((Guid)(this[this.tableProjectOwnershipList.WRES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_UID' in table 'ProjectOwnershipList' is DBNull.", e); } }
            set { this[this.tableProjectOwnershipList.WRES_UIDColumn] = value; }
        }
        public string RES_NAME {
            get { try { return ((string)(this[this.tableProjectOwnershipList.RES_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_NAME' in table 'ProjectOwnershipList' is DBNull.", e); } }
            set { this[this.tableProjectOwnershipList.RES_NAMEColumn] = value; }
        }
    }

}
