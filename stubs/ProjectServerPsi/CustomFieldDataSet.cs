// Stand-in for the typed DataSet CustomFieldDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceCustomFields): enterprise custom field definitions.
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceCustomFields {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class CustomFieldDataSet : DataSet {
        private CustomFieldsDataTable tableCustomFields;

        public CustomFieldDataSet() {
            this.DataSetName = "CustomFieldDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/CustomFieldDataSet/";
            this.tableCustomFields = new CustomFieldsDataTable();
            base.Tables.Add(this.tableCustomFields);
        }

        public CustomFieldsDataTable CustomFields { get { return this.tableCustomFields; } }

        public override DataSet Clone() { return new CustomFieldDataSet(); }

        public partial class CustomFieldsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnMD_PROP_UID;
            private DataColumn columnMD_PROP_ID;
            private DataColumn columnMD_PROP_NAME;
            private DataColumn columnMD_PROP_TYPE_ENUM;
            private DataColumn columnMD_ENT_TYPE_UID;
            private DataColumn columnMD_LOOKUP_TABLE_UID;

            public CustomFieldsDataTable() {
                this.TableName = "CustomFields";
                this.columnMD_PROP_UID = new DataColumn("MD_PROP_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnMD_PROP_UID);
                this.columnMD_PROP_ID = new DataColumn("MD_PROP_ID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnMD_PROP_ID);
                this.columnMD_PROP_NAME = new DataColumn("MD_PROP_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnMD_PROP_NAME);
                this.columnMD_PROP_TYPE_ENUM = new DataColumn("MD_PROP_TYPE_ENUM", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnMD_PROP_TYPE_ENUM);
                this.columnMD_ENT_TYPE_UID = new DataColumn("MD_ENT_TYPE_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnMD_ENT_TYPE_UID);
                this.columnMD_LOOKUP_TABLE_UID = new DataColumn("MD_LOOKUP_TABLE_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnMD_LOOKUP_TABLE_UID);
                this.Constraints.Add(new UniqueConstraint("CustomFields_PK", new DataColumn[] { this.columnMD_PROP_UID }, true));
            }

            public DataColumn MD_PROP_UIDColumn { get { return this.columnMD_PROP_UID; } }
            public DataColumn MD_PROP_IDColumn { get { return this.columnMD_PROP_ID; } }
            public DataColumn MD_PROP_NAMEColumn { get { return this.columnMD_PROP_NAME; } }
            public DataColumn MD_PROP_TYPE_ENUMColumn { get { return this.columnMD_PROP_TYPE_ENUM; } }
            public DataColumn MD_ENT_TYPE_UIDColumn { get { return this.columnMD_ENT_TYPE_UID; } }
            public DataColumn MD_LOOKUP_TABLE_UIDColumn { get { return this.columnMD_LOOKUP_TABLE_UID; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public CustomFieldsRow this[int index] { get { return ((CustomFieldsRow)(this.Rows[index])); } }
            public CustomFieldsRow NewCustomFieldsRow() { return ((CustomFieldsRow)(this.NewRow())); }
            public void AddCustomFieldsRow(CustomFieldsRow row) { this.Rows.Add(row); }
            public CustomFieldsRow FindByMD_PROP_UID(System.Guid MD_PROP_UID) { return ((CustomFieldsRow)(this.Rows.Find(new object[] { MD_PROP_UID }))); }
            public override DataTable Clone() { CustomFieldsDataTable cln = ((CustomFieldsDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnMD_PROP_UID = base.Columns["MD_PROP_UID"];
                this.columnMD_PROP_ID = base.Columns["MD_PROP_ID"];
                this.columnMD_PROP_NAME = base.Columns["MD_PROP_NAME"];
                this.columnMD_PROP_TYPE_ENUM = base.Columns["MD_PROP_TYPE_ENUM"];
                this.columnMD_ENT_TYPE_UID = base.Columns["MD_ENT_TYPE_UID"];
                this.columnMD_LOOKUP_TABLE_UID = base.Columns["MD_LOOKUP_TABLE_UID"];
            }
            protected override DataTable CreateInstance() { return new CustomFieldsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CustomFieldsRow(builder); }
            protected override Type GetRowType() { return typeof(CustomFieldsRow); }
        }

        public partial class CustomFieldsRow : DataRow {
            private CustomFieldsDataTable tableCustomFields;
            internal CustomFieldsRow(DataRowBuilder rb) : base(rb) { this.tableCustomFields = ((CustomFieldsDataTable)(this.Table)); }
            public System.Guid MD_PROP_UID {
                get { try { return ((System.Guid)(this[this.tableCustomFields.MD_PROP_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_PROP_UID' in table 'CustomFields' is DBNull.", e); } }
                set { this[this.tableCustomFields.MD_PROP_UIDColumn] = value; }
            }
            public int MD_PROP_ID {
                get { try { return ((int)(this[this.tableCustomFields.MD_PROP_IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_PROP_ID' in table 'CustomFields' is DBNull.", e); } }
                set { this[this.tableCustomFields.MD_PROP_IDColumn] = value; }
            }
            public string MD_PROP_NAME {
                get { try { return ((string)(this[this.tableCustomFields.MD_PROP_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_PROP_NAME' in table 'CustomFields' is DBNull.", e); } }
                set { this[this.tableCustomFields.MD_PROP_NAMEColumn] = value; }
            }
            public byte MD_PROP_TYPE_ENUM {
                get { try { return ((byte)(this[this.tableCustomFields.MD_PROP_TYPE_ENUMColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_PROP_TYPE_ENUM' in table 'CustomFields' is DBNull.", e); } }
                set { this[this.tableCustomFields.MD_PROP_TYPE_ENUMColumn] = value; }
            }
            public System.Guid MD_ENT_TYPE_UID {
                get { try { return ((System.Guid)(this[this.tableCustomFields.MD_ENT_TYPE_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_ENT_TYPE_UID' in table 'CustomFields' is DBNull.", e); } }
                set { this[this.tableCustomFields.MD_ENT_TYPE_UIDColumn] = value; }
            }
            public System.Guid MD_LOOKUP_TABLE_UID {
                get { try { return ((System.Guid)(this[this.tableCustomFields.MD_LOOKUP_TABLE_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_LOOKUP_TABLE_UID' in table 'CustomFields' is DBNull.", e); } }
                set { this[this.tableCustomFields.MD_LOOKUP_TABLE_UIDColumn] = value; }
            }
            public bool IsMD_LOOKUP_TABLE_UIDNull() { return this.IsNull(this.tableCustomFields.MD_LOOKUP_TABLE_UIDColumn); }
        }

    }
}
