// Typed DataTables of the General area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.General {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ConfigurationDataTable : TypedTableBase<ConfigurationRow> {
        private DataColumn columnParameterID;
        private DataColumn columnParameterName;
        private DataColumn columnValueType;
        private DataColumn columnValueString;
        private DataColumn columnValueDecimal;
        private DataColumn columnValueFlag;
        private DataColumn columnValueDate;
        private DataColumn columnModuleID;
        private DataColumn columnDescription;

        public ConfigurationDataTable() {
            this.TableName = "Configuration";
            this.Namespace = "http://norvotor.cz/General.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ConfigurationDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ParameterIDColumn { get { return this.columnParameterID; } }
        public DataColumn ParameterNameColumn { get { return this.columnParameterName; } }
        public DataColumn ValueTypeColumn { get { return this.columnValueType; } }
        public DataColumn ValueStringColumn { get { return this.columnValueString; } }
        public DataColumn ValueDecimalColumn { get { return this.columnValueDecimal; } }
        public DataColumn ValueFlagColumn { get { return this.columnValueFlag; } }
        public DataColumn ValueDateColumn { get { return this.columnValueDate; } }
        public DataColumn ModuleIDColumn { get { return this.columnModuleID; } }
        public DataColumn DescriptionColumn { get { return this.columnDescription; } }

        public int Count { get { return this.Rows.Count; } }

        public ConfigurationRow this[int index] { get { return ((ConfigurationRow)(this.Rows[index])); } }

        public void AddConfigurationRow(ConfigurationRow row) { this.Rows.Add(row); }

        public ConfigurationRow NewConfigurationRow() { return ((ConfigurationRow)(this.NewRow())); }

        public override DataTable Clone() {
            ConfigurationDataTable cln = ((ConfigurationDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ConfigurationDataTable(); }

        internal void InitVars() {
            this.columnParameterID = base.Columns["ParameterID"];
            this.columnParameterName = base.Columns["ParameterName"];
            this.columnValueType = base.Columns["ValueType"];
            this.columnValueString = base.Columns["ValueString"];
            this.columnValueDecimal = base.Columns["ValueDecimal"];
            this.columnValueFlag = base.Columns["ValueFlag"];
            this.columnValueDate = base.Columns["ValueDate"];
            this.columnModuleID = base.Columns["ModuleID"];
            this.columnDescription = base.Columns["Description"];
        }

        private void InitClass() {
            this.columnParameterID = new DataColumn("ParameterID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnParameterID);
            this.columnParameterName = new DataColumn("ParameterName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnParameterName);
            this.columnValueType = new DataColumn("ValueType", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnValueType);
            this.columnValueString = new DataColumn("ValueString", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnValueString);
            this.columnValueDecimal = new DataColumn("ValueDecimal", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnValueDecimal);
            this.columnValueFlag = new DataColumn("ValueFlag", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnValueFlag);
            this.columnValueDate = new DataColumn("ValueDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnValueDate);
            this.columnModuleID = new DataColumn("ModuleID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnModuleID);
            this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDescription);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConfigurationRow(builder); }

        protected override Type GetRowType() { return typeof(ConfigurationRow); }
    }

    public partial class ConfigurationRow : DataRow {
        private ConfigurationDataTable tableConfiguration;

        internal ConfigurationRow(DataRowBuilder rb) : base(rb) { this.tableConfiguration = ((ConfigurationDataTable)(this.Table)); }
        public int ParameterID {
            get { try { return ((int)(this[this.tableConfiguration.ParameterIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterID' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ParameterIDColumn] = value; }
        }
        public string ParameterName {
            get { try { return ((string)(this[this.tableConfiguration.ParameterNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterName' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ParameterNameColumn] = value; }
        }
        public int ValueType {
            get { try { return ((int)(this[this.tableConfiguration.ValueTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueType' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ValueTypeColumn] = value; }
        }
        public string ValueString {
            get { try { return ((string)(this[this.tableConfiguration.ValueStringColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueString' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ValueStringColumn] = value; }
        }
        public decimal ValueDecimal {
            get { try { return ((decimal)(this[this.tableConfiguration.ValueDecimalColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueDecimal' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ValueDecimalColumn] = value; }
        }
        public bool ValueFlag {
            get { try { return ((bool)(this[this.tableConfiguration.ValueFlagColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueFlag' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ValueFlagColumn] = value; }
        }
        public DateTime ValueDate {
            get { try { return ((DateTime)(this[this.tableConfiguration.ValueDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueDate' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ValueDateColumn] = value; }
        }
    }

}
