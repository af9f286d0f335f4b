// Typed DataSet ServiceCenterData (Service Center actual-work export: the hours per Peregrine object to export, the object types), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.ServiceCenter {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ServiceCenterData : DataSet {
        private DataForExportFileDataTable tableDataForExportFile;
        private PeregrineObjectTypesDataTable tablePeregrineObjectTypes;

        public ServiceCenterData() {
            this.DataSetName = "ServiceCenterData";
            this.Namespace = "http://norvotor.cz/ServiceCenterData.xsd";
            this.tableDataForExportFile = new DataForExportFileDataTable();
            base.Tables.Add(this.tableDataForExportFile);
            this.tablePeregrineObjectTypes = new PeregrineObjectTypesDataTable();
            base.Tables.Add(this.tablePeregrineObjectTypes);
        }

        public DataForExportFileDataTable DataForExportFile { get { return this.tableDataForExportFile; } }
        public PeregrineObjectTypesDataTable PeregrineObjectTypes { get { return this.tablePeregrineObjectTypes; } }

        public override DataSet Clone() {
            ServiceCenterData cln = ((ServiceCenterData)(base.Clone()));
            cln.tableDataForExportFile = ((DataForExportFileDataTable)(cln.Tables["DataForExportFile"])); if (cln.tableDataForExportFile != null) { cln.tableDataForExportFile.InitVars(); }
            cln.tablePeregrineObjectTypes = ((PeregrineObjectTypesDataTable)(cln.Tables["PeregrineObjectTypes"])); if (cln.tablePeregrineObjectTypes != null) { cln.tablePeregrineObjectTypes.InitVars(); }
            return cln;
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class DataForExportFileDataTable : TypedTableBase<DataForExportFileRow> {
            private DataColumn columnPeregrineObjectNumber;
            private DataColumn columnPeregrineObjectType;
            private DataColumn columnHours;

            public DataForExportFileDataTable() {
                this.TableName = "DataForExportFile";
                this.Namespace = "http://norvotor.cz/ServiceCenterData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected DataForExportFileDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn PeregrineObjectNumberColumn { get { return this.columnPeregrineObjectNumber; } }
            public DataColumn PeregrineObjectTypeColumn { get { return this.columnPeregrineObjectType; } }
            public DataColumn HoursColumn { get { return this.columnHours; } }

            public int Count { get { return this.Rows.Count; } }

            public DataForExportFileRow this[int index] { get { return ((DataForExportFileRow)(this.Rows[index])); } }

            public void AddDataForExportFileRow(DataForExportFileRow row) { this.Rows.Add(row); }

            public void RemoveDataForExportFileRow(DataForExportFileRow row) { this.Rows.Remove(row); }

            public DataForExportFileRow NewDataForExportFileRow() { return ((DataForExportFileRow)(this.NewRow())); }

            public override DataTable Clone() {
                DataForExportFileDataTable cln = ((DataForExportFileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new DataForExportFileDataTable(); }

            internal void InitVars() {
                this.columnPeregrineObjectNumber = base.Columns["PeregrineObjectNumber"];
                this.columnPeregrineObjectType = base.Columns["PeregrineObjectType"];
                this.columnHours = base.Columns["Hours"];
            }

            private void InitClass() {
                this.columnPeregrineObjectNumber = new DataColumn("PeregrineObjectNumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPeregrineObjectNumber);
                this.columnPeregrineObjectType = new DataColumn("PeregrineObjectType", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPeregrineObjectType);
                this.columnHours = new DataColumn("Hours", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnHours);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataForExportFileRow(builder); }

            protected override Type GetRowType() { return typeof(DataForExportFileRow); }
        }

        public partial class DataForExportFileRow : DataRow {
            private DataForExportFileDataTable tableDataForExportFile;

            internal DataForExportFileRow(DataRowBuilder rb) : base(rb) { this.tableDataForExportFile = ((DataForExportFileDataTable)(this.Table)); }
            public string PeregrineObjectNumber {
                get { try { return ((string)(this[this.tableDataForExportFile.PeregrineObjectNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeregrineObjectNumber' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.PeregrineObjectNumberColumn] = value; }
            }
            public string PeregrineObjectType {
                get { try { return ((string)(this[this.tableDataForExportFile.PeregrineObjectTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeregrineObjectType' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.PeregrineObjectTypeColumn] = value; }
            }
            public decimal Hours {
                get { try { return ((decimal)(this[this.tableDataForExportFile.HoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Hours' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.HoursColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class PeregrineObjectTypesDataTable : TypedTableBase<PeregrineObjectTypesRow> {
            private DataColumn columnPeregrineObjectType;

            public PeregrineObjectTypesDataTable() {
                this.TableName = "PeregrineObjectTypes";
                this.Namespace = "http://norvotor.cz/ServiceCenterData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected PeregrineObjectTypesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn PeregrineObjectTypeColumn { get { return this.columnPeregrineObjectType; } }

            public int Count { get { return this.Rows.Count; } }

            public PeregrineObjectTypesRow this[int index] { get { return ((PeregrineObjectTypesRow)(this.Rows[index])); } }

            public void AddPeregrineObjectTypesRow(PeregrineObjectTypesRow row) { this.Rows.Add(row); }

            public void RemovePeregrineObjectTypesRow(PeregrineObjectTypesRow row) { this.Rows.Remove(row); }

            public PeregrineObjectTypesRow NewPeregrineObjectTypesRow() { return ((PeregrineObjectTypesRow)(this.NewRow())); }

            public override DataTable Clone() {
                PeregrineObjectTypesDataTable cln = ((PeregrineObjectTypesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new PeregrineObjectTypesDataTable(); }

            internal void InitVars() {
                this.columnPeregrineObjectType = base.Columns["PeregrineObjectType"];
            }

            private void InitClass() {
                this.columnPeregrineObjectType = new DataColumn("PeregrineObjectType", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPeregrineObjectType);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PeregrineObjectTypesRow(builder); }

            protected override Type GetRowType() { return typeof(PeregrineObjectTypesRow); }
        }

        public partial class PeregrineObjectTypesRow : DataRow {
            private PeregrineObjectTypesDataTable tablePeregrineObjectTypes;

            internal PeregrineObjectTypesRow(DataRowBuilder rb) : base(rb) { this.tablePeregrineObjectTypes = ((PeregrineObjectTypesDataTable)(this.Table)); }
            public string PeregrineObjectType {
                get { try { return ((string)(this[this.tablePeregrineObjectTypes.PeregrineObjectTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeregrineObjectType' in table 'PeregrineObjectTypes' is DBNull.", e); } }
                set { this[this.tablePeregrineObjectTypes.PeregrineObjectTypeColumn] = value; }
            }
        }

    }
}
