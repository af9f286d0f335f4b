// Typed DataTables of the MisNORVOTOR area (imports from MIS NORVOTOR: budget codes, tactical budgets, file types, OBS reorganisations, OBS in use), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.MisNORVOTOR {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class BudgetCodeDataTable : TypedTableBase<BudgetCodeRow> {
        private DataColumn columnBudgetCodeName;
        private DataColumn columnDescription;
        private DataColumn columnCheckBudget;
        private DataColumn columnStatusDescription;
        private DataColumn columnStatusPresentation;
        private DataColumn columnSteeringCommitteeID;
        private DataColumn columnSteeringCommitteeName;
        private DataColumn columnTacticalFileTypeID;
        private DataColumn columnTimeRegistrationStatus;
        private DataColumn columnStartTimeRegistrationPeriod;
        private DataColumn columnEndTimeRegistrationPeriod;
        private DataColumn columnResponsiblePlanner;
        private DataColumn columnLevel;
        private DataColumn columnArchive;
        private DataColumn columnIsValid;
        private DataColumn columnCreated;
        private DataColumn columnModified;

        public BudgetCodeDataTable() {
            this.TableName = "BudgetCode";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected BudgetCodeDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }
        public DataColumn DescriptionColumn { get { return this.columnDescription; } }
        public DataColumn CheckBudgetColumn { get { return this.columnCheckBudget; } }
        public DataColumn StatusDescriptionColumn { get { return this.columnStatusDescription; } }
        public DataColumn StatusPresentationColumn { get { return this.columnStatusPresentation; } }
        public DataColumn SteeringCommitteeIDColumn { get { return this.columnSteeringCommitteeID; } }
        public DataColumn SteeringCommitteeNameColumn { get { return this.columnSteeringCommitteeName; } }
        public DataColumn TacticalFileTypeIDColumn { get { return this.columnTacticalFileTypeID; } }
        public DataColumn TimeRegistrationStatusColumn { get { return this.columnTimeRegistrationStatus; } }
        public DataColumn StartTimeRegistrationPeriodColumn { get { return this.columnStartTimeRegistrationPeriod; } }
        public DataColumn EndTimeRegistrationPeriodColumn { get { return this.columnEndTimeRegistrationPeriod; } }
        public DataColumn ResponsiblePlannerColumn { get { return this.columnResponsiblePlanner; } }
        public DataColumn LevelColumn { get { return this.columnLevel; } }
        public DataColumn ArchiveColumn { get { return this.columnArchive; } }
        public DataColumn IsValidColumn { get { return this.columnIsValid; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }
        public DataColumn ModifiedColumn { get { return this.columnModified; } }

        public int Count { get { return this.Rows.Count; } }

        public BudgetCodeRow this[int index] { get { return ((BudgetCodeRow)(this.Rows[index])); } }

        public void AddBudgetCodeRow(BudgetCodeRow row) { this.Rows.Add(row); }

        public BudgetCodeRow NewBudgetCodeRow() { return ((BudgetCodeRow)(this.NewRow())); }

        public override DataTable Clone() {
            BudgetCodeDataTable cln = ((BudgetCodeDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new BudgetCodeDataTable(); }

        internal void InitVars() {
            this.columnBudgetCodeName = base.Columns["BudgetCodeName"];
            this.columnDescription = base.Columns["Description"];
            this.columnCheckBudget = base.Columns["CheckBudget"];
            this.columnStatusDescription = base.Columns["StatusDescription"];
            this.columnStatusPresentation = base.Columns["StatusPresentation"];
            this.columnSteeringCommitteeID = base.Columns["SteeringCommitteeID"];
            this.columnSteeringCommitteeName = base.Columns["SteeringCommitteeName"];
            this.columnTacticalFileTypeID = base.Columns["TacticalFileTypeID"];
            this.columnTimeRegistrationStatus = base.Columns["TimeRegistrationStatus"];
            this.columnStartTimeRegistrationPeriod = base.Columns["StartTimeRegistrationPeriod"];
            this.columnEndTimeRegistrationPeriod = base.Columns["EndTimeRegistrationPeriod"];
            this.columnResponsiblePlanner = base.Columns["ResponsiblePlanner"];
            this.columnLevel = base.Columns["Level"];
            this.columnArchive = base.Columns["Archive"];
            this.columnIsValid = base.Columns["IsValid"];
            this.columnCreated = base.Columns["Created"];
            this.columnModified = base.Columns["Modified"];
        }

        private void InitClass() {
            this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetCodeName);
            this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDescription);
            this.columnCheckBudget = new DataColumn("CheckBudget", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCheckBudget);
            this.columnStatusDescription = new DataColumn("StatusDescription", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStatusDescription);
            this.columnStatusPresentation = new DataColumn("StatusPresentation", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStatusPresentation);
            this.columnSteeringCommitteeID = new DataColumn("SteeringCommitteeID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSteeringCommitteeID);
            this.columnSteeringCommitteeName = new DataColumn("SteeringCommitteeName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSteeringCommitteeName);
            this.columnTacticalFileTypeID = new DataColumn("TacticalFileTypeID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalFileTypeID);
            this.columnTimeRegistrationStatus = new DataColumn("TimeRegistrationStatus", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTimeRegistrationStatus);
            this.columnStartTimeRegistrationPeriod = new DataColumn("StartTimeRegistrationPeriod", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartTimeRegistrationPeriod);
            this.columnEndTimeRegistrationPeriod = new DataColumn("EndTimeRegistrationPeriod", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndTimeRegistrationPeriod);
            this.columnResponsiblePlanner = new DataColumn("ResponsiblePlanner", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnResponsiblePlanner);
            this.columnLevel = new DataColumn("Level", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLevel);
            this.columnArchive = new DataColumn("Archive", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnArchive);
            this.columnIsValid = new DataColumn("IsValid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsValid);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
            this.columnModified = new DataColumn("Modified", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnModified);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BudgetCodeRow(builder); }

        protected override Type GetRowType() { return typeof(BudgetCodeRow); }
    }

    public partial class BudgetCodeRow : DataRow {
        private BudgetCodeDataTable tableBudgetCode;

        internal BudgetCodeRow(DataRowBuilder rb) : base(rb) { this.tableBudgetCode = ((BudgetCodeDataTable)(this.Table)); }
        public string BudgetCodeName {
            get { try { return ((string)(this[this.tableBudgetCode.BudgetCodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCodeName' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.BudgetCodeNameColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableBudgetCode.DescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.DescriptionColumn] = value; }
        }
        public string CheckBudget {
            get { try { return ((string)(this[this.tableBudgetCode.CheckBudgetColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CheckBudget' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.CheckBudgetColumn] = value; }
        }
        public string StatusDescription {
            get { try { return ((string)(this[this.tableBudgetCode.StatusDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusDescription' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.StatusDescriptionColumn] = value; }
        }
        public string StatusPresentation {
            get { try { return ((string)(this[this.tableBudgetCode.StatusPresentationColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusPresentation' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.StatusPresentationColumn] = value; }
        }
        public string SteeringCommitteeID {
            get { try { return ((string)(this[this.tableBudgetCode.SteeringCommitteeIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SteeringCommitteeID' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.SteeringCommitteeIDColumn] = value; }
        }
        public string SteeringCommitteeName {
            get { try { return ((string)(this[this.tableBudgetCode.SteeringCommitteeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SteeringCommitteeName' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.SteeringCommitteeNameColumn] = value; }
        }
        public string TacticalFileTypeID {
            get { try { return ((string)(this[this.tableBudgetCode.TacticalFileTypeIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalFileTypeID' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.TacticalFileTypeIDColumn] = value; }
        }
        public string TimeRegistrationStatus {
            get { try { return ((string)(this[this.tableBudgetCode.TimeRegistrationStatusColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimeRegistrationStatus' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.TimeRegistrationStatusColumn] = value; }
        }
        public DateTime StartTimeRegistrationPeriod {
            get { try { return ((DateTime)(this[this.tableBudgetCode.StartTimeRegistrationPeriodColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartTimeRegistrationPeriod' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.StartTimeRegistrationPeriodColumn] = value; }
        }
        public DateTime EndTimeRegistrationPeriod {
            get { try { return ((DateTime)(this[this.tableBudgetCode.EndTimeRegistrationPeriodColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndTimeRegistrationPeriod' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.EndTimeRegistrationPeriodColumn] = value; }
        }
        public string ResponsiblePlanner {
            get { try { return ((string)(this[this.tableBudgetCode.ResponsiblePlannerColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResponsiblePlanner' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.ResponsiblePlannerColumn] = value; }
        }
        public int Level {
            get { try { return ((int)(this[this.tableBudgetCode.LevelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Level' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.LevelColumn] = value; }
        }
        public bool Archive {
            get { try { return ((bool)(this[this.tableBudgetCode.ArchiveColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Archive' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.ArchiveColumn] = value; }
        }
        public bool IsValid {
            get { try { return ((bool)(this[this.tableBudgetCode.IsValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsValid' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.IsValidColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableBudgetCode.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.CreatedColumn] = value; }
        }
        public DateTime Modified {
            get { try { return ((DateTime)(this[this.tableBudgetCode.ModifiedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Modified' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.ModifiedColumn] = value; }
        }
        public bool IsDescriptionNull() { return this.IsNull(this.tableBudgetCode.DescriptionColumn); }
        public void SetDescriptionNull() { this[this.tableBudgetCode.DescriptionColumn] = Convert.DBNull; }
        public bool IsCheckBudgetNull() { return this.IsNull(this.tableBudgetCode.CheckBudgetColumn); }
        public void SetCheckBudgetNull() { this[this.tableBudgetCode.CheckBudgetColumn] = Convert.DBNull; }
        public bool IsStatusDescriptionNull() { return this.IsNull(this.tableBudgetCode.StatusDescriptionColumn); }
        public void SetStatusDescriptionNull() { this[this.tableBudgetCode.StatusDescriptionColumn] = Convert.DBNull; }
        public bool IsStatusPresentationNull() { return this.IsNull(this.tableBudgetCode.StatusPresentationColumn); }
        public void SetStatusPresentationNull() { this[this.tableBudgetCode.StatusPresentationColumn] = Convert.DBNull; }
        public bool IsSteeringCommitteeIDNull() { return this.IsNull(this.tableBudgetCode.SteeringCommitteeIDColumn); }
        public void SetSteeringCommitteeIDNull() { this[this.tableBudgetCode.SteeringCommitteeIDColumn] = Convert.DBNull; }
        public bool IsSteeringCommitteeNameNull() { return this.IsNull(this.tableBudgetCode.SteeringCommitteeNameColumn); }
        public void SetSteeringCommitteeNameNull() { this[this.tableBudgetCode.SteeringCommitteeNameColumn] = Convert.DBNull; }
        public bool IsTacticalFileTypeIDNull() { return this.IsNull(this.tableBudgetCode.TacticalFileTypeIDColumn); }
        public void SetTacticalFileTypeIDNull() { this[this.tableBudgetCode.TacticalFileTypeIDColumn] = Convert.DBNull; }
        public bool IsTimeRegistrationStatusNull() { return this.IsNull(this.tableBudgetCode.TimeRegistrationStatusColumn); }
        public void SetTimeRegistrationStatusNull() { this[this.tableBudgetCode.TimeRegistrationStatusColumn] = Convert.DBNull; }
        public bool IsStartTimeRegistrationPeriodNull() { return this.IsNull(this.tableBudgetCode.StartTimeRegistrationPeriodColumn); }
        public void SetStartTimeRegistrationPeriodNull() { this[this.tableBudgetCode.StartTimeRegistrationPeriodColumn] = Convert.DBNull; }
        public bool IsEndTimeRegistrationPeriodNull() { return this.IsNull(this.tableBudgetCode.EndTimeRegistrationPeriodColumn); }
        public void SetEndTimeRegistrationPeriodNull() { this[this.tableBudgetCode.EndTimeRegistrationPeriodColumn] = Convert.DBNull; }
        public bool IsResponsiblePlannerNull() { return this.IsNull(this.tableBudgetCode.ResponsiblePlannerColumn); }
        public void SetResponsiblePlannerNull() { this[this.tableBudgetCode.ResponsiblePlannerColumn] = Convert.DBNull; }
        public bool IsModifiedNull() { return this.IsNull(this.tableBudgetCode.ModifiedColumn); }
        public void SetModifiedNull() { this[this.tableBudgetCode.ModifiedColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ProjectServerBudgetCodeDataTable : TypedTableBase<ProjectServerBudgetCodeRow> {
        private DataColumn columnBudgetCode;

        public ProjectServerBudgetCodeDataTable() {
            this.TableName = "ProjectServerBudgetCode";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ProjectServerBudgetCodeDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn BudgetCodeColumn { get { return this.columnBudgetCode; } }

        public int Count { get { return this.Rows.Count; } }

        public ProjectServerBudgetCodeRow this[int index] { get { return ((ProjectServerBudgetCodeRow)(this.Rows[index])); } }

        public void AddProjectServerBudgetCodeRow(ProjectServerBudgetCodeRow row) { this.Rows.Add(row); }

        public ProjectServerBudgetCodeRow NewProjectServerBudgetCodeRow() { return ((ProjectServerBudgetCodeRow)(this.NewRow())); }

        public override DataTable Clone() {
            ProjectServerBudgetCodeDataTable cln = ((ProjectServerBudgetCodeDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ProjectServerBudgetCodeDataTable(); }

        internal void InitVars() {
            this.columnBudgetCode = base.Columns["BudgetCode"];
        }

        private void InitClass() {
            this.columnBudgetCode = new DataColumn("BudgetCode", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetCode);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectServerBudgetCodeRow(builder); }

        protected override Type GetRowType() { return typeof(ProjectServerBudgetCodeRow); }
    }

    public partial class ProjectServerBudgetCodeRow : DataRow {
        private ProjectServerBudgetCodeDataTable tableProjectServerBudgetCode;

        internal ProjectServerBudgetCodeRow(DataRowBuilder rb) : base(rb) { this.tableProjectServerBudgetCode = ((ProjectServerBudgetCodeDataTable)(this.Table)); }
        public string BudgetCode {
            get { try { return ((string)(this[this.tableProjectServerBudgetCode.BudgetCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCode' in table 'ProjectServerBudgetCode' is DBNull.", e); } }
            set { this[this.tableProjectServerBudgetCode.BudgetCodeColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ProjectServerObsDataTable : TypedTableBase<ProjectServerObsRow> {
        private DataColumn columnLT_VALUE_FULL;

        public ProjectServerObsDataTable() {
            this.TableName = "ProjectServerObs";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ProjectServerObsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn LT_VALUE_FULLColumn { get { return this.columnLT_VALUE_FULL; } }

        public int Count { get { return this.Rows.Count; } }

        public ProjectServerObsRow this[int index] { get { return ((ProjectServerObsRow)(this.Rows[index])); } }

        public void AddProjectServerObsRow(ProjectServerObsRow row) { this.Rows.Add(row); }

        public ProjectServerObsRow NewProjectServerObsRow() { return ((ProjectServerObsRow)(this.NewRow())); }

        public override DataTable Clone() {
            ProjectServerObsDataTable cln = ((ProjectServerObsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ProjectServerObsDataTable(); }

        internal void InitVars() {
            this.columnLT_VALUE_FULL = base.Columns["LT_VALUE_FULL"];
        }

        private void InitClass() {
            this.columnLT_VALUE_FULL = new DataColumn("LT_VALUE_FULL", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLT_VALUE_FULL);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectServerObsRow(builder); }

        protected override Type GetRowType() { return typeof(ProjectServerObsRow); }
    }

    public partial class ProjectServerObsRow : DataRow {
        private ProjectServerObsDataTable tableProjectServerObs;

        internal ProjectServerObsRow(DataRowBuilder rb) : base(rb) { this.tableProjectServerObs = ((ProjectServerObsDataTable)(this.Table)); }
        public string LT_VALUE_FULL {
            get { try { return ((string)(this[this.tableProjectServerObs.LT_VALUE_FULLColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LT_VALUE_FULL' in table 'ProjectServerObs' is DBNull.", e); } }
            set { this[this.tableProjectServerObs.LT_VALUE_FULLColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class OBSReorganisationsDataTable : TypedTableBase<OBSReorganisationsRow> {
        private DataColumn columnOBSName_Old;
        private DataColumn columnOBSName_New;
        private DataColumn columnIsValid;
        private DataColumn columnArchive;

        public OBSReorganisationsDataTable() {
            this.TableName = "OBSReorganisations";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected OBSReorganisationsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn OBSName_OldColumn { get { return this.columnOBSName_Old; } }
        public DataColumn OBSName_NewColumn { get { return this.columnOBSName_New; } }
        public DataColumn IsValidColumn { get { return this.columnIsValid; } }
        public DataColumn ArchiveColumn { get { return this.columnArchive; } }

        public int Count { get { return this.Rows.Count; } }

        public OBSReorganisationsRow this[int index] { get { return ((OBSReorganisationsRow)(this.Rows[index])); } }

        public void AddOBSReorganisationsRow(OBSReorganisationsRow row) { this.Rows.Add(row); }

        public OBSReorganisationsRow NewOBSReorganisationsRow() { return ((OBSReorganisationsRow)(this.NewRow())); }

        public override DataTable Clone() {
            OBSReorganisationsDataTable cln = ((OBSReorganisationsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new OBSReorganisationsDataTable(); }

        internal void InitVars() {
            this.columnOBSName_Old = base.Columns["OBSName_Old"];
            this.columnOBSName_New = base.Columns["OBSName_New"];
            this.columnIsValid = base.Columns["IsValid"];
            this.columnArchive = base.Columns["Archive"];
        }

        private void InitClass() {
            this.columnOBSName_Old = new DataColumn("OBSName_Old", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSName_Old);
            this.columnOBSName_New = new DataColumn("OBSName_New", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSName_New);
            this.columnIsValid = new DataColumn("IsValid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsValid);
            this.columnArchive = new DataColumn("Archive", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnArchive);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new OBSReorganisationsRow(builder); }

        protected override Type GetRowType() { return typeof(OBSReorganisationsRow); }
    }

    public partial class OBSReorganisationsRow : DataRow {
        private OBSReorganisationsDataTable tableOBSReorganisations;

        internal OBSReorganisationsRow(DataRowBuilder rb) : base(rb) { this.tableOBSReorganisations = ((OBSReorganisationsDataTable)(this.Table)); }
        public string OBSName_Old {
            get { try { return ((string)(this[this.tableOBSReorganisations.OBSName_OldColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSName_Old' in table 'OBSReorganisations' is DBNull.", e); } }
            set { this[this.tableOBSReorganisations.OBSName_OldColumn] = value; }
        }
        public string OBSName_New {
            get { try { return ((string)(this[this.tableOBSReorganisations.OBSName_NewColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSName_New' in table 'OBSReorganisations' is DBNull.", e); } }
            set { this[this.tableOBSReorganisations.OBSName_NewColumn] = value; }
        }
        public bool IsValid {
            get { try { return ((bool)(this[this.tableOBSReorganisations.IsValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsValid' in table 'OBSReorganisations' is DBNull.", e); } }
            set { this[this.tableOBSReorganisations.IsValidColumn] = value; }
        }
        public bool Archive {
            get { try { return ((bool)(this[this.tableOBSReorganisations.ArchiveColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Archive' in table 'OBSReorganisations' is DBNull.", e); } }
            set { this[this.tableOBSReorganisations.ArchiveColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class TacticalBudgetsDataTable : TypedTableBase<TacticalBudgetsRow> {
        private DataColumn columnBudgetCodeName;
        private DataColumn columnOBSName;
        private DataColumn columnYear;
        private DataColumn columnBudget;
        private DataColumn columnCreated;

        public TacticalBudgetsDataTable() {
            this.TableName = "TacticalBudgets";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected TacticalBudgetsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }
        public DataColumn OBSNameColumn { get { return this.columnOBSName; } }
        public DataColumn YearColumn { get { return this.columnYear; } }
        public DataColumn BudgetColumn { get { return this.columnBudget; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }

        public int Count { get { return this.Rows.Count; } }

        public TacticalBudgetsRow this[int index] { get { return ((TacticalBudgetsRow)(this.Rows[index])); } }

        public void AddTacticalBudgetsRow(TacticalBudgetsRow row) { this.Rows.Add(row); }

        public TacticalBudgetsRow NewTacticalBudgetsRow() { return ((TacticalBudgetsRow)(this.NewRow())); }

        public override DataTable Clone() {
            TacticalBudgetsDataTable cln = ((TacticalBudgetsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new TacticalBudgetsDataTable(); }

        internal void InitVars() {
            this.columnBudgetCodeName = base.Columns["BudgetCodeName"];
            this.columnOBSName = base.Columns["OBSName"];
            this.columnYear = base.Columns["Year"];
            this.columnBudget = base.Columns["Budget"];
            this.columnCreated = base.Columns["Created"];
        }

        private void InitClass() {
            this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetCodeName);
            this.columnOBSName = new DataColumn("OBSName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSName);
            this.columnYear = new DataColumn("Year", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnYear);
            this.columnBudget = new DataColumn("Budget", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnBudget);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TacticalBudgetsRow(builder); }

        protected override Type GetRowType() { return typeof(TacticalBudgetsRow); }
    }

    public partial class TacticalBudgetsRow : DataRow {
        private TacticalBudgetsDataTable tableTacticalBudgets;

        internal TacticalBudgetsRow(DataRowBuilder rb) : base(rb) { this.tableTacticalBudgets = ((TacticalBudgetsDataTable)(this.Table)); }
        public string BudgetCodeName {
            get { try { return ((string)(this[this.tableTacticalBudgets.BudgetCodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCodeName' in table 'TacticalBudgets' is DBNull.", e); } }
            set { this[this.tableTacticalBudgets.BudgetCodeNameColumn] = value; }
        }
        public string OBSName {
            get { try { return ((string)(this[this.tableTacticalBudgets.OBSNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSName' in table 'TacticalBudgets' is DBNull.", e); } }
            set { this[this.tableTacticalBudgets.OBSNameColumn] = value; }
        }
        public int Year {
            get { try { return ((int)(this[this.tableTacticalBudgets.YearColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Year' in table 'TacticalBudgets' is DBNull.", e); } }
            set { this[this.tableTacticalBudgets.YearColumn] = value; }
        }
        public decimal Budget {
            get { try { return ((decimal)(this[this.tableTacticalBudgets.BudgetColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Budget' in table 'TacticalBudgets' is DBNull.", e); } }
            set { this[this.tableTacticalBudgets.BudgetColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableTacticalBudgets.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'TacticalBudgets' is DBNull.", e); } }
            set { this[this.tableTacticalBudgets.CreatedColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class TacticalFileTypeDataTable : TypedTableBase<TacticalFileTypeRow> {
        private DataColumn columnTacticalFileTypeId;
        private DataColumn columnDescription;
        private DataColumn columnIsValid;
        private DataColumn columnCreated;
        private DataColumn columnModified;

        public TacticalFileTypeDataTable() {
            this.TableName = "TacticalFileType";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected TacticalFileTypeDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn TacticalFileTypeIdColumn { get { return this.columnTacticalFileTypeId; } }
        public DataColumn DescriptionColumn { get { return this.columnDescription; } }
        public DataColumn IsValidColumn { get { return this.columnIsValid; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }
        public DataColumn ModifiedColumn { get { return this.columnModified; } }

        public int Count { get { return this.Rows.Count; } }

        public TacticalFileTypeRow this[int index] { get { return ((TacticalFileTypeRow)(this.Rows[index])); } }

        public void AddTacticalFileTypeRow(TacticalFileTypeRow row) { this.Rows.Add(row); }

        public TacticalFileTypeRow NewTacticalFileTypeRow() { return ((TacticalFileTypeRow)(this.NewRow())); }

        public override DataTable Clone() {
            TacticalFileTypeDataTable cln = ((TacticalFileTypeDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new TacticalFileTypeDataTable(); }

        internal void InitVars() {
            this.columnTacticalFileTypeId = base.Columns["TacticalFileTypeId"];
            this.columnDescription = base.Columns["Description"];
            this.columnIsValid = base.Columns["IsValid"];
            this.columnCreated = base.Columns["Created"];
            this.columnModified = base.Columns["Modified"];
        }

        private void InitClass() {
            this.columnTacticalFileTypeId = new DataColumn("TacticalFileTypeId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalFileTypeId);
            this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDescription);
            this.columnIsValid = new DataColumn("IsValid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsValid);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
            this.columnModified = new DataColumn("Modified", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnModified);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TacticalFileTypeRow(builder); }

        protected override Type GetRowType() { return typeof(TacticalFileTypeRow); }
    }

    public partial class TacticalFileTypeRow : DataRow {
        private TacticalFileTypeDataTable tableTacticalFileType;

        internal TacticalFileTypeRow(DataRowBuilder rb) : base(rb) { this.tableTacticalFileType = ((TacticalFileTypeDataTable)(this.Table)); }
        public decimal TacticalFileTypeId {
            get { try { return ((decimal)(this[this.tableTacticalFileType.TacticalFileTypeIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalFileTypeId' in table 'TacticalFileType' is DBNull.", e); } }
            set { this[this.tableTacticalFileType.TacticalFileTypeIdColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableTacticalFileType.DescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'TacticalFileType' is DBNull.", e); } }
            set { this[this.tableTacticalFileType.DescriptionColumn] = value; }
        }
        public bool IsValid {
            get { try { return ((bool)(this[this.tableTacticalFileType.IsValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsValid' in table 'TacticalFileType' is DBNull.", e); } }
            set { this[this.tableTacticalFileType.IsValidColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableTacticalFileType.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'TacticalFileType' is DBNull.", e); } }
            set { this[this.tableTacticalFileType.CreatedColumn] = value; }
        }
        public DateTime Modified {
            get { try { return ((DateTime)(this[this.tableTacticalFileType.ModifiedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Modified' in table 'TacticalFileType' is DBNull.", e); } }
            set { this[this.tableTacticalFileType.ModifiedColumn] = value; }
        }
        public bool IsDescriptionNull() { return this.IsNull(this.tableTacticalFileType.DescriptionColumn); }
        public void SetDescriptionNull() { this[this.tableTacticalFileType.DescriptionColumn] = Convert.DBNull; }
        public bool IsModifiedNull() { return this.IsNull(this.tableTacticalFileType.ModifiedColumn); }
        public void SetModifiedNull() { this[this.tableTacticalFileType.ModifiedColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class TacticalFileTypeObsDataTable : TypedTableBase<TacticalFileTypeObsRow> {
        private DataColumn columnTacticalFileTypeId;
        private DataColumn columnOBSName;
        private DataColumn columnIsValid;
        private DataColumn columnCreated;
        private DataColumn columnModified;

        public TacticalFileTypeObsDataTable() {
            this.TableName = "TacticalFileTypeObs";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected TacticalFileTypeObsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn TacticalFileTypeIdColumn { get { return this.columnTacticalFileTypeId; } }
        public DataColumn OBSNameColumn { get { return this.columnOBSName; } }
        public DataColumn IsValidColumn { get { return this.columnIsValid; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }
        public DataColumn ModifiedColumn { get { return this.columnModified; } }

        public int Count { get { return this.Rows.Count; } }

        public TacticalFileTypeObsRow this[int index] { get { return ((TacticalFileTypeObsRow)(this.Rows[index])); } }

        public void AddTacticalFileTypeObsRow(TacticalFileTypeObsRow row) { this.Rows.Add(row); }

        public TacticalFileTypeObsRow NewTacticalFileTypeObsRow() { return ((TacticalFileTypeObsRow)(this.NewRow())); }

        public override DataTable Clone() {
            TacticalFileTypeObsDataTable cln = ((TacticalFileTypeObsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new TacticalFileTypeObsDataTable(); }

        internal void InitVars() {
            this.columnTacticalFileTypeId = base.Columns["TacticalFileTypeId"];
            this.columnOBSName = base.Columns["OBSName"];
            this.columnIsValid = base.Columns["IsValid"];
            this.columnCreated = base.Columns["Created"];
            this.columnModified = base.Columns["Modified"];
        }

        private void InitClass() {
            this.columnTacticalFileTypeId = new DataColumn("TacticalFileTypeId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnTacticalFileTypeId);
            this.columnOBSName = new DataColumn("OBSName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSName);
            this.columnIsValid = new DataColumn("IsValid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsValid);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
            this.columnModified = new DataColumn("Modified", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnModified);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TacticalFileTypeObsRow(builder); }

        protected override Type GetRowType() { return typeof(TacticalFileTypeObsRow); }
    }

    public partial class TacticalFileTypeObsRow : DataRow {
        private TacticalFileTypeObsDataTable tableTacticalFileTypeObs;

        internal TacticalFileTypeObsRow(DataRowBuilder rb) : base(rb) { this.tableTacticalFileTypeObs = ((TacticalFileTypeObsDataTable)(this.Table)); }
        public decimal TacticalFileTypeId {
            get { try { return ((decimal)(this[this.tableTacticalFileTypeObs.TacticalFileTypeIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TacticalFileTypeId' in table 'TacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalFileTypeObs.TacticalFileTypeIdColumn] = value; }
        }
        public string OBSName {
            get { try { return ((string)(this[this.tableTacticalFileTypeObs.OBSNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSName' in table 'TacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalFileTypeObs.OBSNameColumn] = value; }
        }
        public bool IsValid {
            get { try { return ((bool)(this[this.tableTacticalFileTypeObs.IsValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsValid' in table 'TacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalFileTypeObs.IsValidColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableTacticalFileTypeObs.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'TacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalFileTypeObs.CreatedColumn] = value; }
        }
        public DateTime Modified {
            get { try { return ((DateTime)(this[this.tableTacticalFileTypeObs.ModifiedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Modified' in table 'TacticalFileTypeObs' is DBNull.", e); } }
            set { this[this.tableTacticalFileTypeObs.ModifiedColumn] = value; }
        }
        public bool IsModifiedNull() { return this.IsNull(this.tableTacticalFileTypeObs.ModifiedColumn); }
        public void SetModifiedNull() { this[this.tableTacticalFileTypeObs.ModifiedColumn] = Convert.DBNull; }
    }

}
