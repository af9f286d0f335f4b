// Typed DataTables of the Peregrine area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.Peregrine {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ObjectsDataTable : TypedTableBase<ObjectsRow> {
        private DataColumn columnPeregrineObjectsObjectType;
        private DataColumn columnPeregrineObjectsNumber;
        private DataColumn columnExportNumber;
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
        private DataColumn columnApprovedworkload;
        private DataColumn columnActualworkload;
        private DataColumn columnSteeringCommitteeDescription;
        private DataColumn columnDecidedOn;
        private DataColumn columnExecutionTeam;
        private DataColumn columnExectutionWorkEntity;
        private DataColumn columnExecutionWorkEntityDescription;
        private DataColumn columnExecutionUserName;
        private DataColumn columnImplementationDate;
        private DataColumn columnParentNumber;
        private DataColumn columnTimeStampLastUpdate;
        private DataColumn columnTimestampclose;
        private DataColumn columnReleaseIdSubscription;
        private DataColumn columnUOC;
        private DataColumn columnRequiredByDate;
        private DataColumn columnExecutionPersonnelnumber;
        private DataColumn columnExecutionUserId;
        private DataColumn columnCompletioncode;
        private DataColumn columnCreated;
        private DataColumn columnModified;
        private DataColumn columnIsValid;

        public ObjectsDataTable() {
            this.TableName = "Objects";
            this.Namespace = "http://norvotor.cz/Peregrine.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ObjectsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PeregrineObjectsObjectTypeColumn { get { return this.columnPeregrineObjectsObjectType; } }
        public DataColumn PeregrineObjectsNumberColumn { get { return this.columnPeregrineObjectsNumber; } }
        public DataColumn ExportNumberColumn { get { return this.columnExportNumber; } }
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
        public DataColumn ApprovedworkloadColumn { get { return this.columnApprovedworkload; } }
        public DataColumn ActualworkloadColumn { get { return this.columnActualworkload; } }
        public DataColumn SteeringCommitteeDescriptionColumn { get { return this.columnSteeringCommitteeDescription; } }
        public DataColumn DecidedOnColumn { get { return this.columnDecidedOn; } }
        public DataColumn ExecutionTeamColumn { get { return this.columnExecutionTeam; } }
        public DataColumn ExectutionWorkEntityColumn { get { return this.columnExectutionWorkEntity; } }
        public DataColumn ExecutionWorkEntityDescriptionColumn { get { return this.columnExecutionWorkEntityDescription; } }
        public DataColumn ExecutionUserNameColumn { get { return this.columnExecutionUserName; } }
        public DataColumn ImplementationDateColumn { get { return this.columnImplementationDate; } }
        public DataColumn ParentNumberColumn { get { return this.columnParentNumber; } }
        public DataColumn TimeStampLastUpdateColumn { get { return this.columnTimeStampLastUpdate; } }
        public DataColumn TimestampcloseColumn { get { return this.columnTimestampclose; } }
        public DataColumn ReleaseIdSubscriptionColumn { get { return this.columnReleaseIdSubscription; } }
        public DataColumn UOCColumn { get { return this.columnUOC; } }
        public DataColumn RequiredByDateColumn { get { return this.columnRequiredByDate; } }
        public DataColumn ExecutionPersonnelnumberColumn { get { return this.columnExecutionPersonnelnumber; } }
        public DataColumn ExecutionUserIdColumn { get { return this.columnExecutionUserId; } }
        public DataColumn CompletioncodeColumn { get { return this.columnCompletioncode; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }
        public DataColumn ModifiedColumn { get { return this.columnModified; } }
        public DataColumn IsValidColumn { get { return this.columnIsValid; } }

        public int Count { get { return this.Rows.Count; } }

        public ObjectsRow this[int index] { get { return ((ObjectsRow)(this.Rows[index])); } }

        public void AddObjectsRow(ObjectsRow row) { this.Rows.Add(row); }

        public ObjectsRow NewObjectsRow() { return ((ObjectsRow)(this.NewRow())); }

        public override DataTable Clone() {
            ObjectsDataTable cln = ((ObjectsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ObjectsDataTable(); }

        internal void InitVars() {
            this.columnPeregrineObjectsObjectType = base.Columns["PeregrineObjectsObjectType"];
            this.columnPeregrineObjectsNumber = base.Columns["PeregrineObjectsNumber"];
            this.columnExportNumber = base.Columns["ExportNumber"];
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
            this.columnApprovedworkload = base.Columns["Approvedworkload"];
            this.columnActualworkload = base.Columns["Actualworkload"];
            this.columnSteeringCommitteeDescription = base.Columns["SteeringCommitteeDescription"];
            this.columnDecidedOn = base.Columns["DecidedOn"];
            this.columnExecutionTeam = base.Columns["ExecutionTeam"];
            this.columnExectutionWorkEntity = base.Columns["ExectutionWorkEntity"];
            this.columnExecutionWorkEntityDescription = base.Columns["ExecutionWorkEntityDescription"];
            this.columnExecutionUserName = base.Columns["ExecutionUserName"];
            this.columnImplementationDate = base.Columns["ImplementationDate"];
            this.columnParentNumber = base.Columns["ParentNumber"];
            this.columnTimeStampLastUpdate = base.Columns["TimeStampLastUpdate"];
            this.columnTimestampclose = base.Columns["Timestampclose"];
            this.columnReleaseIdSubscription = base.Columns["ReleaseIdSubscription"];
            this.columnUOC = base.Columns["UOC"];
            this.columnRequiredByDate = base.Columns["RequiredByDate"];
            this.columnExecutionPersonnelnumber = base.Columns["ExecutionPersonnelnumber"];
            this.columnExecutionUserId = base.Columns["ExecutionUserId"];
            this.columnCompletioncode = base.Columns["Completioncode"];
            this.columnCreated = base.Columns["Created"];
            this.columnModified = base.Columns["Modified"];
            this.columnIsValid = base.Columns["IsValid"];
        }

        private void InitClass() {
            this.columnPeregrineObjectsObjectType = new DataColumn("PeregrineObjectsObjectType", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPeregrineObjectsObjectType);
            this.columnPeregrineObjectsNumber = new DataColumn("PeregrineObjectsNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPeregrineObjectsNumber);
            this.columnExportNumber = new DataColumn("ExportNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnExportNumber);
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
            this.columnApprovedworkload = new DataColumn("Approvedworkload", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnApprovedworkload);
            this.columnActualworkload = new DataColumn("Actualworkload", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnActualworkload);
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
            this.columnImplementationDate = new DataColumn("ImplementationDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnImplementationDate);
            this.columnParentNumber = new DataColumn("ParentNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnParentNumber);
            this.columnTimeStampLastUpdate = new DataColumn("TimeStampLastUpdate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnTimeStampLastUpdate);
            this.columnTimestampclose = new DataColumn("Timestampclose", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnTimestampclose);
            this.columnReleaseIdSubscription = new DataColumn("ReleaseIdSubscription", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnReleaseIdSubscription);
            this.columnUOC = new DataColumn("UOC", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUOC);
            this.columnRequiredByDate = new DataColumn("RequiredByDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnRequiredByDate);
            this.columnExecutionPersonnelnumber = new DataColumn("ExecutionPersonnelnumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnExecutionPersonnelnumber);
            this.columnExecutionUserId = new DataColumn("ExecutionUserId", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnExecutionUserId);
            this.columnCompletioncode = new DataColumn("Completioncode", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCompletioncode);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
            this.columnModified = new DataColumn("Modified", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnModified);
            this.columnIsValid = new DataColumn("IsValid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsValid);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ObjectsRow(builder); }

        protected override Type GetRowType() { return typeof(ObjectsRow); }
    }

    public partial class ObjectsRow : DataRow {
        private ObjectsDataTable tableObjects;

        internal ObjectsRow(DataRowBuilder rb) : base(rb) { this.tableObjects = ((ObjectsDataTable)(this.Table)); }
        public string PeregrineObjectsObjectType {
            get { try { return ((string)(this[this.tableObjects.PeregrineObjectsObjectTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeregrineObjectsObjectType' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.PeregrineObjectsObjectTypeColumn] = value; }
        }
        public string PeregrineObjectsNumber {
            get { try { return ((string)(this[this.tableObjects.PeregrineObjectsNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeregrineObjectsNumber' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.PeregrineObjectsNumberColumn] = value; }
        }
        public string ExportNumber {
            get { try { return ((string)(this[this.tableObjects.ExportNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExportNumber' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ExportNumberColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableObjects.DescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.DescriptionColumn] = value; }
        }
        public string Status {
            get { try { return ((string)(this[this.tableObjects.StatusColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Status' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.StatusColumn] = value; }
        }
        public DateTime RequestDate {
            get { try { return ((DateTime)(this[this.tableObjects.RequestDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequestDate' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.RequestDateColumn] = value; }
        }
        public string CoordinationTeam {
            get { try { return ((string)(this[this.tableObjects.CoordinationTeamColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinationTeam' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.CoordinationTeamColumn] = value; }
        }
        public string CoordinationWorkEntity {
            get { try { return ((string)(this[this.tableObjects.CoordinationWorkEntityColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinationWorkEntity' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.CoordinationWorkEntityColumn] = value; }
        }
        public string CoordinationWorkEntityDescription {
            get { try { return ((string)(this[this.tableObjects.CoordinationWorkEntityDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinationWorkEntityDescription' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.CoordinationWorkEntityDescriptionColumn] = value; }
        }
        public string CoordinatorName {
            get { try { return ((string)(this[this.tableObjects.CoordinatorNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CoordinatorName' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.CoordinatorNameColumn] = value; }
        }
        public string RelationType {
            get { try { return ((string)(this[this.tableObjects.RelationTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RelationType' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.RelationTypeColumn] = value; }
        }
        public string Priority {
            get { try { return ((string)(this[this.tableObjects.PriorityColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Priority' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.PriorityColumn] = value; }
        }
        public string StrategicFileID {
            get { try { return ((string)(this[this.tableObjects.StrategicFileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StrategicFileID' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.StrategicFileIDColumn] = value; }
        }
        public string TacticalFileID {
            get { try { return ((string)(this[this.tableObjects.TacticalFileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalFileID' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.TacticalFileIDColumn] = value; }
        }
        public string TacticalActivityCode {
            get { try { return ((string)(this[this.tableObjects.TacticalActivityCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalActivityCode' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.TacticalActivityCodeColumn] = value; }
        }
        public string Domain {
            get { try { return ((string)(this[this.tableObjects.DomainColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Domain' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.DomainColumn] = value; }
        }
        public string System {
            get { try { return ((string)(this[this.tableObjects.SystemColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'System' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.SystemColumn] = value; }
        }
        public string SubSystem {
            get { try { return ((string)(this[this.tableObjects.SubSystemColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SubSystem' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.SubSystemColumn] = value; }
        }
        public decimal EstimatedWorkLoad {
            get { try { return ((decimal)(this[this.tableObjects.EstimatedWorkLoadColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EstimatedWorkLoad' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.EstimatedWorkLoadColumn] = value; }
        }
        public decimal Approvedworkload {
            get { try { return ((decimal)(this[this.tableObjects.ApprovedworkloadColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Approvedworkload' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ApprovedworkloadColumn] = value; }
        }
        public decimal Actualworkload {
            get { try { return ((decimal)(this[this.tableObjects.ActualworkloadColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Actualworkload' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ActualworkloadColumn] = value; }
        }
        public string SteeringCommitteeDescription {
            get { try { return ((string)(this[this.tableObjects.SteeringCommitteeDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SteeringCommitteeDescription' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.SteeringCommitteeDescriptionColumn] = value; }
        }
        public DateTime DecidedOn {
            get { try { return ((DateTime)(this[this.tableObjects.DecidedOnColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DecidedOn' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.DecidedOnColumn] = value; }
        }
        public string ExecutionTeam {
            get { try { return ((string)(this[this.tableObjects.ExecutionTeamColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionTeam' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ExecutionTeamColumn] = value; }
        }
        public string ExectutionWorkEntity {
            get { try { return ((string)(this[this.tableObjects.ExectutionWorkEntityColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExectutionWorkEntity' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ExectutionWorkEntityColumn] = value; }
        }
        public string ExecutionWorkEntityDescription {
            get { try { return ((string)(this[this.tableObjects.ExecutionWorkEntityDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionWorkEntityDescription' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ExecutionWorkEntityDescriptionColumn] = value; }
        }
        public string ExecutionUserName {
            get { try { return ((string)(this[this.tableObjects.ExecutionUserNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionUserName' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ExecutionUserNameColumn] = value; }
        }
        public DateTime ImplementationDate {
            get { try { return ((DateTime)(this[this.tableObjects.ImplementationDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ImplementationDate' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ImplementationDateColumn] = value; }
        }
        public string ParentNumber {
            get { try { return ((string)(this[this.tableObjects.ParentNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ParentNumber' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ParentNumberColumn] = value; }
        }
        public DateTime TimeStampLastUpdate {
            get { try { return ((DateTime)(this[this.tableObjects.TimeStampLastUpdateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimeStampLastUpdate' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.TimeStampLastUpdateColumn] = value; }
        }
        public DateTime Timestampclose {
            get { try { return ((DateTime)(this[this.tableObjects.TimestampcloseColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Timestampclose' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.TimestampcloseColumn] = value; }
        }
        public string ReleaseIdSubscription {
            get { try { return ((string)(this[this.tableObjects.ReleaseIdSubscriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ReleaseIdSubscription' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ReleaseIdSubscriptionColumn] = value; }
        }
        public string UOC {
            get { try { return ((string)(this[this.tableObjects.UOCColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UOC' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.UOCColumn] = value; }
        }
        public DateTime RequiredByDate {
            get { try { return ((DateTime)(this[this.tableObjects.RequiredByDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RequiredByDate' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.RequiredByDateColumn] = value; }
        }
        public string ExecutionPersonnelnumber {
            get { try { return ((string)(this[this.tableObjects.ExecutionPersonnelnumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionPersonnelnumber' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ExecutionPersonnelnumberColumn] = value; }
        }
        public string ExecutionUserId {
            get { try { return ((string)(this[this.tableObjects.ExecutionUserIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExecutionUserId' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ExecutionUserIdColumn] = value; }
        }
        public string Completioncode {
            get { try { return ((string)(this[this.tableObjects.CompletioncodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Completioncode' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.CompletioncodeColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableObjects.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.CreatedColumn] = value; }
        }
        public DateTime Modified {
            get { try { return ((DateTime)(this[this.tableObjects.ModifiedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Modified' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.ModifiedColumn] = value; }
        }
        public bool IsValid {
            get { try { return ((bool)(this[this.tableObjects.IsValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsValid' in table 'Objects' is DBNull.", e); } }
            set { this[this.tableObjects.IsValidColumn] = value; }
        }
        public bool IsExportNumberNull() { return this.IsNull(this.tableObjects.ExportNumberColumn); }
        public void SetExportNumberNull() { this[this.tableObjects.ExportNumberColumn] = Convert.DBNull; }
        public bool IsRequestDateNull() { return this.IsNull(this.tableObjects.RequestDateColumn); }
        public void SetRequestDateNull() { this[this.tableObjects.RequestDateColumn] = Convert.DBNull; }
        public bool IsDecidedOnNull() { return this.IsNull(this.tableObjects.DecidedOnColumn); }
        public void SetDecidedOnNull() { this[this.tableObjects.DecidedOnColumn] = Convert.DBNull; }
        public bool IsImplementationDateNull() { return this.IsNull(this.tableObjects.ImplementationDateColumn); }
        public void SetImplementationDateNull() { this[this.tableObjects.ImplementationDateColumn] = Convert.DBNull; }
        public bool IsTimeStampLastUpdateNull() { return this.IsNull(this.tableObjects.TimeStampLastUpdateColumn); }
        public void SetTimeStampLastUpdateNull() { this[this.tableObjects.TimeStampLastUpdateColumn] = Convert.DBNull; }
        public bool IsTimestampcloseNull() { return this.IsNull(this.tableObjects.TimestampcloseColumn); }
        public void SetTimestampcloseNull() { this[this.tableObjects.TimestampcloseColumn] = Convert.DBNull; }
        public bool IsRequiredByDateNull() { return this.IsNull(this.tableObjects.RequiredByDateColumn); }
        public void SetRequiredByDateNull() { this[this.tableObjects.RequiredByDateColumn] = Convert.DBNull; }
        public bool IsCompletioncodeNull() { return this.IsNull(this.tableObjects.CompletioncodeColumn); }
        public void SetCompletioncodeNull() { this[this.tableObjects.CompletioncodeColumn] = Convert.DBNull; }
        public bool IsModifiedNull() { return this.IsNull(this.tableObjects.ModifiedColumn); }
        public void SetModifiedNull() { this[this.tableObjects.ModifiedColumn] = Convert.DBNull; }
    }

}
