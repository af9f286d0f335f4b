// Typed DataTables of the General area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.General {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ConfigurationListDataTable : TypedTableBase<ConfigurationListRow> {
        private DataColumn columnModuleID;
        private DataColumn columnModuleName;
        private DataColumn columnParameterID;
        private DataColumn columnParameterName;
        private DataColumn columnDescription;
        private DataColumn columnValueType;
        private DataColumn columnValueDate;
        private DataColumn columnValueDecimal;
        private DataColumn columnValueFlag;
        private DataColumn columnValueString;

        public ConfigurationListDataTable() {
            this.TableName = "ConfigurationList";
            this.Namespace = "http://norvotor.cz/General.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ConfigurationListDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ModuleIDColumn { get { return this.columnModuleID; } }
        public DataColumn ModuleNameColumn { get { return this.columnModuleName; } }
        public DataColumn ParameterIDColumn { get { return this.columnParameterID; } }
        public DataColumn ParameterNameColumn { get { return this.columnParameterName; } }
        public DataColumn DescriptionColumn { get { return this.columnDescription; } }
        public DataColumn ValueTypeColumn { get { return this.columnValueType; } }
        public DataColumn ValueDateColumn { get { return this.columnValueDate; } }
        public DataColumn ValueDecimalColumn { get { return this.columnValueDecimal; } }
        public DataColumn ValueFlagColumn { get { return this.columnValueFlag; } }
        public DataColumn ValueStringColumn { get { return this.columnValueString; } }

        public int Count { get { return this.Rows.Count; } }

        public ConfigurationListRow this[int index] { get { return ((ConfigurationListRow)(this.Rows[index])); } }

        public void AddConfigurationListRow(ConfigurationListRow row) { this.Rows.Add(row); }

        public ConfigurationListRow NewConfigurationListRow() { return ((ConfigurationListRow)(this.NewRow())); }

        public override DataTable Clone() {
            ConfigurationListDataTable cln = ((ConfigurationListDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ConfigurationListDataTable(); }

        internal void InitVars() {
            this.columnModuleID = base.Columns["ModuleID"];
            this.columnModuleName = base.Columns["ModuleName"];
            this.columnParameterID = base.Columns["ParameterID"];
            this.columnParameterName = base.Columns["ParameterName"];
            this.columnDescription = base.Columns["Description"];
            this.columnValueType = base.Columns["ValueType"];
            this.columnValueDate = base.Columns["ValueDate"];
            this.columnValueDecimal = base.Columns["ValueDecimal"];
            this.columnValueFlag = base.Columns["ValueFlag"];
            this.columnValueString = base.Columns["ValueString"];
        }

        private void InitClass() {
            this.columnModuleID = new DataColumn("ModuleID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnModuleID);
            this.columnModuleName = new DataColumn("ModuleName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnModuleName);
            this.columnParameterID = new DataColumn("ParameterID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnParameterID);
            this.columnParameterName = new DataColumn("ParameterName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnParameterName);
            this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDescription);
            this.columnValueType = new DataColumn("ValueType", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnValueType);
            this.columnValueDate = new DataColumn("ValueDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnValueDate);
            this.columnValueDecimal = new DataColumn("ValueDecimal", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnValueDecimal);
            this.columnValueFlag = new DataColumn("ValueFlag", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnValueFlag);
            this.columnValueString = new DataColumn("ValueString", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnValueString);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConfigurationListRow(builder); }

        protected override Type GetRowType() { return typeof(ConfigurationListRow); }
    }

    public partial class ConfigurationListRow : DataRow {
        private ConfigurationListDataTable tableConfigurationList;

        internal ConfigurationListRow(DataRowBuilder rb) : base(rb) { this.tableConfigurationList = ((ConfigurationListDataTable)(this.Table)); }
        public int ModuleID {
            get { try { return ((int)(this[this.tableConfigurationList.ModuleIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModuleID' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ModuleIDColumn] = value; }
        }
        public string ModuleName {
            get { try { return ((string)(this[this.tableConfigurationList.ModuleNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModuleName' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ModuleNameColumn] = value; }
        }
        public int ParameterID {
            get { try { return ((int)(this[this.tableConfigurationList.ParameterIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterID' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ParameterIDColumn] = value; }
        }
        public string ParameterName {
            get { try { return ((string)(this[this.tableConfigurationList.ParameterNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterName' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ParameterNameColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableConfigurationList.DescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.DescriptionColumn] = value; }
        }
        public int ValueType {
            get { try { return ((int)(this[this.tableConfigurationList.ValueTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueType' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ValueTypeColumn] = value; }
        }
        public DateTime ValueDate {
            get { try { return ((DateTime)(this[this.tableConfigurationList.ValueDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueDate' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ValueDateColumn] = value; }
        }
        public decimal ValueDecimal {
            get { try { return ((decimal)(this[this.tableConfigurationList.ValueDecimalColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueDecimal' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ValueDecimalColumn] = value; }
        }
        public bool ValueFlag {
            get { try { return ((bool)(this[this.tableConfigurationList.ValueFlagColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueFlag' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ValueFlagColumn] = value; }
        }
        public string ValueString {
            get { try { return ((string)(this[this.tableConfigurationList.ValueStringColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueString' in table 'ConfigurationList' is DBNull.", e); } }
            set { this[this.tableConfigurationList.ValueStringColumn] = value; }
        }
        public bool IsDescriptionNull() { return this.IsNull(this.tableConfigurationList.DescriptionColumn); }
        public void SetDescriptionNull() { this[this.tableConfigurationList.DescriptionColumn] = Convert.DBNull; }
        public bool IsValueDateNull() { return this.IsNull(this.tableConfigurationList.ValueDateColumn); }
        public void SetValueDateNull() { this[this.tableConfigurationList.ValueDateColumn] = Convert.DBNull; }
        public bool IsValueDecimalNull() { return this.IsNull(this.tableConfigurationList.ValueDecimalColumn); }
        public void SetValueDecimalNull() { this[this.tableConfigurationList.ValueDecimalColumn] = Convert.DBNull; }
        public bool IsValueFlagNull() { return this.IsNull(this.tableConfigurationList.ValueFlagColumn); }
        public void SetValueFlagNull() { this[this.tableConfigurationList.ValueFlagColumn] = Convert.DBNull; }
        public bool IsValueStringNull() { return this.IsNull(this.tableConfigurationList.ValueStringColumn); }
        public void SetValueStringNull() { this[this.tableConfigurationList.ValueStringColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ParametersDataTable : TypedTableBase<ParametersRow> {
        private DataColumn columnParameterID;
        private DataColumn columnParameterName;
        private DataColumn columnValueType;

        public ParametersDataTable() {
            this.TableName = "Parameters";
            this.Namespace = "http://norvotor.cz/General.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ParametersDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ParameterIDColumn { get { return this.columnParameterID; } }
        public DataColumn ParameterNameColumn { get { return this.columnParameterName; } }
        public DataColumn ValueTypeColumn { get { return this.columnValueType; } }

        public int Count { get { return this.Rows.Count; } }

        public ParametersRow this[int index] { get { return ((ParametersRow)(this.Rows[index])); } }

        public void AddParametersRow(ParametersRow row) { this.Rows.Add(row); }

        public ParametersRow AddParametersRow(int ParameterID, string ParameterName, int ValueType) {
            ParametersRow rowParametersRow = ((ParametersRow)(this.NewRow()));
            rowParametersRow.ItemArray = new object[] { ParameterID, ParameterName, ValueType };
            this.Rows.Add(rowParametersRow);
            return rowParametersRow;
        }

        public ParametersRow NewParametersRow() { return ((ParametersRow)(this.NewRow())); }

        public override DataTable Clone() {
            ParametersDataTable cln = ((ParametersDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ParametersDataTable(); }

        internal void InitVars() {
            this.columnParameterID = base.Columns["ParameterID"];
            this.columnParameterName = base.Columns["ParameterName"];
            this.columnValueType = base.Columns["ValueType"];
        }

        private void InitClass() {
            this.columnParameterID = new DataColumn("ParameterID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnParameterID);
            this.columnParameterName = new DataColumn("ParameterName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnParameterName);
            this.columnValueType = new DataColumn("ValueType", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnValueType);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParametersRow(builder); }

        protected override Type GetRowType() { return typeof(ParametersRow); }
    }

    public partial class ParametersRow : DataRow {
        private ParametersDataTable tableParameters;

        internal ParametersRow(DataRowBuilder rb) : base(rb) { this.tableParameters = ((ParametersDataTable)(this.Table)); }
        public int ParameterID {
            get { try { return ((int)(this[this.tableParameters.ParameterIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterID' in table 'Parameters' is DBNull.", e); } }
            set { this[this.tableParameters.ParameterIDColumn] = value; }
        }
        public string ParameterName {
            get { try { return ((string)(this[this.tableParameters.ParameterNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterName' in table 'Parameters' is DBNull.", e); } }
            set { this[this.tableParameters.ParameterNameColumn] = value; }
        }
        public int ValueType {
            get { try { return ((int)(this[this.tableParameters.ValueTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValueType' in table 'Parameters' is DBNull.", e); } }
            set { this[this.tableParameters.ValueTypeColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ModulesDataTable : TypedTableBase<ModulesRow> {
        private DataColumn columnModuleID;
        private DataColumn columnModuleName;

        public ModulesDataTable() {
            this.TableName = "Modules";
            this.Namespace = "http://norvotor.cz/General.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ModulesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ModuleIDColumn { get { return this.columnModuleID; } }
        public DataColumn ModuleNameColumn { get { return this.columnModuleName; } }

        public int Count { get { return this.Rows.Count; } }

        public ModulesRow this[int index] { get { return ((ModulesRow)(this.Rows[index])); } }

        public void AddModulesRow(ModulesRow row) { this.Rows.Add(row); }

        public ModulesRow NewModulesRow() { return ((ModulesRow)(this.NewRow())); }

        public override DataTable Clone() {
            ModulesDataTable cln = ((ModulesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ModulesDataTable(); }

        internal void InitVars() {
            this.columnModuleID = base.Columns["ModuleID"];
            this.columnModuleName = base.Columns["ModuleName"];
        }

        private void InitClass() {
            this.columnModuleID = new DataColumn("ModuleID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnModuleID);
            this.columnModuleName = new DataColumn("ModuleName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnModuleName);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ModulesRow(builder); }

        protected override Type GetRowType() { return typeof(ModulesRow); }
    }

    public partial class ModulesRow : DataRow {
        private ModulesDataTable tableModules;

        internal ModulesRow(DataRowBuilder rb) : base(rb) { this.tableModules = ((ModulesDataTable)(this.Table)); }
        public int ModuleID {
            get { try { return ((int)(this[this.tableModules.ModuleIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModuleID' in table 'Modules' is DBNull.", e); } }
            set { this[this.tableModules.ModuleIDColumn] = value; }
        }
        public string ModuleName {
            get { try { return ((string)(this[this.tableModules.ModuleNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModuleName' in table 'Modules' is DBNull.", e); } }
            set { this[this.tableModules.ModuleNameColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ErrorMessageDataTable : TypedTableBase<ErrorMessageRow> {
        private DataColumn columnErrorCode;
        private DataColumn columnLCID;
        private DataColumn columnMessage;

        public ErrorMessageDataTable() {
            this.TableName = "ErrorMessage";
            this.Namespace = "http://norvotor.cz/General.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ErrorMessageDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ErrorCodeColumn { get { return this.columnErrorCode; } }
        public DataColumn LCIDColumn { get { return this.columnLCID; } }
        public DataColumn MessageColumn { get { return this.columnMessage; } }

        public int Count { get { return this.Rows.Count; } }

        public ErrorMessageRow this[int index] { get { return ((ErrorMessageRow)(this.Rows[index])); } }

        public void AddErrorMessageRow(ErrorMessageRow row) { this.Rows.Add(row); }

        public ErrorMessageRow NewErrorMessageRow() { return ((ErrorMessageRow)(this.NewRow())); }

        public override DataTable Clone() {
            ErrorMessageDataTable cln = ((ErrorMessageDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ErrorMessageDataTable(); }

        internal void InitVars() {
            this.columnErrorCode = base.Columns["ErrorCode"];
            this.columnLCID = base.Columns["LCID"];
            this.columnMessage = base.Columns["Message"];
        }

        private void InitClass() {
            this.columnErrorCode = new DataColumn("ErrorCode", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnErrorCode);
            this.columnLCID = new DataColumn("LCID", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLCID);
            this.columnMessage = new DataColumn("Message", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnMessage);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ErrorMessageRow(builder); }

        protected override Type GetRowType() { return typeof(ErrorMessageRow); }
    }

    public partial class ErrorMessageRow : DataRow {
        private ErrorMessageDataTable tableErrorMessage;

        internal ErrorMessageRow(DataRowBuilder rb) : base(rb) { this.tableErrorMessage = ((ErrorMessageDataTable)(this.Table)); }
        public int ErrorCode {
            get { try { return ((int)(this[this.tableErrorMessage.ErrorCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ErrorCode' in table 'ErrorMessage' is DBNull.", e); } }
            set { this[this.tableErrorMessage.ErrorCodeColumn] = value; }
        }
        public int LCID {
            get { try { return ((int)(this[this.tableErrorMessage.LCIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LCID' in table 'ErrorMessage' is DBNull.", e); } }
            set { this[this.tableErrorMessage.LCIDColumn] = value; }
        }
        public string Message {
            get { try { return ((string)(this[this.tableErrorMessage.MessageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Message' in table 'ErrorMessage' is DBNull.", e); } }
            set { this[this.tableErrorMessage.MessageColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class UserDataTable : TypedTableBase<UserRow> {
        private DataColumn columnValid;

        public UserDataTable() {
            this.TableName = "User";
            this.Namespace = "http://norvotor.cz/General.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected UserDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ValidColumn { get { return this.columnValid; } }

        public int Count { get { return this.Rows.Count; } }

        public UserRow this[int index] { get { return ((UserRow)(this.Rows[index])); } }

        public void AddUserRow(UserRow row) { this.Rows.Add(row); }

        public UserRow NewUserRow() { return ((UserRow)(this.NewRow())); }

        public override DataTable Clone() {
            UserDataTable cln = ((UserDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new UserDataTable(); }

        internal void InitVars() {
            this.columnValid = base.Columns["Valid"];
        }

        private void InitClass() {
            this.columnValid = new DataColumn("Valid", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnValid);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserRow(builder); }

        protected override Type GetRowType() { return typeof(UserRow); }
    }

    public partial class UserRow : DataRow {
        private UserDataTable tableUser;

        internal UserRow(DataRowBuilder rb) : base(rb) { this.tableUser = ((UserDataTable)(this.Table)); }
        public int Valid {
            get { try { return ((int)(this[this.tableUser.ValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Valid' in table 'User' is DBNull.", e); } }
            set { this[this.tableUser.ValidColumn] = value; }
        }
    }

}

namespace Norvotor.Epm.Entities.General {
    using System;

    public partial class ConfigurationRow {
        public int ModuleID {
            get { try { return ((int)(this[this.tableConfiguration.ModuleIDColumn])); } catch (InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ModuleID' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.ModuleIDColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableConfiguration.DescriptionColumn])); } catch (InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'Description' in table 'Configuration' is DBNull.", e); } }
            set { this[this.tableConfiguration.DescriptionColumn] = value; }
        }
        public bool IsValueStringNull() { return this.IsNull(this.tableConfiguration.ValueStringColumn); }
        public bool IsValueDecimalNull() { return this.IsNull(this.tableConfiguration.ValueDecimalColumn); }
        public bool IsValueFlagNull() { return this.IsNull(this.tableConfiguration.ValueFlagColumn); }
        public bool IsValueDateNull() { return this.IsNull(this.tableConfiguration.ValueDateColumn); }
        public bool IsDescriptionNull() { return this.IsNull(this.tableConfiguration.DescriptionColumn); }
    }
}
