// Typed DataTables of the Peregrine area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.Peregrine {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class FilterListDataTable : TypedTableBase<FilterListRow> {
        private DataColumn columnFilterListId;
        private DataColumn columnFilterType;
        private DataColumn columnFilterName;
        private DataColumn columnFilterExpressionSQL;
        private DataColumn columnFilterExpressionGrid;
        private DataColumn columnUserIDCreator;
        private DataColumn columnLastUsageDate;

        public FilterListDataTable() {
            this.TableName = "FilterList";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected FilterListDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn FilterListIdColumn { get { return this.columnFilterListId; } }
        public DataColumn FilterTypeColumn { get { return this.columnFilterType; } }
        public DataColumn FilterNameColumn { get { return this.columnFilterName; } }
        public DataColumn FilterExpressionSQLColumn { get { return this.columnFilterExpressionSQL; } }
        public DataColumn FilterExpressionGridColumn { get { return this.columnFilterExpressionGrid; } }
        public DataColumn UserIDCreatorColumn { get { return this.columnUserIDCreator; } }
        public DataColumn LastUsageDateColumn { get { return this.columnLastUsageDate; } }

        public int Count { get { return this.Rows.Count; } }

        public FilterListRow this[int index] { get { return ((FilterListRow)(this.Rows[index])); } }

        public void AddFilterListRow(FilterListRow row) { this.Rows.Add(row); }

        public FilterListRow NewFilterListRow() { return ((FilterListRow)(this.NewRow())); }

        public override DataTable Clone() {
            FilterListDataTable cln = ((FilterListDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new FilterListDataTable(); }

        internal void InitVars() {
            this.columnFilterListId = base.Columns["FilterListId"];
            this.columnFilterType = base.Columns["FilterType"];
            this.columnFilterName = base.Columns["FilterName"];
            this.columnFilterExpressionSQL = base.Columns["FilterExpressionSQL"];
            this.columnFilterExpressionGrid = base.Columns["FilterExpressionGrid"];
            this.columnUserIDCreator = base.Columns["UserIDCreator"];
            this.columnLastUsageDate = base.Columns["LastUsageDate"];
        }

        private void InitClass() {
            this.columnFilterListId = new DataColumn("FilterListId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnFilterListId);
            this.columnFilterType = new DataColumn("FilterType", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnFilterType);
            this.columnFilterName = new DataColumn("FilterName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnFilterName);
            this.columnFilterExpressionSQL = new DataColumn("FilterExpressionSQL", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnFilterExpressionSQL);
            this.columnFilterExpressionGrid = new DataColumn("FilterExpressionGrid", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnFilterExpressionGrid);
            this.columnUserIDCreator = new DataColumn("UserIDCreator", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUserIDCreator);
            this.columnLastUsageDate = new DataColumn("LastUsageDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnLastUsageDate);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FilterListRow(builder); }

        protected override Type GetRowType() { return typeof(FilterListRow); }
    }

    public partial class FilterListRow : DataRow {
        private FilterListDataTable tableFilterList;

        internal FilterListRow(DataRowBuilder rb) : base(rb) { this.tableFilterList = ((FilterListDataTable)(this.Table)); }
        public decimal FilterListId {
            get { try { return ((decimal)(this[this.tableFilterList.FilterListIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterListId' in table 'FilterList' is DBNull.", e); } }
            set { this[this.tableFilterList.FilterListIdColumn] = value; }
        }
        public int FilterType {
            get { try { return ((int)(this[this.tableFilterList.FilterTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterType' in table 'FilterList' is DBNull.", e); } }
            set { this[this.tableFilterList.FilterTypeColumn] = value; }
        }
        public string FilterName {
            get { try { return ((string)(this[this.tableFilterList.FilterNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterName' in table 'FilterList' is DBNull.", e); } }
            set { this[this.tableFilterList.FilterNameColumn] = value; }
        }
        public string FilterExpressionSQL {
            get { try { return ((string)(this[this.tableFilterList.FilterExpressionSQLColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterExpressionSQL' in table 'FilterList' is DBNull.", e); } }
            set { this[this.tableFilterList.FilterExpressionSQLColumn] = value; }
        }
        public string FilterExpressionGrid {
            get { try { return ((string)(this[this.tableFilterList.FilterExpressionGridColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterExpressionGrid' in table 'FilterList' is DBNull.", e); } }
            set { this[this.tableFilterList.FilterExpressionGridColumn] = value; }
        }
        public string UserIDCreator {
            get { try { return ((string)(this[this.tableFilterList.UserIDCreatorColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UserIDCreator' in table 'FilterList' is DBNull.", e); } }
            set { this[this.tableFilterList.UserIDCreatorColumn] = value; }
        }
        public DateTime LastUsageDate {
            get { try { return ((DateTime)(this[this.tableFilterList.LastUsageDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LastUsageDate' in table 'FilterList' is DBNull.", e); } }
            set { this[this.tableFilterList.LastUsageDateColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class FilterFieldsDataTable : TypedTableBase<FilterFieldsRow> {
        private DataColumn columnFilterField;
        private DataColumn columnTableName;
        private DataColumn columnDataType;

        public FilterFieldsDataTable() {
            this.TableName = "FilterFields";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected FilterFieldsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn FilterFieldColumn { get { return this.columnFilterField; } }
        public DataColumn TableNameColumn { get { return this.columnTableName; } }
        public DataColumn DataTypeColumn { get { return this.columnDataType; } }

        public int Count { get { return this.Rows.Count; } }

        public FilterFieldsRow this[int index] { get { return ((FilterFieldsRow)(this.Rows[index])); } }

        public void AddFilterFieldsRow(FilterFieldsRow row) { this.Rows.Add(row); }

        public FilterFieldsRow NewFilterFieldsRow() { return ((FilterFieldsRow)(this.NewRow())); }

        public override DataTable Clone() {
            FilterFieldsDataTable cln = ((FilterFieldsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new FilterFieldsDataTable(); }

        internal void InitVars() {
            this.columnFilterField = base.Columns["FilterField"];
            this.columnTableName = base.Columns["TableName"];
            this.columnDataType = base.Columns["DataType"];
        }

        private void InitClass() {
            this.columnFilterField = new DataColumn("FilterField", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnFilterField);
            this.columnTableName = new DataColumn("TableName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTableName);
            this.columnDataType = new DataColumn("DataType", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDataType);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FilterFieldsRow(builder); }

        protected override Type GetRowType() { return typeof(FilterFieldsRow); }
    }

    public partial class FilterFieldsRow : DataRow {
        private FilterFieldsDataTable tableFilterFields;

        internal FilterFieldsRow(DataRowBuilder rb) : base(rb) { this.tableFilterFields = ((FilterFieldsDataTable)(this.Table)); }
        public string FilterField {
            get { try { return ((string)(this[this.tableFilterFields.FilterFieldColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FilterField' in table 'FilterFields' is DBNull.", e); } }
            set { this[this.tableFilterFields.FilterFieldColumn] = value; }
        }
        public string TableName {
            get { try { return ((string)(this[this.tableFilterFields.TableNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TableName' in table 'FilterFields' is DBNull.", e); } }
            set { this[this.tableFilterFields.TableNameColumn] = value; }
        }
        public string DataType {
            get { try { return ((string)(this[this.tableFilterFields.DataTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DataType' in table 'FilterFields' is DBNull.", e); } }
            set { this[this.tableFilterFields.DataTypeColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class FilterOperatorsDataTable : TypedTableBase<FilterOperatorsRow> {
        private DataColumn columnOPERATOR;
        private DataColumn columnOPERATORVALUE;
        private DataColumn columnSurroundWithJokers;
        private DataColumn columnDataType;

        public FilterOperatorsDataTable() {
            this.TableName = "FilterOperators";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected FilterOperatorsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn OPERATORColumn { get { return this.columnOPERATOR; } }
        public DataColumn OPERATORVALUEColumn { get { return this.columnOPERATORVALUE; } }
        public DataColumn SurroundWithJokersColumn { get { return this.columnSurroundWithJokers; } }
        public DataColumn DataTypeColumn { get { return this.columnDataType; } }

        public int Count { get { return this.Rows.Count; } }

        public FilterOperatorsRow this[int index] { get { return ((FilterOperatorsRow)(this.Rows[index])); } }

        public void AddFilterOperatorsRow(FilterOperatorsRow row) { this.Rows.Add(row); }

        public FilterOperatorsRow NewFilterOperatorsRow() { return ((FilterOperatorsRow)(this.NewRow())); }

        public override DataTable Clone() {
            FilterOperatorsDataTable cln = ((FilterOperatorsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new FilterOperatorsDataTable(); }

        internal void InitVars() {
            this.columnOPERATOR = base.Columns["OPERATOR"];
            this.columnOPERATORVALUE = base.Columns["OPERATORVALUE"];
            this.columnSurroundWithJokers = base.Columns["SurroundWithJokers"];
            this.columnDataType = base.Columns["DataType"];
        }

        private void InitClass() {
            this.columnOPERATOR = new DataColumn("OPERATOR", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOPERATOR);
            this.columnOPERATORVALUE = new DataColumn("OPERATORVALUE", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOPERATORVALUE);
            this.columnSurroundWithJokers = new DataColumn("SurroundWithJokers", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnSurroundWithJokers);
            this.columnDataType = new DataColumn("DataType", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDataType);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FilterOperatorsRow(builder); }

        protected override Type GetRowType() { return typeof(FilterOperatorsRow); }
    }

    public partial class FilterOperatorsRow : DataRow {
        private FilterOperatorsDataTable tableFilterOperators;

        internal FilterOperatorsRow(DataRowBuilder rb) : base(rb) { this.tableFilterOperators = ((FilterOperatorsDataTable)(this.Table)); }
        public string OPERATOR {
            get { try { return ((string)(this[this.tableFilterOperators.OPERATORColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OPERATOR' in table 'FilterOperators' is DBNull.", e); } }
            set { this[this.tableFilterOperators.OPERATORColumn] = value; }
        }
        public string OPERATORVALUE {
            get { try { return ((string)(this[this.tableFilterOperators.OPERATORVALUEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OPERATORVALUE' in table 'FilterOperators' is DBNull.", e); } }
            set { this[this.tableFilterOperators.OPERATORVALUEColumn] = value; }
        }
        public bool SurroundWithJokers {
            get { try { return ((bool)(this[this.tableFilterOperators.SurroundWithJokersColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SurroundWithJokers' in table 'FilterOperators' is DBNull.", e); } }
            set { this[this.tableFilterOperators.SurroundWithJokersColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ObjectsInProjectDataTable : TypedTableBase<ObjectsInProjectRow> {
        private DataColumn columnProjectId;
        private DataColumn columnPeregrineId;
        private DataColumn columnObjectType;
        private DataColumn columnProjectTaskUniqueId;
        private DataColumn columnimported;
        private DataColumn columnhidden;
        private DataColumn columnuser;
        private DataColumn columnPeregrineObjectsNumber;
        private DataColumn columnPeregrineObjectsObjectType;
        private DataColumn columnIsValid;
        private DataColumn columnDescription;
        private DataColumn columnStatus;
        private DataColumn columnRequestDate;
        private DataColumn columnCoordinationTeam;
        private DataColumn columnCoordinationWorkEntity;
        private DataColumn columnCoordinationWorkEntityDescription;
        private DataColumn columnCoordinatorName;
        private DataColumn columnRelationType;
        private DataColumn columnPriority;
        private DataColumn columnStrategicFileID;
        private DataColumn columnTacticalFileID;
        private DataColumn columnTacticalActivityCode;
        private DataColumn columnDomain;
        private DataColumn columnSystem;
        private DataColumn columnSubSystem;
        private DataColumn columnEstimatedWorkLoad;
        private DataColumn columnSteeringCommitteeDescription;
        private DataColumn columnDecidedOn;
        private DataColumn columnExecutionTeam;
        private DataColumn columnExectutionWorkEntity;
        private DataColumn columnExecutionWorkEntityDescription;
        private DataColumn columnExecutionUserName;
        private DataColumn columnReleaseIdSubscription;
        private DataColumn columnRequiredByDate;
        private DataColumn columnUOC;
        private DataColumn columnImplementationDate;
        private DataColumn columnTimeStampLastUpdate;

        public ObjectsInProjectDataTable() {
            this.TableName = "ObjectsInProject";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ObjectsInProjectDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ProjectIdColumn { get { return this.columnProjectId; } }
        public DataColumn PeregrineIdColumn { get { return this.columnPeregrineId; } }
        public DataColumn ObjectTypeColumn { get { return this.columnObjectType; } }
        public DataColumn ProjectTaskUniqueIdColumn { get { return this.columnProjectTaskUniqueId; } }
        public DataColumn importedColumn { get { return this.columnimported; } }
        public DataColumn hiddenColumn { get { return this.columnhidden; } }
        public DataColumn userColumn { get { return this.columnuser; } }
        public DataColumn PeregrineObjectsNumberColumn { get { return this.columnPeregrineObjectsNumber; } }
        public DataColumn PeregrineObjectsObjectTypeColumn { get { return this.columnPeregrineObjectsObjectType; } }
        public DataColumn IsValidColumn { get { return this.columnIsValid; } }
        public DataColumn DescriptionColumn { get { return this.columnDescription; } }
        public DataColumn StatusColumn { get { return this.columnStatus; } }
        public DataColumn RequestDateColumn { get { return this.columnRequestDate; } }
        public DataColumn CoordinationTeamColumn { get { return this.columnCoordinationTeam; } }
        public DataColumn CoordinationWorkEntityColumn { get { return this.columnCoordinationWorkEntity; } }
        public DataColumn CoordinationWorkEntityDescriptionColumn { get { return this.columnCoordinationWorkEntityDescription; } }
        public DataColumn CoordinatorNameColumn { get { return this.columnCoordinatorName; } }
        public DataColumn RelationTypeColumn { get { return this.columnRelationType; } }
        public DataColumn PriorityColumn { get { return this.columnPriority; } }
        public DataColumn StrategicFileIDColumn { get { return this.columnStrategicFileID; } }
        public DataColumn TacticalFileIDColumn { get { return this.columnTacticalFileID; } }
        public DataColumn TacticalActivityCodeColumn { get { return this.columnTacticalActivityCode; } }
        public DataColumn DomainColumn { get { return this.columnDomain; } }
        public DataColumn SystemColumn { get { return this.columnSystem; } }
        public DataColumn SubSystemColumn { get { return this.columnSubSystem; } }
        public DataColumn EstimatedWorkLoadColumn { get { return this.columnEstimatedWorkLoad; } }
        public DataColumn SteeringCommitteeDescriptionColumn { get { return this.columnSteeringCommitteeDescription; } }
        public DataColumn DecidedOnColumn { get { return this.columnDecidedOn; } }
        public DataColumn ExecutionTeamColumn { get { return this.columnExecutionTeam; } }
        public DataColumn ExectutionWorkEntityColumn { get { return this.columnExectutionWorkEntity; } }
        public DataColumn ExecutionWorkEntityDescriptionColumn { get { return this.columnExecutionWorkEntityDescription; } }
        public DataColumn ExecutionUserNameColumn { get { return this.columnExecutionUserName; } }
        public DataColumn ReleaseIdSubscriptionColumn { get { return this.columnReleaseIdSubscription; } }
        public DataColumn RequiredByDateColumn { get { return this.columnRequiredByDate; } }
        public DataColumn UOCColumn { get { return this.columnUOC; } }
        public DataColumn ImplementationDateColumn { get { return this.columnImplementationDate; } }
        public DataColumn TimeStampLastUpdateColumn { get { return this.columnTimeStampLastUpdate; } }

        public int Count { get { return this.Rows.Count; } }

        public ObjectsInProjectRow this[int index] { get { return ((ObjectsInProjectRow)(this.Rows[index])); } }

        public void AddObjectsInProjectRow(ObjectsInProjectRow row) { this.Rows.Add(row); }

        public ObjectsInProjectRow NewObjectsInProjectRow() { return ((ObjectsInProjectRow)(this.NewRow())); }

        public override DataTable Clone() {
            ObjectsInProjectDataTable cln = ((ObjectsInProjectDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ObjectsInProjectDataTable(); }

        internal void InitVars() {
            this.columnProjectId = base.Columns["ProjectId"];
            this.columnPeregrineId = base.Columns["PeregrineId"];
            this.columnObjectType = base.Columns["ObjectType"];
            this.columnProjectTaskUniqueId = base.Columns["ProjectTaskUniqueId"];
            this.columnimported = base.Columns["imported"];
            this.columnhidden = base.Columns["hidden"];
            this.columnuser = base.Columns["user"];
            this.columnPeregrineObjectsNumber = base.Columns["PeregrineObjectsNumber"];
            this.columnPeregrineObjectsObjectType = base.Columns["PeregrineObjectsObjectType"];
            this.columnIsValid = base.Columns["IsValid"];
            this.columnDescription = base.Columns["Description"];
            this.columnStatus = base.Columns["Status"];
            this.columnRequestDate = base.Columns["RequestDate"];
            this.columnCoordinationTeam = base.Columns["CoordinationTeam"];
            this.columnCoordinationWorkEntity = base.Columns["CoordinationWorkEntity"];
            this.columnCoordinationWorkEntityDescription = base.Columns["CoordinationWorkEntityDescription"];
            this.columnCoordinatorName = base.Columns["CoordinatorName"];
            this.columnRelationType = base.Columns["RelationType"];
            this.columnPriority = base.Columns["Priority"];
            this.columnStrategicFileID = base.Columns["StrategicFileID"];
            this.columnTacticalFileID = base.Columns["TacticalFileID"];
            this.columnTacticalActivityCode = base.Columns["TacticalActivityCode"];
            this.columnDomain = base.Columns["Domain"];
            this.columnSystem = base.Columns["System"];
            this.columnSubSystem = base.Columns["SubSystem"];
            this.columnEstimatedWorkLoad = base.Columns["EstimatedWorkLoad"];
            this.columnSteeringCommitteeDescription = base.Columns["SteeringCommitteeDescription"];
            this.columnDecidedOn = base.Columns["DecidedOn"];
            this.columnExecutionTeam = base.Columns["ExecutionTeam"];
            this.columnExectutionWorkEntity = base.Columns["ExectutionWorkEntity"];
            this.columnExecutionWorkEntityDescription = base.Columns["ExecutionWorkEntityDescription"];
            this.columnExecutionUserName = base.Columns["ExecutionUserName"];
            this.columnReleaseIdSubscription = base.Columns["ReleaseIdSubscription"];
            this.columnRequiredByDate = base.Columns["RequiredByDate"];
            this.columnUOC = base.Columns["UOC"];
            this.columnImplementationDate = base.Columns["ImplementationDate"];
            this.columnTimeStampLastUpdate = base.Columns["TimeStampLastUpdate"];
        }

        private void InitClass() {
            this.columnProjectId = new DataColumn("ProjectId", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnProjectId);
            this.columnPeregrineId = new DataColumn("PeregrineId", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPeregrineId);
            this.columnObjectType = new DataColumn("ObjectType", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnObjectType);
            this.columnProjectTaskUniqueId = new DataColumn("ProjectTaskUniqueId", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnProjectTaskUniqueId);
            this.columnimported = new DataColumn("imported", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnimported);
            this.columnhidden = new DataColumn("hidden", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnhidden);
            this.columnuser = new DataColumn("user", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnuser);
            this.columnPeregrineObjectsNumber = new DataColumn("PeregrineObjectsNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPeregrineObjectsNumber);
            this.columnPeregrineObjectsObjectType = new DataColumn("PeregrineObjectsObjectType", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPeregrineObjectsObjectType);
            this.columnIsValid = new DataColumn("IsValid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsValid);
            this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDescription);
            this.columnStatus = new DataColumn("Status", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStatus);
            this.columnRequestDate = new DataColumn("RequestDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnRequestDate);
            this.columnCoordinationTeam = new DataColumn("CoordinationTeam", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCoordinationTeam);
            this.columnCoordinationWorkEntity = new DataColumn("CoordinationWorkEntity", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCoordinationWorkEntity);
            this.columnCoordinationWorkEntityDescription = new DataColumn("CoordinationWorkEntityDescription", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCoordinationWorkEntityDescription);
            this.columnCoordinatorName = new DataColumn("CoordinatorName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCoordinatorName);
            this.columnRelationType = new DataColumn("RelationType", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnRelationType);
            this.columnPriority = new DataColumn("Priority", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPriority);
            this.columnStrategicFileID = new DataColumn("StrategicFileID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStrategicFileID);
            this.columnTacticalFileID = new DataColumn("TacticalFileID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalFileID);
            this.columnTacticalActivityCode = new DataColumn("TacticalActivityCode", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalActivityCode);
            this.columnDomain = new DataColumn("Domain", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDomain);
            this.columnSystem = new DataColumn("System", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSystem);
            this.columnSubSystem = new DataColumn("SubSystem", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSubSystem);
            this.columnEstimatedWorkLoad = new DataColumn("EstimatedWorkLoad", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnEstimatedWorkLoad);
            this.columnSteeringCommitteeDescription = new DataColumn("SteeringCommitteeDescription", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSteeringCommitteeDescription);
            this.columnDecidedOn = new DataColumn("DecidedOn", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnDecidedOn);
            this.columnExecutionTeam = new DataColumn("ExecutionTeam", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnExecutionTeam);
            this.columnExectutionWorkEntity = new DataColumn("ExectutionWorkEntity", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnExectutionWorkEntity);
            this.columnExecutionWorkEntityDescription = new DataColumn("ExecutionWorkEntityDescription", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnExecutionWorkEntityDescription);
            this.columnExecutionUserName = new DataColumn("ExecutionUserName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnExecutionUserName);
            this.columnReleaseIdSubscription = new DataColumn("ReleaseIdSubscription", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnReleaseIdSubscription);
            this.columnRequiredByDate = new DataColumn("RequiredByDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnRequiredByDate);
            this.columnUOC = new DataColumn("UOC", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUOC);
            this.columnImplementationDate = new DataColumn("ImplementationDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnImplementationDate);
            this.columnTimeStampLastUpdate = new DataColumn("TimeStampLastUpdate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnTimeStampLastUpdate);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ObjectsInProjectRow(builder); }

        protected override Type GetRowType() { return typeof(ObjectsInProjectRow); }
    }

    public partial class ObjectsInProjectRow : DataRow {
        private ObjectsInProjectDataTable tableObjectsInProject;

        internal ObjectsInProjectRow(DataRowBuilder rb) : base(rb) { this.tableObjectsInProject = ((ObjectsInProjectDataTable)(this.Table)); }
        public Guid ProjectId {
            get { try { return ((Guid)(this[this.tableObjectsInProject.ProjectIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ProjectId' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ProjectIdColumn] = value; }
        }
        public string PeregrineId {
            get { try { return ((string)(this[this.tableObjectsInProject.PeregrineIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeregrineId' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.PeregrineIdColumn] = value; }
        }
        public string ObjectType {
            get { try { return ((string)(this[this.tableObjectsInProject.ObjectTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ObjectType' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ObjectTypeColumn] = value; }
        }
        public int ProjectTaskUniqueId {
            get { try { return ((int)(this[this.tableObjectsInProject.ProjectTaskUniqueIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ProjectTaskUniqueId' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ProjectTaskUniqueIdColumn] = value; }
        }
        public string user {
            get { try { return ((string)(this[this.tableObjectsInProject.userColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'user' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.userColumn] = value; }
        }
        public string PeregrineObjectsNumber {
            get { try { return ((string)(this[this.tableObjectsInProject.PeregrineObjectsNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeregrineObjectsNumber' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.PeregrineObjectsNumberColumn] = value; }
        }
        public string PeregrineObjectsObjectType {
            get { if (this.IsNull(this.tableObjectsInProject.PeregrineObjectsObjectTypeColumn)) { return string.Empty; } else { return ((string)(this[this.tableObjectsInProject.PeregrineObjectsObjectTypeColumn])); } }
            set { this[this.tableObjectsInProject.PeregrineObjectsObjectTypeColumn] = value; }
        }
        public bool IsValid {
            get { try { return ((bool)(this[this.tableObjectsInProject.IsValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsValid' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.IsValidColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableObjectsInProject.DescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.DescriptionColumn] = value; }
        }
        public string Status {
            get { try { return ((string)(this[this.tableObjectsInProject.StatusColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Status' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.StatusColumn] = value; }
        }
        public DateTime RequestDate {
            get { try { return ((DateTime)(this[this.tableObjectsInProject.RequestDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequestDate' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.RequestDateColumn] = value; }
        }
        public string CoordinationTeam {
            get { try { return ((string)(this[this.tableObjectsInProject.CoordinationTeamColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinationTeam' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.CoordinationTeamColumn] = value; }
        }
        public string CoordinationWorkEntity {
            get { try { return ((string)(this[this.tableObjectsInProject.CoordinationWorkEntityColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinationWorkEntity' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.CoordinationWorkEntityColumn] = value; }
        }
        public string CoordinationWorkEntityDescription {
            get { try { return ((string)(this[this.tableObjectsInProject.CoordinationWorkEntityDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinationWorkEntityDescription' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.CoordinationWorkEntityDescriptionColumn] = value; }
        }
        public string CoordinatorName {
            get { try { return ((string)(this[this.tableObjectsInProject.CoordinatorNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinatorName' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.CoordinatorNameColumn] = value; }
        }
        public string RelationType {
            get { try { return ((string)(this[this.tableObjectsInProject.RelationTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RelationType' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.RelationTypeColumn] = value; }
        }
        public string Priority {
            get { try { return ((string)(this[this.tableObjectsInProject.PriorityColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Priority' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.PriorityColumn] = value; }
        }
        public string StrategicFileID {
            get { try { return ((string)(this[this.tableObjectsInProject.StrategicFileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StrategicFileID' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.StrategicFileIDColumn] = value; }
        }
        public string TacticalFileID {
            get { try { return ((string)(this[this.tableObjectsInProject.TacticalFileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalFileID' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.TacticalFileIDColumn] = value; }
        }
        public string TacticalActivityCode {
            get { try { return ((string)(this[this.tableObjectsInProject.TacticalActivityCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalActivityCode' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.TacticalActivityCodeColumn] = value; }
        }
        public string Domain {
            get { try { return ((string)(this[this.tableObjectsInProject.DomainColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Domain' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.DomainColumn] = value; }
        }
        public string System {
            get { try { return ((string)(this[this.tableObjectsInProject.SystemColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'System' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.SystemColumn] = value; }
        }
        public string SubSystem {
            get { try { return ((string)(this[this.tableObjectsInProject.SubSystemColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SubSystem' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.SubSystemColumn] = value; }
        }
        public decimal EstimatedWorkLoad {
            get { try { return ((decimal)(this[this.tableObjectsInProject.EstimatedWorkLoadColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EstimatedWorkLoad' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.EstimatedWorkLoadColumn] = value; }
        }
        public string SteeringCommitteeDescription {
            get { try { return ((string)(this[this.tableObjectsInProject.SteeringCommitteeDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SteeringCommitteeDescription' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.SteeringCommitteeDescriptionColumn] = value; }
        }
        public DateTime DecidedOn {
            get { try { return ((DateTime)(this[this.tableObjectsInProject.DecidedOnColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DecidedOn' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.DecidedOnColumn] = value; }
        }
        public string ExecutionTeam {
            get { try { return ((string)(this[this.tableObjectsInProject.ExecutionTeamColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionTeam' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ExecutionTeamColumn] = value; }
        }
        public string ExectutionWorkEntity {
            get { try { return ((string)(this[this.tableObjectsInProject.ExectutionWorkEntityColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExectutionWorkEntity' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ExectutionWorkEntityColumn] = value; }
        }
        public string ExecutionWorkEntityDescription {
            get { try { return ((string)(this[this.tableObjectsInProject.ExecutionWorkEntityDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionWorkEntityDescription' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ExecutionWorkEntityDescriptionColumn] = value; }
        }
        public string ExecutionUserName {
            get { try { return ((string)(this[this.tableObjectsInProject.ExecutionUserNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionUserName' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ExecutionUserNameColumn] = value; }
        }
        public string ReleaseIdSubscription {
            get { try { return ((string)(this[this.tableObjectsInProject.ReleaseIdSubscriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ReleaseIdSubscription' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ReleaseIdSubscriptionColumn] = value; }
        }
        public DateTime RequiredByDate {
            get { try { return ((DateTime)(this[this.tableObjectsInProject.RequiredByDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequiredByDate' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.RequiredByDateColumn] = value; }
        }
        public string UOC {
            get { try { return ((string)(this[this.tableObjectsInProject.UOCColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UOC' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.UOCColumn] = value; }
        }
        public DateTime ImplementationDate {
            get { try { return ((DateTime)(this[this.tableObjectsInProject.ImplementationDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ImplementationDate' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.ImplementationDateColumn] = value; }
        }
        public DateTime TimeStampLastUpdate {
            get { try { return ((DateTime)(this[this.tableObjectsInProject.TimeStampLastUpdateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimeStampLastUpdate' in table 'ObjectsInProject' is DBNull.", e); } }
            set { this[this.tableObjectsInProject.TimeStampLastUpdateColumn] = value; }
        }

        public bool IsPeregrineIdNull() { return this.IsNull(this.tableObjectsInProject.PeregrineIdColumn); }

        public bool IsIsValidNull() { return this.IsNull(this.tableObjectsInProject.IsValidColumn); }

        public bool IsDescriptionNull() { return this.IsNull(this.tableObjectsInProject.DescriptionColumn); }

        public bool IsStatusNull() { return this.IsNull(this.tableObjectsInProject.StatusColumn); }

        public bool IsRequestDateNull() { return this.IsNull(this.tableObjectsInProject.RequestDateColumn); }

        public bool IsCoordinationTeamNull() { return this.IsNull(this.tableObjectsInProject.CoordinationTeamColumn); }

        public bool IsCoordinationWorkEntityNull() { return this.IsNull(this.tableObjectsInProject.CoordinationWorkEntityColumn); }

        public bool IsCoordinationWorkEntityDescriptionNull() { return this.IsNull(this.tableObjectsInProject.CoordinationWorkEntityDescriptionColumn); }

        public bool IsCoordinatorNameNull() { return this.IsNull(this.tableObjectsInProject.CoordinatorNameColumn); }

        public bool IsRelationTypeNull() { return this.IsNull(this.tableObjectsInProject.RelationTypeColumn); }

        public bool IsPriorityNull() { return this.IsNull(this.tableObjectsInProject.PriorityColumn); }

        public bool IsStrategicFileIDNull() { return this.IsNull(this.tableObjectsInProject.StrategicFileIDColumn); }

        public bool IsTacticalFileIDNull() { return this.IsNull(this.tableObjectsInProject.TacticalFileIDColumn); }

        public bool IsTacticalActivityCodeNull() { return this.IsNull(this.tableObjectsInProject.TacticalActivityCodeColumn); }

        public bool IsDomainNull() { return this.IsNull(this.tableObjectsInProject.DomainColumn); }

        public bool IsSystemNull() { return this.IsNull(this.tableObjectsInProject.SystemColumn); }

        public bool IsSubSystemNull() { return this.IsNull(this.tableObjectsInProject.SubSystemColumn); }

        public bool IsEstimatedWorkLoadNull() { return this.IsNull(this.tableObjectsInProject.EstimatedWorkLoadColumn); }

        public bool IsSteeringCommitteeDescriptionNull() { return this.IsNull(this.tableObjectsInProject.SteeringCommitteeDescriptionColumn); }

        public bool IsDecidedOnNull() { return this.IsNull(this.tableObjectsInProject.DecidedOnColumn); }

        public bool IsExecutionTeamNull() { return this.IsNull(this.tableObjectsInProject.ExecutionTeamColumn); }

        public bool IsExectutionWorkEntityNull() { return this.IsNull(this.tableObjectsInProject.ExectutionWorkEntityColumn); }

        public bool IsExecutionWorkEntityDescriptionNull() { return this.IsNull(this.tableObjectsInProject.ExecutionWorkEntityDescriptionColumn); }

        public bool IsExecutionUserNameNull() { return this.IsNull(this.tableObjectsInProject.ExecutionUserNameColumn); }

        public bool IsReleaseIdSubscriptionNull() { return this.IsNull(this.tableObjectsInProject.ReleaseIdSubscriptionColumn); }

        public bool IsRequiredByDateNull() { return this.IsNull(this.tableObjectsInProject.RequiredByDateColumn); }

        public bool IsUOCNull() { return this.IsNull(this.tableObjectsInProject.UOCColumn); }

        public bool IsImplementationDateNull() { return this.IsNull(this.tableObjectsInProject.ImplementationDateColumn); }

        public bool IsTimeStampLastUpdateNull() { return this.IsNull(this.tableObjectsInProject.TimeStampLastUpdateColumn); }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class GeneralParametersDataTable : TypedTableBase<GeneralParametersRow> {
        private DataColumn columnParameterName;
        private DataColumn columnValue;

        public GeneralParametersDataTable() {
            this.TableName = "GeneralParameters";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected GeneralParametersDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ParameterNameColumn { get { return this.columnParameterName; } }
        public DataColumn ValueColumn { get { return this.columnValue; } }

        public int Count { get { return this.Rows.Count; } }

        public GeneralParametersRow this[int index] { get { return ((GeneralParametersRow)(this.Rows[index])); } }

        public void AddGeneralParametersRow(GeneralParametersRow row) { this.Rows.Add(row); }

        public GeneralParametersRow AddGeneralParametersRow(string ParameterName, string Value) {
            GeneralParametersRow rowGeneralParametersRow = ((GeneralParametersRow)(this.NewRow()));
            rowGeneralParametersRow.ItemArray = new object[] { ParameterName, Value };
            this.Rows.Add(rowGeneralParametersRow);
            return rowGeneralParametersRow;
        }

        public GeneralParametersRow NewGeneralParametersRow() { return ((GeneralParametersRow)(this.NewRow())); }

        public override DataTable Clone() {
            GeneralParametersDataTable cln = ((GeneralParametersDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new GeneralParametersDataTable(); }

        internal void InitVars() {
            this.columnParameterName = base.Columns["ParameterName"];
            this.columnValue = base.Columns["Value"];
        }

        private void InitClass() {
            this.columnParameterName = new DataColumn("ParameterName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnParameterName);
            this.columnValue = new DataColumn("Value", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnValue);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GeneralParametersRow(builder); }

        protected override Type GetRowType() { return typeof(GeneralParametersRow); }
    }

    public partial class GeneralParametersRow : DataRow {
        private GeneralParametersDataTable tableGeneralParameters;

        internal GeneralParametersRow(DataRowBuilder rb) : base(rb) { this.tableGeneralParameters = ((GeneralParametersDataTable)(this.Table)); }
        public string ParameterName {
            get { try { return ((string)(this[this.tableGeneralParameters.ParameterNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParameterName' in table 'GeneralParameters' is DBNull.", e); } }
            set { this[this.tableGeneralParameters.ParameterNameColumn] = value; }
        }
        public string Value {
            get { try { return ((string)(this[this.tableGeneralParameters.ValueColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Value' in table 'GeneralParameters' is DBNull.", e); } }
            set { this[this.tableGeneralParameters.ValueColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ProjectSettingsDataTable : TypedTableBase<ProjectSettingsRow> {
        private DataColumn columnProjectId;
        private DataColumn columnProjectName;
        private DataColumn columnDefFilterId;
        private DataColumn columnMileStonesOnly;
        private DataColumn columnInsertPosition;
        private DataColumn columnImportUsers;
        private DataColumn columnCreateDependencies;
        private DataColumn columnUpdateUsers;
        private DataColumn columnMissing;

        public ProjectSettingsDataTable() {
            this.TableName = "ProjectSettings";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ProjectSettingsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ProjectIdColumn { get { return this.columnProjectId; } }
        public DataColumn ProjectNameColumn { get { return this.columnProjectName; } }
        public DataColumn DefFilterIdColumn { get { return this.columnDefFilterId; } }
        public DataColumn MileStonesOnlyColumn { get { return this.columnMileStonesOnly; } }
        public DataColumn InsertPositionColumn { get { return this.columnInsertPosition; } }
        public DataColumn ImportUsersColumn { get { return this.columnImportUsers; } }
        public DataColumn CreateDependenciesColumn { get { return this.columnCreateDependencies; } }
        public DataColumn UpdateUsersColumn { get { return this.columnUpdateUsers; } }
        public DataColumn MissingColumn { get { return this.columnMissing; } }

        public int Count { get { return this.Rows.Count; } }

        public ProjectSettingsRow this[int index] { get { return ((ProjectSettingsRow)(this.Rows[index])); } }

        public void AddProjectSettingsRow(ProjectSettingsRow row) { this.Rows.Add(row); }

        public ProjectSettingsRow NewProjectSettingsRow() { return ((ProjectSettingsRow)(this.NewRow())); }

        public override DataTable Clone() {
            ProjectSettingsDataTable cln = ((ProjectSettingsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ProjectSettingsDataTable(); }

        internal void InitVars() {
            this.columnProjectId = base.Columns["ProjectId"];
            this.columnProjectName = base.Columns["ProjectName"];
            this.columnDefFilterId = base.Columns["DefFilterId"];
            this.columnMileStonesOnly = base.Columns["MileStonesOnly"];
            this.columnInsertPosition = base.Columns["InsertPosition"];
            this.columnImportUsers = base.Columns["ImportUsers"];
            this.columnCreateDependencies = base.Columns["CreateDependencies"];
            this.columnUpdateUsers = base.Columns["UpdateUsers"];
            this.columnMissing = base.Columns["Missing"];
        }

        private void InitClass() {
            this.columnProjectId = new DataColumn("ProjectId", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnProjectId);
            this.columnProjectName = new DataColumn("ProjectName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnProjectName);
            this.columnDefFilterId = new DataColumn("DefFilterId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnDefFilterId);
            this.columnMileStonesOnly = new DataColumn("MileStonesOnly", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnMileStonesOnly);
            this.columnInsertPosition = new DataColumn("InsertPosition", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnInsertPosition);
            this.columnImportUsers = new DataColumn("ImportUsers", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnImportUsers);
            this.columnCreateDependencies = new DataColumn("CreateDependencies", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnCreateDependencies);
            this.columnUpdateUsers = new DataColumn("UpdateUsers", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnUpdateUsers);
            this.columnMissing = new DataColumn("Missing", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnMissing);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectSettingsRow(builder); }

        protected override Type GetRowType() { return typeof(ProjectSettingsRow); }
    }

    public partial class ProjectSettingsRow : DataRow {
        private ProjectSettingsDataTable tableProjectSettings;

        internal ProjectSettingsRow(DataRowBuilder rb) : base(rb) { this.tableProjectSettings = ((ProjectSettingsDataTable)(this.Table)); }
        public Guid ProjectId {
            get { try { return ((Guid)(this[this.tableProjectSettings.ProjectIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ProjectId' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.ProjectIdColumn] = value; }
        }
        public string ProjectName {
            get { try { return ((string)(this[this.tableProjectSettings.ProjectNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ProjectName' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.ProjectNameColumn] = value; }
        }
        public decimal DefFilterId {
            get { try { return ((decimal)(this[this.tableProjectSettings.DefFilterIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DefFilterId' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.DefFilterIdColumn] = value; }
        }
        public bool MileStonesOnly {
            get { try { return ((bool)(this[this.tableProjectSettings.MileStonesOnlyColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MileStonesOnly' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.MileStonesOnlyColumn] = value; }
        }
        public int InsertPosition {
            get { try { return ((int)(this[this.tableProjectSettings.InsertPositionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'InsertPosition' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.InsertPositionColumn] = value; }
        }
        public int ImportUsers {
            get { try { return ((int)(this[this.tableProjectSettings.ImportUsersColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ImportUsers' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.ImportUsersColumn] = value; }
        }
        public bool CreateDependencies {
            get { try { return ((bool)(this[this.tableProjectSettings.CreateDependenciesColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CreateDependencies' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.CreateDependenciesColumn] = value; }
        }
        public int UpdateUsers {
            get { try { return ((int)(this[this.tableProjectSettings.UpdateUsersColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UpdateUsers' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.UpdateUsersColumn] = value; }
        }
        public bool Missing {
            get { try { return ((bool)(this[this.tableProjectSettings.MissingColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Missing' in table 'ProjectSettings' is DBNull.", e); } }
            set { this[this.tableProjectSettings.MissingColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class GridLayoutsDataTable : TypedTableBase<GridLayoutsRow> {
        private DataColumn columnColumnName;
        private DataColumn columnColumnLabel;
        private DataColumn columnColumnWidth;
        private DataColumn columnColumnVisible;
        private DataColumn columnColumnOrder;

        public GridLayoutsDataTable() {
            this.TableName = "GridLayouts";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected GridLayoutsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ColumnNameColumn { get { return this.columnColumnName; } }
        public DataColumn ColumnLabelColumn { get { return this.columnColumnLabel; } }
        public DataColumn ColumnWidthColumn { get { return this.columnColumnWidth; } }
        public DataColumn ColumnVisibleColumn { get { return this.columnColumnVisible; } }
        public DataColumn ColumnOrderColumn { get { return this.columnColumnOrder; } }

        public int Count { get { return this.Rows.Count; } }

        public GridLayoutsRow this[int index] { get { return ((GridLayoutsRow)(this.Rows[index])); } }

        public void AddGridLayoutsRow(GridLayoutsRow row) { this.Rows.Add(row); }

        public GridLayoutsRow NewGridLayoutsRow() { return ((GridLayoutsRow)(this.NewRow())); }

        public override DataTable Clone() {
            GridLayoutsDataTable cln = ((GridLayoutsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new GridLayoutsDataTable(); }

        internal void InitVars() {
            this.columnColumnName = base.Columns["ColumnName"];
            this.columnColumnLabel = base.Columns["ColumnLabel"];
            this.columnColumnWidth = base.Columns["ColumnWidth"];
            this.columnColumnVisible = base.Columns["ColumnVisible"];
            this.columnColumnOrder = base.Columns["ColumnOrder"];
        }

        private void InitClass() {
            this.columnColumnName = new DataColumn("ColumnName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnColumnName);
            this.columnColumnLabel = new DataColumn("ColumnLabel", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnColumnLabel);
            this.columnColumnWidth = new DataColumn("ColumnWidth", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnColumnWidth);
            this.columnColumnVisible = new DataColumn("ColumnVisible", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnColumnVisible);
            this.columnColumnOrder = new DataColumn("ColumnOrder", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnColumnOrder);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GridLayoutsRow(builder); }

        protected override Type GetRowType() { return typeof(GridLayoutsRow); }
    }

    public partial class GridLayoutsRow : DataRow {
        private GridLayoutsDataTable tableGridLayouts;

        internal GridLayoutsRow(DataRowBuilder rb) : base(rb) { this.tableGridLayouts = ((GridLayoutsDataTable)(this.Table)); }
        public string ColumnName {
            get { try { return ((string)(this[this.tableGridLayouts.ColumnNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ColumnName' in table 'GridLayouts' is DBNull.", e); } }
            set { this[this.tableGridLayouts.ColumnNameColumn] = value; }
        }
        public string ColumnLabel {
            get { try { return ((string)(this[this.tableGridLayouts.ColumnLabelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ColumnLabel' in table 'GridLayouts' is DBNull.", e); } }
            set { this[this.tableGridLayouts.ColumnLabelColumn] = value; }
        }
        public int ColumnWidth {
            get { try { return ((int)(this[this.tableGridLayouts.ColumnWidthColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ColumnWidth' in table 'GridLayouts' is DBNull.", e); } }
            set { this[this.tableGridLayouts.ColumnWidthColumn] = value; }
        }
        public bool ColumnVisible {
            get { try { return ((bool)(this[this.tableGridLayouts.ColumnVisibleColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ColumnVisible' in table 'GridLayouts' is DBNull.", e); } }
            set { this[this.tableGridLayouts.ColumnVisibleColumn] = value; }
        }
        public int ColumnOrder {
            get { try { return ((int)(this[this.tableGridLayouts.ColumnOrderColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ColumnOrder' in table 'GridLayouts' is DBNull.", e); } }
            set { this[this.tableGridLayouts.ColumnOrderColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class MultiLanguageDataTable : TypedTableBase<MultiLanguageRow> {
        private DataColumn columnCode;
        private DataColumn columnTranslation;

        public MultiLanguageDataTable() {
            this.TableName = "MultiLanguage";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected MultiLanguageDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn CodeColumn { get { return this.columnCode; } }
        public DataColumn TranslationColumn { get { return this.columnTranslation; } }

        public int Count { get { return this.Rows.Count; } }

        public MultiLanguageRow this[int index] { get { return ((MultiLanguageRow)(this.Rows[index])); } }

        public void AddMultiLanguageRow(MultiLanguageRow row) { this.Rows.Add(row); }

        public MultiLanguageRow NewMultiLanguageRow() { return ((MultiLanguageRow)(this.NewRow())); }

        public override DataTable Clone() {
            MultiLanguageDataTable cln = ((MultiLanguageDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new MultiLanguageDataTable(); }

        internal void InitVars() {
            this.columnCode = base.Columns["Code"];
            this.columnTranslation = base.Columns["Translation"];
        }

        private void InitClass() {
            this.columnCode = new DataColumn("Code", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCode);
            this.columnTranslation = new DataColumn("Translation", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTranslation);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MultiLanguageRow(builder); }

        protected override Type GetRowType() { return typeof(MultiLanguageRow); }
    }

    public partial class MultiLanguageRow : DataRow {
        private MultiLanguageDataTable tableMultiLanguage;

        internal MultiLanguageRow(DataRowBuilder rb) : base(rb) { this.tableMultiLanguage = ((MultiLanguageDataTable)(this.Table)); }
        public string Code {
            get { try { return ((string)(this[this.tableMultiLanguage.CodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Code' in table 'MultiLanguage' is DBNull.", e); } }
            set { this[this.tableMultiLanguage.CodeColumn] = value; }
        }
        public string Translation {
            get { try { return ((string)(this[this.tableMultiLanguage.TranslationColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Translation' in table 'MultiLanguage' is DBNull.", e); } }
            set { this[this.tableMultiLanguage.TranslationColumn] = value; }
        }
    }

}
