// Typed DataTables of the ProjectData area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.ProjectData {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class CustomFieldDataDataTable : TypedTableBase<CustomFieldDataRow> {
        private DataColumn columnmd_prop_uid;
        private DataColumn columnmd_prop_id;
        private DataColumn columnmd_prop_name;

        public CustomFieldDataDataTable() {
            this.TableName = "CustomFieldData";
            this.Namespace = "http://norvotor.cz/ProjectData.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected CustomFieldDataDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn md_prop_uidColumn { get { return this.columnmd_prop_uid; } }
        public DataColumn md_prop_idColumn { get { return this.columnmd_prop_id; } }
        public DataColumn md_prop_nameColumn { get { return this.columnmd_prop_name; } }

        public int Count { get { return this.Rows.Count; } }

        public CustomFieldDataRow this[int index] { get { return ((CustomFieldDataRow)(this.Rows[index])); } }

        public void AddCustomFieldDataRow(CustomFieldDataRow row) { this.Rows.Add(row); }

        public CustomFieldDataRow NewCustomFieldDataRow() { return ((CustomFieldDataRow)(this.NewRow())); }

        public override DataTable Clone() {
            CustomFieldDataDataTable cln = ((CustomFieldDataDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new CustomFieldDataDataTable(); }

        internal void InitVars() {
            this.columnmd_prop_uid = base.Columns["md_prop_uid"];
            this.columnmd_prop_id = base.Columns["md_prop_id"];
            this.columnmd_prop_name = base.Columns["md_prop_name"];
        }

        private void InitClass() {
            this.columnmd_prop_uid = new DataColumn("md_prop_uid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnmd_prop_uid);
            this.columnmd_prop_id = new DataColumn("md_prop_id", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnmd_prop_id);
            this.columnmd_prop_name = new DataColumn("md_prop_name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnmd_prop_name);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CustomFieldDataRow(builder); }

        protected override Type GetRowType() { return typeof(CustomFieldDataRow); }
    }

    public partial class CustomFieldDataRow : DataRow {
        private CustomFieldDataDataTable tableCustomFieldData;

        internal CustomFieldDataRow(DataRowBuilder rb) : base(rb) { this.tableCustomFieldData = ((CustomFieldDataDataTable)(this.Table)); }
        public Guid md_prop_uid {
            get { try { return ((Guid)(this[this.tableCustomFieldData.md_prop_uidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'md_prop_uid' in table 'CustomFieldData' is DBNull.", e); } }
            set { this[this.tableCustomFieldData.md_prop_uidColumn] = value; }
        }
        public int md_prop_id {
            get { try { return ((int)(this[this.tableCustomFieldData.md_prop_idColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'md_prop_id' in table 'CustomFieldData' is DBNull.", e); } }
            set { this[this.tableCustomFieldData.md_prop_idColumn] = value; }
        }
        public string md_prop_name {
            get { try { return ((string)(this[this.tableCustomFieldData.md_prop_nameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'md_prop_name' in table 'CustomFieldData' is DBNull.", e); } }
            set { this[this.tableCustomFieldData.md_prop_nameColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LookupTableDataDataTable : TypedTableBase<LookupTableDataRow> {
        private DataColumn columnmd_prop_name;
        private DataColumn columnlt_struct_uid;
        private DataColumn columnlt_value_text;
        private DataColumn columnlt_value_num;

        public LookupTableDataDataTable() {
            this.TableName = "LookupTableData";
            this.Namespace = "http://norvotor.cz/ProjectData.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected LookupTableDataDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn md_prop_nameColumn { get { return this.columnmd_prop_name; } }
        public DataColumn lt_struct_uidColumn { get { return this.columnlt_struct_uid; } }
        public DataColumn lt_value_textColumn { get { return this.columnlt_value_text; } }
        public DataColumn lt_value_numColumn { get { return this.columnlt_value_num; } }

        public int Count { get { return this.Rows.Count; } }

        public LookupTableDataRow this[int index] { get { return ((LookupTableDataRow)(this.Rows[index])); } }

        public void AddLookupTableDataRow(LookupTableDataRow row) { this.Rows.Add(row); }

        public LookupTableDataRow NewLookupTableDataRow() { return ((LookupTableDataRow)(this.NewRow())); }

        public override DataTable Clone() {
            LookupTableDataDataTable cln = ((LookupTableDataDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new LookupTableDataDataTable(); }

        internal void InitVars() {
            this.columnmd_prop_name = base.Columns["md_prop_name"];
            this.columnlt_struct_uid = base.Columns["lt_struct_uid"];
            this.columnlt_value_text = base.Columns["lt_value_text"];
            this.columnlt_value_num = base.Columns["lt_value_num"];
        }

        private void InitClass() {
            this.columnmd_prop_name = new DataColumn("md_prop_name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnmd_prop_name);
            this.columnlt_struct_uid = new DataColumn("lt_struct_uid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnlt_struct_uid);
            this.columnlt_value_text = new DataColumn("lt_value_text", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnlt_value_text);
            this.columnlt_value_num = new DataColumn("lt_value_num", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnlt_value_num);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LookupTableDataRow(builder); }

        protected override Type GetRowType() { return typeof(LookupTableDataRow); }
    }

    public partial class LookupTableDataRow : DataRow {
        private LookupTableDataDataTable tableLookupTableData;

        internal LookupTableDataRow(DataRowBuilder rb) : base(rb) { this.tableLookupTableData = ((LookupTableDataDataTable)(this.Table)); }
        public string md_prop_name {
            get { try { return ((string)(this[this.tableLookupTableData.md_prop_nameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'md_prop_name' in table 'LookupTableData' is DBNull.", e); } }
            set { this[this.tableLookupTableData.md_prop_nameColumn] = value; }
        }
        public Guid lt_struct_uid {
            get { try { return ((Guid)(this[this.tableLookupTableData.lt_struct_uidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'lt_struct_uid' in table 'LookupTableData' is DBNull.", e); } }
            set { this[this.tableLookupTableData.lt_struct_uidColumn] = value; }
        }
        public string lt_value_text {
            get { try { return ((string)(this[this.tableLookupTableData.lt_value_textColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'lt_value_text' in table 'LookupTableData' is DBNull.", e); } }
            set { this[this.tableLookupTableData.lt_value_textColumn] = value; }
        }
        public decimal lt_value_num {
            get { try { return ((decimal)(this[this.tableLookupTableData.lt_value_numColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'lt_value_num' in table 'LookupTableData' is DBNull.", e); } }
            set { this[this.tableLookupTableData.lt_value_numColumn] = value; }
        }
        public bool Islt_value_textNull() { return this.IsNull(this.tableLookupTableData.lt_value_textColumn); }
        public void Setlt_value_textNull() { this[this.tableLookupTableData.lt_value_textColumn] = Convert.DBNull; }
        public bool Islt_value_numNull() { return this.IsNull(this.tableLookupTableData.lt_value_numColumn); }
        public void Setlt_value_numNull() { this[this.tableLookupTableData.lt_value_numColumn] = Convert.DBNull; }
    }

}
