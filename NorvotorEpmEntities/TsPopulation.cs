// Typed DataTables of the TsPopulation area (timesheet population: the lines a resource must see, orphans, the resource of a timesheet), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.TsPopulation {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class PopulationDataTable : TypedTableBase<PopulationRow> {
        private DataColumn columnassn_uid;
        private DataColumn columnPROJ_UID;
        private DataColumn columnTASK_UID;
        private DataColumn columnCached_assign_name;
        private DataColumn columnCached_proj_Name;
        private DataColumn columnLine_Class_UID;
        private DataColumn columnLine_Task_Hierarchy;
        private DataColumn columnLine_Validation_Type;

        public PopulationDataTable() {
            this.TableName = "Population";
            this.Namespace = "http://norvotor.cz/TsPopulation.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected PopulationDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn assn_uidColumn { get { return this.columnassn_uid; } }
        public DataColumn PROJ_UIDColumn { get { return this.columnPROJ_UID; } }
        public DataColumn TASK_UIDColumn { get { return this.columnTASK_UID; } }
        public DataColumn Cached_assign_nameColumn { get { return this.columnCached_assign_name; } }
        public DataColumn Cached_proj_NameColumn { get { return this.columnCached_proj_Name; } }
        public DataColumn Line_Class_UIDColumn { get { return this.columnLine_Class_UID; } }
        public DataColumn Line_Task_HierarchyColumn { get { return this.columnLine_Task_Hierarchy; } }
        public DataColumn Line_Validation_TypeColumn { get { return this.columnLine_Validation_Type; } }

        public int Count { get { return this.Rows.Count; } }

        public PopulationRow this[int index] { get { return ((PopulationRow)(this.Rows[index])); } }

        public void AddPopulationRow(PopulationRow row) { this.Rows.Add(row); }

        public void RemovePopulationRow(PopulationRow row) { this.Rows.Remove(row); }

        public PopulationRow NewPopulationRow() { return ((PopulationRow)(this.NewRow())); }

        public override DataTable Clone() {
            PopulationDataTable cln = ((PopulationDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new PopulationDataTable(); }

        internal void InitVars() {
            this.columnassn_uid = base.Columns["assn_uid"];
            this.columnPROJ_UID = base.Columns["PROJ_UID"];
            this.columnTASK_UID = base.Columns["TASK_UID"];
            this.columnCached_assign_name = base.Columns["Cached_assign_name"];
            this.columnCached_proj_Name = base.Columns["Cached_proj_Name"];
            this.columnLine_Class_UID = base.Columns["Line_Class_UID"];
            this.columnLine_Task_Hierarchy = base.Columns["Line_Task_Hierarchy"];
            this.columnLine_Validation_Type = base.Columns["Line_Validation_Type"];
        }

        private void InitClass() {
            this.columnassn_uid = new DataColumn("assn_uid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnassn_uid);
            this.columnPROJ_UID = new DataColumn("PROJ_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnPROJ_UID);
            this.columnTASK_UID = new DataColumn("TASK_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnTASK_UID);
            this.columnCached_assign_name = new DataColumn("Cached_assign_name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCached_assign_name);
            this.columnCached_proj_Name = new DataColumn("Cached_proj_Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCached_proj_Name);
            this.columnLine_Class_UID = new DataColumn("Line_Class_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnLine_Class_UID);
            this.columnLine_Task_Hierarchy = new DataColumn("Line_Task_Hierarchy", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLine_Task_Hierarchy);
            this.columnLine_Validation_Type = new DataColumn("Line_Validation_Type", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLine_Validation_Type);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PopulationRow(builder); }

        protected override Type GetRowType() { return typeof(PopulationRow); }
    }

    public partial class PopulationRow : DataRow {
        private PopulationDataTable tablePopulation;

        internal PopulationRow(DataRowBuilder rb) : base(rb) { this.tablePopulation = ((PopulationDataTable)(this.Table)); }
        public Guid assn_uid {
            get { try { return ((Guid)(this[this.tablePopulation.assn_uidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'assn_uid' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.assn_uidColumn] = value; }
        }
        public Guid PROJ_UID {
            get { try { return ((Guid)(this[this.tablePopulation.PROJ_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PROJ_UID' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.PROJ_UIDColumn] = value; }
        }
        public Guid TASK_UID {
            get { try { return ((Guid)(this[this.tablePopulation.TASK_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TASK_UID' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.TASK_UIDColumn] = value; }
        }
        public string Cached_assign_name {
            get { try { return ((string)(this[this.tablePopulation.Cached_assign_nameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Cached_assign_name' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.Cached_assign_nameColumn] = value; }
        }
        public string Cached_proj_Name {
            get { try { return ((string)(this[this.tablePopulation.Cached_proj_NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Cached_proj_Name' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.Cached_proj_NameColumn] = value; }
        }
        public Guid Line_Class_UID {
            get { try { return ((Guid)(this[this.tablePopulation.Line_Class_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Line_Class_UID' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.Line_Class_UIDColumn] = value; }
        }
        public string Line_Task_Hierarchy {
            get { try { return ((string)(this[this.tablePopulation.Line_Task_HierarchyColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Line_Task_Hierarchy' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.Line_Task_HierarchyColumn] = value; }
        }
        public int Line_Validation_Type {
            get { try { return ((int)(this[this.tablePopulation.Line_Validation_TypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Line_Validation_Type' in table 'Population' is DBNull.", e); } }
            set { this[this.tablePopulation.Line_Validation_TypeColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class OrphansDataTable : TypedTableBase<OrphansRow> {
        private DataColumn columnASSN_UID;

        public OrphansDataTable() {
            this.TableName = "Orphans";
            this.Namespace = "http://norvotor.cz/TsPopulation.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected OrphansDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ASSN_UIDColumn { get { return this.columnASSN_UID; } }

        public int Count { get { return this.Rows.Count; } }

        public OrphansRow this[int index] { get { return ((OrphansRow)(this.Rows[index])); } }

        public void AddOrphansRow(OrphansRow row) { this.Rows.Add(row); }

        public void RemoveOrphansRow(OrphansRow row) { this.Rows.Remove(row); }

        public OrphansRow NewOrphansRow() { return ((OrphansRow)(this.NewRow())); }

        public override DataTable Clone() {
            OrphansDataTable cln = ((OrphansDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new OrphansDataTable(); }

        internal void InitVars() {
            this.columnASSN_UID = base.Columns["ASSN_UID"];
        }

        private void InitClass() {
            this.columnASSN_UID = new DataColumn("ASSN_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnASSN_UID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OrphansRow(builder); }

        protected override Type GetRowType() { return typeof(OrphansRow); }
    }

    public partial class OrphansRow : DataRow {
        private OrphansDataTable tableOrphans;

        internal OrphansRow(DataRowBuilder rb) : base(rb) { this.tableOrphans = ((OrphansDataTable)(this.Table)); }
        public Guid ASSN_UID {
            get { try { return ((Guid)(this[this.tableOrphans.ASSN_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ASSN_UID' in table 'Orphans' is DBNull.", e); } }
            set { this[this.tableOrphans.ASSN_UIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceForTimeSheetDataTable : TypedTableBase<ResourceForTimeSheetRow> {
        private DataColumn columnRES_UID;
        private DataColumn columnWRES_ACCOUNT;
        private DataColumn columnRES_IS_WINDOWS_USER;

        public ResourceForTimeSheetDataTable() {
            this.TableName = "ResourceForTimeSheet";
            this.Namespace = "http://norvotor.cz/TsPopulation.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceForTimeSheetDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
        public DataColumn WRES_ACCOUNTColumn { get { return this.columnWRES_ACCOUNT; } }
        public DataColumn RES_IS_WINDOWS_USERColumn { get { return this.columnRES_IS_WINDOWS_USER; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceForTimeSheetRow this[int index] { get { return ((ResourceForTimeSheetRow)(this.Rows[index])); } }

        public void AddResourceForTimeSheetRow(ResourceForTimeSheetRow row) { this.Rows.Add(row); }

        public void RemoveResourceForTimeSheetRow(ResourceForTimeSheetRow row) { this.Rows.Remove(row); }

        public ResourceForTimeSheetRow NewResourceForTimeSheetRow() { return ((ResourceForTimeSheetRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceForTimeSheetDataTable cln = ((ResourceForTimeSheetDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceForTimeSheetDataTable(); }

        internal void InitVars() {
            this.columnRES_UID = base.Columns["RES_UID"];
            this.columnWRES_ACCOUNT = base.Columns["WRES_ACCOUNT"];
            this.columnRES_IS_WINDOWS_USER = base.Columns["RES_IS_WINDOWS_USER"];
        }

        private void InitClass() {
            this.columnRES_UID = new DataColumn("RES_UID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnRES_UID);
            this.columnWRES_ACCOUNT = new DataColumn("WRES_ACCOUNT", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnWRES_ACCOUNT);
            this.columnRES_IS_WINDOWS_USER = new DataColumn("RES_IS_WINDOWS_USER", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnRES_IS_WINDOWS_USER);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceForTimeSheetRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceForTimeSheetRow); }
    }

    public partial class ResourceForTimeSheetRow : DataRow {
        private ResourceForTimeSheetDataTable tableResourceForTimeSheet;

        internal ResourceForTimeSheetRow(DataRowBuilder rb) : base(rb) { this.tableResourceForTimeSheet = ((ResourceForTimeSheetDataTable)(this.Table)); }
        public Guid RES_UID {
            get { try { return ((Guid)(this[this.tableResourceForTimeSheet.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'ResourceForTimeSheet' is DBNull.", e); } }
            set { this[this.tableResourceForTimeSheet.RES_UIDColumn] = value; }
        }
        public string WRES_ACCOUNT {
            get { try { return ((string)(this[this.tableResourceForTimeSheet.WRES_ACCOUNTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_ACCOUNT' in table 'ResourceForTimeSheet' is DBNull.", e); } }
            set { this[this.tableResourceForTimeSheet.WRES_ACCOUNTColumn] = value; }
        }
        public bool RES_IS_WINDOWS_USER {
            get { try { return ((bool)(this[this.tableResourceForTimeSheet.RES_IS_WINDOWS_USERColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_IS_WINDOWS_USER' in table 'ResourceForTimeSheet' is DBNull.", e); } }
            set { this[this.tableResourceForTimeSheet.RES_IS_WINDOWS_USERColumn] = value; }
        }
        public bool IsWRES_ACCOUNTNull() { return this.IsNull(this.tableResourceForTimeSheet.WRES_ACCOUNTColumn); }
        public void SetWRES_ACCOUNTNull() { this[this.tableResourceForTimeSheet.WRES_ACCOUNTColumn] = Convert.DBNull; }
    }

}
