// Stand-in for the typed DataSet LookupTableDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceLookupTable): lookup tables (read by name).
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceLookupTable {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LookupTableDataSet : DataSet {
        private LookupTablesDataTable tableLookupTables;

        public LookupTableDataSet() {
            this.DataSetName = "LookupTableDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/LookupTableDataSet/";
            this.tableLookupTables = new LookupTablesDataTable();
            base.Tables.Add(this.tableLookupTables);
        }

        public LookupTablesDataTable LookupTables { get { return this.tableLookupTables; } }

        public override DataSet Clone() { return new LookupTableDataSet(); }

        public partial class LookupTablesDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnLT_UID;
            private DataColumn columnLT_NAME;

            public LookupTablesDataTable() {
                this.TableName = "LookupTables";
                this.columnLT_UID = new DataColumn("LT_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnLT_UID);
                this.columnLT_NAME = new DataColumn("LT_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLT_NAME);
                this.Constraints.Add(new UniqueConstraint("LookupTables_PK", new DataColumn[] { this.columnLT_UID }, true));
            }

            public DataColumn LT_UIDColumn { get { return this.columnLT_UID; } }
            public DataColumn LT_NAMEColumn { get { return this.columnLT_NAME; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public LookupTablesRow this[int index] { get { return ((LookupTablesRow)(this.Rows[index])); } }
            public LookupTablesRow NewLookupTablesRow() { return ((LookupTablesRow)(this.NewRow())); }
            public void AddLookupTablesRow(LookupTablesRow row) { this.Rows.Add(row); }
            public LookupTablesRow FindByLT_UID(System.Guid LT_UID) { return ((LookupTablesRow)(this.Rows.Find(new object[] { LT_UID }))); }
            public override DataTable Clone() { LookupTablesDataTable cln = ((LookupTablesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnLT_UID = base.Columns["LT_UID"];
                this.columnLT_NAME = base.Columns["LT_NAME"];
            }
            protected override DataTable CreateInstance() { return new LookupTablesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LookupTablesRow(builder); }
            protected override Type GetRowType() { return typeof(LookupTablesRow); }
        }

        public partial class LookupTablesRow : DataRow {
            private LookupTablesDataTable tableLookupTables;
            internal LookupTablesRow(DataRowBuilder rb) : base(rb) { this.tableLookupTables = ((LookupTablesDataTable)(this.Table)); }
            public System.Guid LT_UID {
                get { try { return ((System.Guid)(this[this.tableLookupTables.LT_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_UID' in table 'LookupTables' is DBNull.", e); } }
                set { this[this.tableLookupTables.LT_UIDColumn] = value; }
            }
            public string LT_NAME {
                get { try { return ((string)(this[this.tableLookupTables.LT_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_NAME' in table 'LookupTables' is DBNull.", e); } }
                set { this[this.tableLookupTables.LT_NAMEColumn] = value; }
            }
        }

    }
}
