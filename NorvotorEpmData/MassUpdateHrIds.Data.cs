// The DataSet of the mass HR-id update: MIS NORVOTOR resources with their Project Server resource, Project Server resources
// with their employee id, and the published projects whose plans are refreshed.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.MassUpdateHrIds {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class MassUpdateHrIdsData : DataSet {
        private CustomDevResourcesDataTable tableCustomDevResources;
        private ProjectResourcesDataTable tableProjectResources;
        private Published_ProjectsDataTable tablePublished_Projects;

        public MassUpdateHrIdsData() {
            this.DataSetName = "MassUpdateHrIdsData";
            this.Namespace = "";
            this.tableCustomDevResources = new CustomDevResourcesDataTable();
            base.Tables.Add(this.tableCustomDevResources);
            this.tableProjectResources = new ProjectResourcesDataTable();
            base.Tables.Add(this.tableProjectResources);
            this.tablePublished_Projects = new Published_ProjectsDataTable();
            base.Tables.Add(this.tablePublished_Projects);
        }

        public CustomDevResourcesDataTable CustomDevResources { get { return this.tableCustomDevResources; } }
        public ProjectResourcesDataTable ProjectResources { get { return this.tableProjectResources; } }
        public Published_ProjectsDataTable Published_Projects { get { return this.tablePublished_Projects; } }

        public override DataSet Clone() { return new MassUpdateHrIdsData(); }

        public partial class CustomDevResourcesDataTable : TypedTableBase<CustomDevResourcesRow> {
            private DataColumn columnPersonnelNumber;
            private DataColumn columnEPM_ResourceUID;
            private DataColumn columnFirstName;
            private DataColumn columnLastName;

            public CustomDevResourcesDataTable() {
                this.TableName = "CustomDevResources";
                this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPersonnelNumber);
                this.columnEPM_ResourceUID = new DataColumn("EPM_ResourceUID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnEPM_ResourceUID);
                this.columnFirstName = new DataColumn("FirstName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new DataColumn("LastName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLastName);
            }

            public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
            public DataColumn EPM_ResourceUIDColumn { get { return this.columnEPM_ResourceUID; } }
            public DataColumn FirstNameColumn { get { return this.columnFirstName; } }
            public DataColumn LastNameColumn { get { return this.columnLastName; } }

            public int Count { get { return this.Rows.Count; } }
            public CustomDevResourcesRow this[int index] { get { return ((CustomDevResourcesRow)(this.Rows[index])); } }
            public CustomDevResourcesRow NewCustomDevResourcesRow() { return ((CustomDevResourcesRow)(this.NewRow())); }
            public void AddCustomDevResourcesRow(CustomDevResourcesRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { CustomDevResourcesDataTable cln = ((CustomDevResourcesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
                this.columnEPM_ResourceUID = base.Columns["EPM_ResourceUID"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
            }
            protected override DataTable CreateInstance() { return new CustomDevResourcesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CustomDevResourcesRow(builder); }
            protected override Type GetRowType() { return typeof(CustomDevResourcesRow); }
        }

        public partial class CustomDevResourcesRow : DataRow {
            private CustomDevResourcesDataTable tableCustomDevResources;
            internal CustomDevResourcesRow(DataRowBuilder rb) : base(rb) { this.tableCustomDevResources = ((CustomDevResourcesDataTable)(this.Table)); }
            public string PersonnelNumber {
                get { try { return ((string)(this[this.tableCustomDevResources.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'CustomDevResources' is DBNull.", e); } }
                set { this[this.tableCustomDevResources.PersonnelNumberColumn] = value; }
            }
            public bool IsPersonnelNumberNull() { return this.IsNull(this.tableCustomDevResources.PersonnelNumberColumn); }
            public System.Guid EPM_ResourceUID {
                get { try { return ((System.Guid)(this[this.tableCustomDevResources.EPM_ResourceUIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPM_ResourceUID' in table 'CustomDevResources' is DBNull.", e); } }
                set { this[this.tableCustomDevResources.EPM_ResourceUIDColumn] = value; }
            }
            public bool IsEPM_ResourceUIDNull() { return this.IsNull(this.tableCustomDevResources.EPM_ResourceUIDColumn); }
            public string FirstName {
                get { try { return ((string)(this[this.tableCustomDevResources.FirstNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FirstName' in table 'CustomDevResources' is DBNull.", e); } }
                set { this[this.tableCustomDevResources.FirstNameColumn] = value; }
            }
            public bool IsFirstNameNull() { return this.IsNull(this.tableCustomDevResources.FirstNameColumn); }
            public string LastName {
                get { try { return ((string)(this[this.tableCustomDevResources.LastNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LastName' in table 'CustomDevResources' is DBNull.", e); } }
                set { this[this.tableCustomDevResources.LastNameColumn] = value; }
            }
            public bool IsLastNameNull() { return this.IsNull(this.tableCustomDevResources.LastNameColumn); }
        }

        public partial class ProjectResourcesDataTable : TypedTableBase<ProjectResourcesRow> {
            private DataColumn columnResourceGuid;
            private DataColumn columnpersonnelNumber;
            private DataColumn columnResourceName;

            public ProjectResourcesDataTable() {
                this.TableName = "ProjectResources";
                this.columnResourceGuid = new DataColumn("ResourceGuid", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnResourceGuid);
                this.columnpersonnelNumber = new DataColumn("personnelNumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpersonnelNumber);
                this.columnResourceName = new DataColumn("ResourceName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnResourceName);
            }

            public DataColumn ResourceGuidColumn { get { return this.columnResourceGuid; } }
            public DataColumn personnelNumberColumn { get { return this.columnpersonnelNumber; } }
            public DataColumn ResourceNameColumn { get { return this.columnResourceName; } }

            public int Count { get { return this.Rows.Count; } }
            public ProjectResourcesRow this[int index] { get { return ((ProjectResourcesRow)(this.Rows[index])); } }
            public ProjectResourcesRow NewProjectResourcesRow() { return ((ProjectResourcesRow)(this.NewRow())); }
            public void AddProjectResourcesRow(ProjectResourcesRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { ProjectResourcesDataTable cln = ((ProjectResourcesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnResourceGuid = base.Columns["ResourceGuid"];
                this.columnpersonnelNumber = base.Columns["personnelNumber"];
                this.columnResourceName = base.Columns["ResourceName"];
            }
            protected override DataTable CreateInstance() { return new ProjectResourcesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectResourcesRow(builder); }
            protected override Type GetRowType() { return typeof(ProjectResourcesRow); }
        }

        public partial class ProjectResourcesRow : DataRow {
            private ProjectResourcesDataTable tableProjectResources;
            internal ProjectResourcesRow(DataRowBuilder rb) : base(rb) { this.tableProjectResources = ((ProjectResourcesDataTable)(this.Table)); }
            public System.Guid ResourceGuid {
                get { try { return ((System.Guid)(this[this.tableProjectResources.ResourceGuidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceGuid' in table 'ProjectResources' is DBNull.", e); } }
                set { this[this.tableProjectResources.ResourceGuidColumn] = value; }
            }
            public string personnelNumber {
                get { try { return ((string)(this[this.tableProjectResources.personnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'personnelNumber' in table 'ProjectResources' is DBNull.", e); } }
                set { this[this.tableProjectResources.personnelNumberColumn] = value; }
            }
            public string ResourceName {
                get { try { return ((string)(this[this.tableProjectResources.ResourceNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceName' in table 'ProjectResources' is DBNull.", e); } }
                set { this[this.tableProjectResources.ResourceNameColumn] = value; }
            }
        }

        public partial class Published_ProjectsDataTable : TypedTableBase<Published_ProjectsRow> {
            private DataColumn columnproj_uid;
            private DataColumn columnproj_name;

            public Published_ProjectsDataTable() {
                this.TableName = "Published_Projects";
                this.columnproj_uid = new DataColumn("proj_uid", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnproj_uid);
                this.columnproj_name = new DataColumn("proj_name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnproj_name);
            }

            public DataColumn proj_uidColumn { get { return this.columnproj_uid; } }
            public DataColumn proj_nameColumn { get { return this.columnproj_name; } }

            public int Count { get { return this.Rows.Count; } }
            public Published_ProjectsRow this[int index] { get { return ((Published_ProjectsRow)(this.Rows[index])); } }
            public Published_ProjectsRow NewPublished_ProjectsRow() { return ((Published_ProjectsRow)(this.NewRow())); }
            public void AddPublished_ProjectsRow(Published_ProjectsRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { Published_ProjectsDataTable cln = ((Published_ProjectsDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnproj_uid = base.Columns["proj_uid"];
                this.columnproj_name = base.Columns["proj_name"];
            }
            protected override DataTable CreateInstance() { return new Published_ProjectsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Published_ProjectsRow(builder); }
            protected override Type GetRowType() { return typeof(Published_ProjectsRow); }
        }

        public partial class Published_ProjectsRow : DataRow {
            private Published_ProjectsDataTable tablePublished_Projects;
            internal Published_ProjectsRow(DataRowBuilder rb) : base(rb) { this.tablePublished_Projects = ((Published_ProjectsDataTable)(this.Table)); }
            public System.Guid proj_uid {
                get { try { return ((System.Guid)(this[this.tablePublished_Projects.proj_uidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'proj_uid' in table 'Published_Projects' is DBNull.", e); } }
                set { this[this.tablePublished_Projects.proj_uidColumn] = value; }
            }
            public string proj_name {
                get { try { return ((string)(this[this.tablePublished_Projects.proj_nameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'proj_name' in table 'Published_Projects' is DBNull.", e); } }
                set { this[this.tablePublished_Projects.proj_nameColumn] = value; }
            }
            public bool Isproj_nameNull() { return this.IsNull(this.tablePublished_Projects.proj_nameColumn); }
        }

    }
}
