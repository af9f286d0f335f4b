// Stand-in for the typed DataSet LookupTableMultiLangDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceLookupTable): lookup tables with their value tree, per language.
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceLookupTable {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LookupTableMultiLangDataSet : DataSet {
        private LookupTablesDataTable tableLookupTables;
        private LookupTableStructuresDataTable tableLookupTableStructures;
        private LookupTableValuesDataTable tableLookupTableValues;

        public LookupTableMultiLangDataSet() {
            this.DataSetName = "LookupTableMultiLangDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/LookupTableMultiLangDataSet/";
            this.tableLookupTables = new LookupTablesDataTable();
            base.Tables.Add(this.tableLookupTables);
            this.tableLookupTableStructures = new LookupTableStructuresDataTable();
            base.Tables.Add(this.tableLookupTableStructures);
            this.tableLookupTableValues = new LookupTableValuesDataTable();
            base.Tables.Add(this.tableLookupTableValues);
        }

        public LookupTablesDataTable LookupTables { get { return this.tableLookupTables; } }
        public LookupTableStructuresDataTable LookupTableStructures { get { return this.tableLookupTableStructures; } }
        public LookupTableValuesDataTable LookupTableValues { get { return this.tableLookupTableValues; } }

        public override DataSet Clone() { return new LookupTableMultiLangDataSet(); }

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

        public partial class LookupTableStructuresDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnLT_STRUCT_UID;
            private DataColumn columnLT_UID;
            private DataColumn columnLT_PARENT_STRUCT_UID;
            private DataColumn columnLT_STRUCT_COOKIE;

            public LookupTableStructuresDataTable() {
                this.TableName = "LookupTableStructures";
                this.columnLT_STRUCT_UID = new DataColumn("LT_STRUCT_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnLT_STRUCT_UID);
                this.columnLT_UID = new DataColumn("LT_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnLT_UID);
                this.columnLT_PARENT_STRUCT_UID = new DataColumn("LT_PARENT_STRUCT_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnLT_PARENT_STRUCT_UID);
                this.columnLT_STRUCT_COOKIE = new DataColumn("LT_STRUCT_COOKIE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLT_STRUCT_COOKIE);
                this.Constraints.Add(new UniqueConstraint("LookupTableStructures_PK", new DataColumn[] { this.columnLT_STRUCT_UID }, true));
            }

            public DataColumn LT_STRUCT_UIDColumn { get { return this.columnLT_STRUCT_UID; } }
            public DataColumn LT_UIDColumn { get { return this.columnLT_UID; } }
            public DataColumn LT_PARENT_STRUCT_UIDColumn { get { return this.columnLT_PARENT_STRUCT_UID; } }
            public DataColumn LT_STRUCT_COOKIEColumn { get { return this.columnLT_STRUCT_COOKIE; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public LookupTableStructuresRow this[int index] { get { return ((LookupTableStructuresRow)(this.Rows[index])); } }
            public LookupTableStructuresRow NewLookupTableStructuresRow() { return ((LookupTableStructuresRow)(this.NewRow())); }
            public void AddLookupTableStructuresRow(LookupTableStructuresRow row) { this.Rows.Add(row); }
            public void RemoveLookupTableStructuresRow(LookupTableStructuresRow row) { this.Rows.Remove(row); }
            public LookupTableStructuresRow FindByLT_STRUCT_UID(System.Guid LT_STRUCT_UID) { return ((LookupTableStructuresRow)(this.Rows.Find(new object[] { LT_STRUCT_UID }))); }
            public override DataTable Clone() { LookupTableStructuresDataTable cln = ((LookupTableStructuresDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnLT_STRUCT_UID = base.Columns["LT_STRUCT_UID"];
                this.columnLT_UID = base.Columns["LT_UID"];
                this.columnLT_PARENT_STRUCT_UID = base.Columns["LT_PARENT_STRUCT_UID"];
                this.columnLT_STRUCT_COOKIE = base.Columns["LT_STRUCT_COOKIE"];
            }
            protected override DataTable CreateInstance() { return new LookupTableStructuresDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LookupTableStructuresRow(builder); }
            protected override Type GetRowType() { return typeof(LookupTableStructuresRow); }
        }

        public partial class LookupTableStructuresRow : DataRow {
            private LookupTableStructuresDataTable tableLookupTableStructures;
            internal LookupTableStructuresRow(DataRowBuilder rb) : base(rb) { this.tableLookupTableStructures = ((LookupTableStructuresDataTable)(this.Table)); }
            public System.Guid LT_STRUCT_UID {
                get { try { return ((System.Guid)(this[this.tableLookupTableStructures.LT_STRUCT_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_STRUCT_UID' in table 'LookupTableStructures' is DBNull.", e); } }
                set { this[this.tableLookupTableStructures.LT_STRUCT_UIDColumn] = value; }
            }
            public System.Guid LT_UID {
                get { try { return ((System.Guid)(this[this.tableLookupTableStructures.LT_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_UID' in table 'LookupTableStructures' is DBNull.", e); } }
                set { this[this.tableLookupTableStructures.LT_UIDColumn] = value; }
            }
            public System.Guid LT_PARENT_STRUCT_UID {
                get { try { return ((System.Guid)(this[this.tableLookupTableStructures.LT_PARENT_STRUCT_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_PARENT_STRUCT_UID' in table 'LookupTableStructures' is DBNull.", e); } }
                set { this[this.tableLookupTableStructures.LT_PARENT_STRUCT_UIDColumn] = value; }
            }
            public bool IsLT_PARENT_STRUCT_UIDNull() { return this.IsNull(this.tableLookupTableStructures.LT_PARENT_STRUCT_UIDColumn); }
            public void SetLT_PARENT_STRUCT_UIDNull() { this[this.tableLookupTableStructures.LT_PARENT_STRUCT_UIDColumn] = Convert.DBNull; }
            public string LT_STRUCT_COOKIE {
                get { try { return ((string)(this[this.tableLookupTableStructures.LT_STRUCT_COOKIEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_STRUCT_COOKIE' in table 'LookupTableStructures' is DBNull.", e); } }
                set { this[this.tableLookupTableStructures.LT_STRUCT_COOKIEColumn] = value; }
            }
            public void SetLT_STRUCT_COOKIENull() { this[this.tableLookupTableStructures.LT_STRUCT_COOKIEColumn] = Convert.DBNull; }
        }

        public partial class LookupTableValuesDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnLT_STRUCT_UID;
            private DataColumn columnLCID;
            private DataColumn columnLT_UID;
            private DataColumn columnLT_VALUE_FULL;
            private DataColumn columnLT_VALUE_TEXT;
            private DataColumn columnLT_VALUE_DESC;
            private DataColumn columnLT_VALUE_DATE;
            private DataColumn columnLT_VALUE_NUM;
            private DataColumn columnLT_VALUE_SORT_INDEX;
            private DataColumn columnLT_VALUE_DEFAULT_BACK_COLOR;
            private DataColumn columnLT_VALUE_DEFAULT_FORE_COLOR;
            private DataColumn columnLT_VALUE_DEFAULT_WEIGHT;
            private DataColumn columnLT_VALUE_DUR_FMT;
            private DataColumn columnLT_VALUE_LOCALIZED_COOKIE;
            private DataColumn columnLT_VALUE_PHONETIC;

            public LookupTableValuesDataTable() {
                this.TableName = "LookupTableValues";
                this.columnLT_STRUCT_UID = new DataColumn("LT_STRUCT_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnLT_STRUCT_UID);
                this.columnLCID = new DataColumn("LCID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLCID);
                this.columnLT_UID = new DataColumn("LT_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnLT_UID);
                this.columnLT_VALUE_FULL = new DataColumn("LT_VALUE_FULL", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_FULL);
                this.columnLT_VALUE_TEXT = new DataColumn("LT_VALUE_TEXT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_TEXT);
                this.columnLT_VALUE_DESC = new DataColumn("LT_VALUE_DESC", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_DESC);
                this.columnLT_VALUE_DATE = new DataColumn("LT_VALUE_DATE", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_DATE);
                this.columnLT_VALUE_NUM = new DataColumn("LT_VALUE_NUM", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_NUM);
                this.columnLT_VALUE_SORT_INDEX = new DataColumn("LT_VALUE_SORT_INDEX", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_SORT_INDEX);
                this.columnLT_VALUE_DEFAULT_BACK_COLOR = new DataColumn("LT_VALUE_DEFAULT_BACK_COLOR", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_DEFAULT_BACK_COLOR);
                this.columnLT_VALUE_DEFAULT_FORE_COLOR = new DataColumn("LT_VALUE_DEFAULT_FORE_COLOR", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_DEFAULT_FORE_COLOR);
                this.columnLT_VALUE_DEFAULT_WEIGHT = new DataColumn("LT_VALUE_DEFAULT_WEIGHT", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_DEFAULT_WEIGHT);
                this.columnLT_VALUE_DUR_FMT = new DataColumn("LT_VALUE_DUR_FMT", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_DUR_FMT);
                this.columnLT_VALUE_LOCALIZED_COOKIE = new DataColumn("LT_VALUE_LOCALIZED_COOKIE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_LOCALIZED_COOKIE);
                this.columnLT_VALUE_PHONETIC = new DataColumn("LT_VALUE_PHONETIC", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLT_VALUE_PHONETIC);
                this.Constraints.Add(new UniqueConstraint("LookupTableValues_PK", new DataColumn[] { this.columnLT_STRUCT_UID, this.columnLCID }, true));
            }

            public DataColumn LT_STRUCT_UIDColumn { get { return this.columnLT_STRUCT_UID; } }
            public DataColumn LCIDColumn { get { return this.columnLCID; } }
            public DataColumn LT_UIDColumn { get { return this.columnLT_UID; } }
            public DataColumn LT_VALUE_FULLColumn { get { return this.columnLT_VALUE_FULL; } }
            public DataColumn LT_VALUE_TEXTColumn { get { return this.columnLT_VALUE_TEXT; } }
            public DataColumn LT_VALUE_DESCColumn { get { return this.columnLT_VALUE_DESC; } }
            public DataColumn LT_VALUE_DATEColumn { get { return this.columnLT_VALUE_DATE; } }
            public DataColumn LT_VALUE_NUMColumn { get { return this.columnLT_VALUE_NUM; } }
            public DataColumn LT_VALUE_SORT_INDEXColumn { get { return this.columnLT_VALUE_SORT_INDEX; } }
            public DataColumn LT_VALUE_DEFAULT_BACK_COLORColumn { get { return this.columnLT_VALUE_DEFAULT_BACK_COLOR; } }
            public DataColumn LT_VALUE_DEFAULT_FORE_COLORColumn { get { return this.columnLT_VALUE_DEFAULT_FORE_COLOR; } }
            public DataColumn LT_VALUE_DEFAULT_WEIGHTColumn { get { return this.columnLT_VALUE_DEFAULT_WEIGHT; } }
            public DataColumn LT_VALUE_DUR_FMTColumn { get { return this.columnLT_VALUE_DUR_FMT; } }
            public DataColumn LT_VALUE_LOCALIZED_COOKIEColumn { get { return this.columnLT_VALUE_LOCALIZED_COOKIE; } }
            public DataColumn LT_VALUE_PHONETICColumn { get { return this.columnLT_VALUE_PHONETIC; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public LookupTableValuesRow this[int index] { get { return ((LookupTableValuesRow)(this.Rows[index])); } }
            public LookupTableValuesRow NewLookupTableValuesRow() { return ((LookupTableValuesRow)(this.NewRow())); }
            public void AddLookupTableValuesRow(LookupTableValuesRow row) { this.Rows.Add(row); }
            public void RemoveLookupTableValuesRow(LookupTableValuesRow row) { this.Rows.Remove(row); }
            public LookupTableValuesRow FindByLT_STRUCT_UIDLCID(System.Guid LT_STRUCT_UID, int LCID) { return ((LookupTableValuesRow)(this.Rows.Find(new object[] { LT_STRUCT_UID, LCID }))); }
            public override DataTable Clone() { LookupTableValuesDataTable cln = ((LookupTableValuesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnLT_STRUCT_UID = base.Columns["LT_STRUCT_UID"];
                this.columnLCID = base.Columns["LCID"];
                this.columnLT_UID = base.Columns["LT_UID"];
                this.columnLT_VALUE_FULL = base.Columns["LT_VALUE_FULL"];
                this.columnLT_VALUE_TEXT = base.Columns["LT_VALUE_TEXT"];
                this.columnLT_VALUE_DESC = base.Columns["LT_VALUE_DESC"];
                this.columnLT_VALUE_DATE = base.Columns["LT_VALUE_DATE"];
                this.columnLT_VALUE_NUM = base.Columns["LT_VALUE_NUM"];
                this.columnLT_VALUE_SORT_INDEX = base.Columns["LT_VALUE_SORT_INDEX"];
                this.columnLT_VALUE_DEFAULT_BACK_COLOR = base.Columns["LT_VALUE_DEFAULT_BACK_COLOR"];
                this.columnLT_VALUE_DEFAULT_FORE_COLOR = base.Columns["LT_VALUE_DEFAULT_FORE_COLOR"];
                this.columnLT_VALUE_DEFAULT_WEIGHT = base.Columns["LT_VALUE_DEFAULT_WEIGHT"];
                this.columnLT_VALUE_DUR_FMT = base.Columns["LT_VALUE_DUR_FMT"];
                this.columnLT_VALUE_LOCALIZED_COOKIE = base.Columns["LT_VALUE_LOCALIZED_COOKIE"];
                this.columnLT_VALUE_PHONETIC = base.Columns["LT_VALUE_PHONETIC"];
            }
            protected override DataTable CreateInstance() { return new LookupTableValuesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LookupTableValuesRow(builder); }
            protected override Type GetRowType() { return typeof(LookupTableValuesRow); }
        }

        public partial class LookupTableValuesRow : DataRow {
            private LookupTableValuesDataTable tableLookupTableValues;
            internal LookupTableValuesRow(DataRowBuilder rb) : base(rb) { this.tableLookupTableValues = ((LookupTableValuesDataTable)(this.Table)); }
            public System.Guid LT_STRUCT_UID {
                get { try { return ((System.Guid)(this[this.tableLookupTableValues.LT_STRUCT_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_STRUCT_UID' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_STRUCT_UIDColumn] = value; }
            }
            public int LCID {
                get { try { return ((int)(this[this.tableLookupTableValues.LCIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LCID' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LCIDColumn] = value; }
            }
            public System.Guid LT_UID {
                get { try { return ((System.Guid)(this[this.tableLookupTableValues.LT_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_UID' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_UIDColumn] = value; }
            }
            public string LT_VALUE_FULL {
                get { try { return ((string)(this[this.tableLookupTableValues.LT_VALUE_FULLColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_FULL' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_FULLColumn] = value; }
            }
            public bool IsLT_VALUE_FULLNull() { return this.IsNull(this.tableLookupTableValues.LT_VALUE_FULLColumn); }
            public string LT_VALUE_TEXT {
                get { try { return ((string)(this[this.tableLookupTableValues.LT_VALUE_TEXTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_TEXT' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_TEXTColumn] = value; }
            }
            public bool IsLT_VALUE_TEXTNull() { return this.IsNull(this.tableLookupTableValues.LT_VALUE_TEXTColumn); }
            public string LT_VALUE_DESC {
                get { try { return ((string)(this[this.tableLookupTableValues.LT_VALUE_DESCColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_DESC' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_DESCColumn] = value; }
            }
            public System.DateTime LT_VALUE_DATE {
                get { try { return ((System.DateTime)(this[this.tableLookupTableValues.LT_VALUE_DATEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_DATE' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_DATEColumn] = value; }
            }
            public bool IsLT_VALUE_DATENull() { return this.IsNull(this.tableLookupTableValues.LT_VALUE_DATEColumn); }
            public void SetLT_VALUE_DATENull() { this[this.tableLookupTableValues.LT_VALUE_DATEColumn] = Convert.DBNull; }
            public decimal LT_VALUE_NUM {
                get { try { return ((decimal)(this[this.tableLookupTableValues.LT_VALUE_NUMColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_NUM' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_NUMColumn] = value; }
            }
            public bool IsLT_VALUE_NUMNull() { return this.IsNull(this.tableLookupTableValues.LT_VALUE_NUMColumn); }
            public void SetLT_VALUE_NUMNull() { this[this.tableLookupTableValues.LT_VALUE_NUMColumn] = Convert.DBNull; }
            public decimal LT_VALUE_SORT_INDEX {
                get { try { return ((decimal)(this[this.tableLookupTableValues.LT_VALUE_SORT_INDEXColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_SORT_INDEX' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_SORT_INDEXColumn] = value; }
            }
            public void SetLT_VALUE_SORT_INDEXNull() { this[this.tableLookupTableValues.LT_VALUE_SORT_INDEXColumn] = Convert.DBNull; }
            public int LT_VALUE_DEFAULT_BACK_COLOR {
                get { try { return ((int)(this[this.tableLookupTableValues.LT_VALUE_DEFAULT_BACK_COLORColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_DEFAULT_BACK_COLOR' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_DEFAULT_BACK_COLORColumn] = value; }
            }
            public void SetLT_VALUE_DEFAULT_BACK_COLORNull() { this[this.tableLookupTableValues.LT_VALUE_DEFAULT_BACK_COLORColumn] = Convert.DBNull; }
            public int LT_VALUE_DEFAULT_FORE_COLOR {
                get { try { return ((int)(this[this.tableLookupTableValues.LT_VALUE_DEFAULT_FORE_COLORColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_DEFAULT_FORE_COLOR' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_DEFAULT_FORE_COLORColumn] = value; }
            }
            public void SetLT_VALUE_DEFAULT_FORE_COLORNull() { this[this.tableLookupTableValues.LT_VALUE_DEFAULT_FORE_COLORColumn] = Convert.DBNull; }
            public int LT_VALUE_DEFAULT_WEIGHT {
                get { try { return ((int)(this[this.tableLookupTableValues.LT_VALUE_DEFAULT_WEIGHTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_DEFAULT_WEIGHT' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_DEFAULT_WEIGHTColumn] = value; }
            }
            public void SetLT_VALUE_DEFAULT_WEIGHTNull() { this[this.tableLookupTableValues.LT_VALUE_DEFAULT_WEIGHTColumn] = Convert.DBNull; }
            public byte LT_VALUE_DUR_FMT {
                get { try { return ((byte)(this[this.tableLookupTableValues.LT_VALUE_DUR_FMTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_DUR_FMT' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_DUR_FMTColumn] = value; }
            }
            public void SetLT_VALUE_DUR_FMTNull() { this[this.tableLookupTableValues.LT_VALUE_DUR_FMTColumn] = Convert.DBNull; }
            public int LT_VALUE_LOCALIZED_COOKIE {
                get { try { return ((int)(this[this.tableLookupTableValues.LT_VALUE_LOCALIZED_COOKIEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_LOCALIZED_COOKIE' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_LOCALIZED_COOKIEColumn] = value; }
            }
            public void SetLT_VALUE_LOCALIZED_COOKIENull() { this[this.tableLookupTableValues.LT_VALUE_LOCALIZED_COOKIEColumn] = Convert.DBNull; }
            public string LT_VALUE_PHONETIC {
                get { try { return ((string)(this[this.tableLookupTableValues.LT_VALUE_PHONETICColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_PHONETIC' in table 'LookupTableValues' is DBNull.", e); } }
                set { this[this.tableLookupTableValues.LT_VALUE_PHONETICColumn] = value; }
            }
            public void SetLT_VALUE_PHONETICNull() { this[this.tableLookupTableValues.LT_VALUE_PHONETICColumn] = Convert.DBNull; }
        }

    }
}
