// Typed DataTables of the MisNORVOTOR area (resources of MIS NORVOTOR (custom development) with registration periods, reference data and their Project Server counterparts), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.MisNORVOTOR {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourcesDataTable : TypedTableBase<ResourcesRow> {
        private DataColumn columnPersonnelNumber;
        private DataColumn columnEPM_ResourceUID;
        private DataColumn columnUserID;
        private DataColumn columnResourceName_Calc;
        private DataColumn columnInitials_Calc;
        private DataColumn columnLastName;
        private DataColumn columnFirstName;
        private DataColumn columnEmail;
        private DataColumn columnAdministrativeUnit;
        private DataColumn columnCurrentRole;
        private DataColumn columnEntranceDate;
        private DataColumn columnExitDate;
        private DataColumn columnType;
        private DataColumn columnType_Calc;
        private DataColumn columnWorkingTimePerWeek;
        private DataColumn columnCalendarID_Calc;
        private DataColumn columnOfficialAssignmentPercentage;
        private DataColumn columnTSProfileID_Calc;
        private DataColumn columnACProfileID_Calc;
        private DataColumn columnStartDateLastTRP;
        private DataColumn columnEndDateLastTRP;
        private DataColumn columnSubject2TSRules_Calc;
        private DataColumn columnNoLongerInterfaced;
        private DataColumn columnManualEpmUser;
        private DataColumn columnPSISyncMISKBC;
        private DataColumn columnPSISyncID2;
        private DataColumn columnCreated;
        private DataColumn columnModified;
        private DataColumn columnEpmRowState;
        private DataColumn columnHasID2Roles;
        private DataColumn columnWasNoLongerInterfaced;

        public ResourcesDataTable() {
            this.TableName = "Resources";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourcesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn EPM_ResourceUIDColumn { get { return this.columnEPM_ResourceUID; } }
        public DataColumn UserIDColumn { get { return this.columnUserID; } }
        public DataColumn ResourceName_CalcColumn { get { return this.columnResourceName_Calc; } }
        public DataColumn Initials_CalcColumn { get { return this.columnInitials_Calc; } }
        public DataColumn LastNameColumn { get { return this.columnLastName; } }
        public DataColumn FirstNameColumn { get { return this.columnFirstName; } }
        public DataColumn EmailColumn { get { return this.columnEmail; } }
        public DataColumn AdministrativeUnitColumn { get { return this.columnAdministrativeUnit; } }
        public DataColumn CurrentRoleColumn { get { return this.columnCurrentRole; } }
        public DataColumn EntranceDateColumn { get { return this.columnEntranceDate; } }
        public DataColumn ExitDateColumn { get { return this.columnExitDate; } }
        public DataColumn TypeColumn { get { return this.columnType; } }
        public DataColumn Type_CalcColumn { get { return this.columnType_Calc; } }
        public DataColumn WorkingTimePerWeekColumn { get { return this.columnWorkingTimePerWeek; } }
        public DataColumn CalendarID_CalcColumn { get { return this.columnCalendarID_Calc; } }
        public DataColumn OfficialAssignmentPercentageColumn { get { return this.columnOfficialAssignmentPercentage; } }
        public DataColumn TSProfileID_CalcColumn { get { return this.columnTSProfileID_Calc; } }
        public DataColumn ACProfileID_CalcColumn { get { return this.columnACProfileID_Calc; } }
        public DataColumn StartDateLastTRPColumn { get { return this.columnStartDateLastTRP; } }
        public DataColumn EndDateLastTRPColumn { get { return this.columnEndDateLastTRP; } }
        public DataColumn Subject2TSRules_CalcColumn { get { return this.columnSubject2TSRules_Calc; } }
        public DataColumn NoLongerInterfacedColumn { get { return this.columnNoLongerInterfaced; } }
        public DataColumn ManualEpmUserColumn { get { return this.columnManualEpmUser; } }
        public DataColumn PSISyncMISKBCColumn { get { return this.columnPSISyncMISKBC; } }
        public DataColumn PSISyncID2Column { get { return this.columnPSISyncID2; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }
        public DataColumn ModifiedColumn { get { return this.columnModified; } }
        public DataColumn EpmRowStateColumn { get { return this.columnEpmRowState; } }
        public DataColumn HasID2RolesColumn { get { return this.columnHasID2Roles; } }
        public DataColumn WasNoLongerInterfacedColumn { get { return this.columnWasNoLongerInterfaced; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourcesRow this[int index] { get { return ((ResourcesRow)(this.Rows[index])); } }

        public void AddResourcesRow(ResourcesRow row) { this.Rows.Add(row); }

        public ResourcesRow NewResourcesRow() { return ((ResourcesRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourcesDataTable cln = ((ResourcesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourcesDataTable(); }

        internal void InitVars() {
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnEPM_ResourceUID = base.Columns["EPM_ResourceUID"];
            this.columnUserID = base.Columns["UserID"];
            this.columnResourceName_Calc = base.Columns["ResourceName_Calc"];
            this.columnInitials_Calc = base.Columns["Initials_Calc"];
            this.columnLastName = base.Columns["LastName"];
            this.columnFirstName = base.Columns["FirstName"];
            this.columnEmail = base.Columns["Email"];
            this.columnAdministrativeUnit = base.Columns["AdministrativeUnit"];
            this.columnCurrentRole = base.Columns["CurrentRole"];
            this.columnEntranceDate = base.Columns["EntranceDate"];
            this.columnExitDate = base.Columns["ExitDate"];
            this.columnType = base.Columns["Type"];
            this.columnType_Calc = base.Columns["Type_Calc"];
            this.columnWorkingTimePerWeek = base.Columns["WorkingTimePerWeek"];
            this.columnCalendarID_Calc = base.Columns["CalendarID_Calc"];
            this.columnOfficialAssignmentPercentage = base.Columns["OfficialAssignmentPercentage"];
            this.columnTSProfileID_Calc = base.Columns["TSProfileID_Calc"];
            this.columnACProfileID_Calc = base.Columns["ACProfileID_Calc"];
            this.columnStartDateLastTRP = base.Columns["StartDateLastTRP"];
            this.columnEndDateLastTRP = base.Columns["EndDateLastTRP"];
            this.columnSubject2TSRules_Calc = base.Columns["Subject2TSRules_Calc"];
            this.columnNoLongerInterfaced = base.Columns["NoLongerInterfaced"];
            this.columnManualEpmUser = base.Columns["ManualEpmUser"];
            this.columnPSISyncMISKBC = base.Columns["PSISyncMISKBC"];
            this.columnPSISyncID2 = base.Columns["PSISyncID2"];
            this.columnCreated = base.Columns["Created"];
            this.columnModified = base.Columns["Modified"];
            this.columnEpmRowState = base.Columns["EpmRowState"];
            this.columnHasID2Roles = base.Columns["HasID2Roles"];
            this.columnWasNoLongerInterfaced = base.Columns["WasNoLongerInterfaced"];
        }

        private void InitClass() {
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnEPM_ResourceUID = new DataColumn("EPM_ResourceUID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnEPM_ResourceUID);
            this.columnUserID = new DataColumn("UserID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUserID);
            this.columnResourceName_Calc = new DataColumn("ResourceName_Calc", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnResourceName_Calc);
            this.columnInitials_Calc = new DataColumn("Initials_Calc", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnInitials_Calc);
            this.columnLastName = new DataColumn("LastName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLastName);
            this.columnFirstName = new DataColumn("FirstName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnFirstName);
            this.columnEmail = new DataColumn("Email", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnEmail);
            this.columnAdministrativeUnit = new DataColumn("AdministrativeUnit", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnAdministrativeUnit);
            this.columnCurrentRole = new DataColumn("CurrentRole", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCurrentRole);
            this.columnEntranceDate = new DataColumn("EntranceDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEntranceDate);
            this.columnExitDate = new DataColumn("ExitDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnExitDate);
            this.columnType = new DataColumn("Type", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnType);
            this.columnType_Calc = new DataColumn("Type_Calc", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnType_Calc);
            this.columnWorkingTimePerWeek = new DataColumn("WorkingTimePerWeek", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnWorkingTimePerWeek);
            this.columnCalendarID_Calc = new DataColumn("CalendarID_Calc", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnCalendarID_Calc);
            this.columnOfficialAssignmentPercentage = new DataColumn("OfficialAssignmentPercentage", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnOfficialAssignmentPercentage);
            this.columnTSProfileID_Calc = new DataColumn("TSProfileID_Calc", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnTSProfileID_Calc);
            this.columnACProfileID_Calc = new DataColumn("ACProfileID_Calc", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnACProfileID_Calc);
            this.columnStartDateLastTRP = new DataColumn("StartDateLastTRP", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDateLastTRP);
            this.columnEndDateLastTRP = new DataColumn("EndDateLastTRP", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDateLastTRP);
            this.columnSubject2TSRules_Calc = new DataColumn("Subject2TSRules_Calc", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnSubject2TSRules_Calc);
            this.columnNoLongerInterfaced = new DataColumn("NoLongerInterfaced", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnNoLongerInterfaced);
            this.columnManualEpmUser = new DataColumn("ManualEpmUser", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnManualEpmUser);
            this.columnPSISyncMISKBC = new DataColumn("PSISyncMISKBC", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnPSISyncMISKBC);
            this.columnPSISyncID2 = new DataColumn("PSISyncID2", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnPSISyncID2);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
            this.columnModified = new DataColumn("Modified", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnModified);
            this.columnEpmRowState = new DataColumn("EpmRowState", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnEpmRowState);
            this.columnHasID2Roles = new DataColumn("HasID2Roles", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnHasID2Roles);
            this.columnWasNoLongerInterfaced = new DataColumn("WasNoLongerInterfaced", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnWasNoLongerInterfaced);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnPersonnelNumber }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourcesRow(builder); }

        protected override Type GetRowType() { return typeof(ResourcesRow); }
    }

    public partial class ResourcesRow : DataRow {
        private ResourcesDataTable tableResources;

        internal ResourcesRow(DataRowBuilder rb) : base(rb) { this.tableResources = ((ResourcesDataTable)(this.Table)); }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableResources.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.PersonnelNumberColumn] = value; }
        }
        public Guid EPM_ResourceUID {
            get { try { return ((Guid)(this[this.tableResources.EPM_ResourceUIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPM_ResourceUID' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.EPM_ResourceUIDColumn] = value; }
        }
        public string UserID {
            get { try { return ((string)(this[this.tableResources.UserIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UserID' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.UserIDColumn] = value; }
        }
        public string ResourceName_Calc {
            get { try { return ((string)(this[this.tableResources.ResourceName_CalcColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceName_Calc' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.ResourceName_CalcColumn] = value; }
        }
        public string Initials_Calc {
            get { try { return ((string)(this[this.tableResources.Initials_CalcColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Initials_Calc' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.Initials_CalcColumn] = value; }
        }
        public string LastName {
            get { try { return ((string)(this[this.tableResources.LastNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LastName' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.LastNameColumn] = value; }
        }
        public string FirstName {
            get { try { return ((string)(this[this.tableResources.FirstNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FirstName' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.FirstNameColumn] = value; }
        }
        public string Email {
            get { try { return ((string)(this[this.tableResources.EmailColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Email' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.EmailColumn] = value; }
        }
        public string AdministrativeUnit {
            get { try { return ((string)(this[this.tableResources.AdministrativeUnitColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'AdministrativeUnit' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.AdministrativeUnitColumn] = value; }
        }
        public string CurrentRole {
            get { try { return ((string)(this[this.tableResources.CurrentRoleColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CurrentRole' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.CurrentRoleColumn] = value; }
        }
        public DateTime EntranceDate {
            get { try { return ((DateTime)(this[this.tableResources.EntranceDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EntranceDate' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.EntranceDateColumn] = value; }
        }
        public DateTime ExitDate {
            get { try { return ((DateTime)(this[this.tableResources.ExitDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ExitDate' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.ExitDateColumn] = value; }
        }
        public string Type {
            get { try { return ((string)(this[this.tableResources.TypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Type' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.TypeColumn] = value; }
        }
        public decimal Type_Calc {
            get { try { return ((decimal)(this[this.tableResources.Type_CalcColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Type_Calc' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.Type_CalcColumn] = value; }
        }
        public decimal WorkingTimePerWeek {
            get { try { return ((decimal)(this[this.tableResources.WorkingTimePerWeekColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WorkingTimePerWeek' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.WorkingTimePerWeekColumn] = value; }
        }
        public decimal CalendarID_Calc {
            get { try { return ((decimal)(this[this.tableResources.CalendarID_CalcColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CalendarID_Calc' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.CalendarID_CalcColumn] = value; }
        }
        public decimal OfficialAssignmentPercentage {
            get { try { return ((decimal)(this[this.tableResources.OfficialAssignmentPercentageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OfficialAssignmentPercentage' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.OfficialAssignmentPercentageColumn] = value; }
        }
        public decimal TSProfileID_Calc {
            get { try { return ((decimal)(this[this.tableResources.TSProfileID_CalcColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TSProfileID_Calc' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.TSProfileID_CalcColumn] = value; }
        }
        public decimal ACProfileID_Calc {
            get { try { return ((decimal)(this[this.tableResources.ACProfileID_CalcColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ACProfileID_Calc' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.ACProfileID_CalcColumn] = value; }
        }
        public DateTime StartDateLastTRP {
            get { try { return ((DateTime)(this[this.tableResources.StartDateLastTRPColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDateLastTRP' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.StartDateLastTRPColumn] = value; }
        }
        public DateTime EndDateLastTRP {
            get { try { return ((DateTime)(this[this.tableResources.EndDateLastTRPColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDateLastTRP' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.EndDateLastTRPColumn] = value; }
        }
        public bool Subject2TSRules_Calc {
            get { try { return ((bool)(this[this.tableResources.Subject2TSRules_CalcColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Subject2TSRules_Calc' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.Subject2TSRules_CalcColumn] = value; }
        }
        public bool NoLongerInterfaced {
            get { try { return ((bool)(this[this.tableResources.NoLongerInterfacedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'NoLongerInterfaced' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.NoLongerInterfacedColumn] = value; }
        }
        public bool ManualEpmUser {
            get { try { return ((bool)(this[this.tableResources.ManualEpmUserColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ManualEpmUser' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.ManualEpmUserColumn] = value; }
        }
        public bool PSISyncMISKBC {
            get { try { return ((bool)(this[this.tableResources.PSISyncMISKBCColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PSISyncMISKBC' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.PSISyncMISKBCColumn] = value; }
        }
        public bool PSISyncID2 {
            get { try { return ((bool)(this[this.tableResources.PSISyncID2Column])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PSISyncID2' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.PSISyncID2Column] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableResources.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.CreatedColumn] = value; }
        }
        public DateTime Modified {
            get { try { return ((DateTime)(this[this.tableResources.ModifiedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Modified' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.ModifiedColumn] = value; }
        }
        public int EpmRowState {
            get { try { return ((int)(this[this.tableResources.EpmRowStateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EpmRowState' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.EpmRowStateColumn] = value; }
        }
        public bool HasID2Roles {
            get { try { return ((bool)(this[this.tableResources.HasID2RolesColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'HasID2Roles' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.HasID2RolesColumn] = value; }
        }
        public bool WasNoLongerInterfaced {
            get { try { return ((bool)(this[this.tableResources.WasNoLongerInterfacedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WasNoLongerInterfaced' in table 'Resources' is DBNull.", e); } }
            set { this[this.tableResources.WasNoLongerInterfacedColumn] = value; }
        }
        public bool IsEPM_ResourceUIDNull() { return this.IsNull(this.tableResources.EPM_ResourceUIDColumn); }
        public bool IsUserIDNull() { return this.IsNull(this.tableResources.UserIDColumn); }
        public void SetUserIDNull() { this[this.tableResources.UserIDColumn] = Convert.DBNull; }
        public bool IsInitials_CalcNull() { return this.IsNull(this.tableResources.Initials_CalcColumn); }
        public bool IsLastNameNull() { return this.IsNull(this.tableResources.LastNameColumn); }
        public bool IsFirstNameNull() { return this.IsNull(this.tableResources.FirstNameColumn); }
        public bool IsEmailNull() { return this.IsNull(this.tableResources.EmailColumn); }
        public void SetEmailNull() { this[this.tableResources.EmailColumn] = Convert.DBNull; }
        public bool IsAdministrativeUnitNull() { return this.IsNull(this.tableResources.AdministrativeUnitColumn); }
        public void SetAdministrativeUnitNull() { this[this.tableResources.AdministrativeUnitColumn] = Convert.DBNull; }
        public bool IsCurrentRoleNull() { return this.IsNull(this.tableResources.CurrentRoleColumn); }
        public void SetCurrentRoleNull() { this[this.tableResources.CurrentRoleColumn] = Convert.DBNull; }
        public bool IsEntranceDateNull() { return this.IsNull(this.tableResources.EntranceDateColumn); }
        public bool IsExitDateNull() { return this.IsNull(this.tableResources.ExitDateColumn); }
        public bool IsType_CalcNull() { return this.IsNull(this.tableResources.Type_CalcColumn); }
        public bool IsWorkingTimePerWeekNull() { return this.IsNull(this.tableResources.WorkingTimePerWeekColumn); }
        public bool IsCalendarID_CalcNull() { return this.IsNull(this.tableResources.CalendarID_CalcColumn); }
        public bool IsOfficialAssignmentPercentageNull() { return this.IsNull(this.tableResources.OfficialAssignmentPercentageColumn); }
        public bool IsTSProfileID_CalcNull() { return this.IsNull(this.tableResources.TSProfileID_CalcColumn); }
        public bool IsACProfileID_CalcNull() { return this.IsNull(this.tableResources.ACProfileID_CalcColumn); }
        public bool IsStartDateLastTRPNull() { return this.IsNull(this.tableResources.StartDateLastTRPColumn); }
        public void SetStartDateLastTRPNull() { this[this.tableResources.StartDateLastTRPColumn] = Convert.DBNull; }
        public bool IsEndDateLastTRPNull() { return this.IsNull(this.tableResources.EndDateLastTRPColumn); }
        public void SetEndDateLastTRPNull() { this[this.tableResources.EndDateLastTRPColumn] = Convert.DBNull; }
        public bool IsSubject2TSRules_CalcNull() { return this.IsNull(this.tableResources.Subject2TSRules_CalcColumn); }
        public bool IsNoLongerInterfacedNull() { return this.IsNull(this.tableResources.NoLongerInterfacedColumn); }
        public bool IsManualEpmUserNull() { return this.IsNull(this.tableResources.ManualEpmUserColumn); }
        public bool IsModifiedNull() { return this.IsNull(this.tableResources.ModifiedColumn); }
        public void SetModifiedNull() { this[this.tableResources.ModifiedColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class RegistrationPeriodsDataTable : TypedTableBase<RegistrationPeriodsRow> {
        private DataColumn columnPersonnelNumber;
        private DataColumn columnSequenceNumber;
        private DataColumn columnStartDateTRP;
        private DataColumn columnEndDateTRP;
        private DataColumn columnCreated;
        private DataColumn columnModified;

        public RegistrationPeriodsDataTable() {
            this.TableName = "RegistrationPeriods";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected RegistrationPeriodsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn SequenceNumberColumn { get { return this.columnSequenceNumber; } }
        public DataColumn StartDateTRPColumn { get { return this.columnStartDateTRP; } }
        public DataColumn EndDateTRPColumn { get { return this.columnEndDateTRP; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }
        public DataColumn ModifiedColumn { get { return this.columnModified; } }

        public int Count { get { return this.Rows.Count; } }

        public RegistrationPeriodsRow this[int index] { get { return ((RegistrationPeriodsRow)(this.Rows[index])); } }

        public void AddRegistrationPeriodsRow(RegistrationPeriodsRow row) { this.Rows.Add(row); }

        public RegistrationPeriodsRow NewRegistrationPeriodsRow() { return ((RegistrationPeriodsRow)(this.NewRow())); }

        public override DataTable Clone() {
            RegistrationPeriodsDataTable cln = ((RegistrationPeriodsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new RegistrationPeriodsDataTable(); }

        internal void InitVars() {
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnSequenceNumber = base.Columns["SequenceNumber"];
            this.columnStartDateTRP = base.Columns["StartDateTRP"];
            this.columnEndDateTRP = base.Columns["EndDateTRP"];
            this.columnCreated = base.Columns["Created"];
            this.columnModified = base.Columns["Modified"];
        }

        private void InitClass() {
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnSequenceNumber = new DataColumn("SequenceNumber", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnSequenceNumber);
            this.columnStartDateTRP = new DataColumn("StartDateTRP", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDateTRP);
            this.columnEndDateTRP = new DataColumn("EndDateTRP", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDateTRP);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
            this.columnModified = new DataColumn("Modified", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnModified);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnPersonnelNumber, this.columnSequenceNumber }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RegistrationPeriodsRow(builder); }

        protected override Type GetRowType() { return typeof(RegistrationPeriodsRow); }
    }

    public partial class RegistrationPeriodsRow : DataRow {
        private RegistrationPeriodsDataTable tableRegistrationPeriods;

        internal RegistrationPeriodsRow(DataRowBuilder rb) : base(rb) { this.tableRegistrationPeriods = ((RegistrationPeriodsDataTable)(this.Table)); }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableRegistrationPeriods.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'RegistrationPeriods' is DBNull.", e); } }
            set { this[this.tableRegistrationPeriods.PersonnelNumberColumn] = value; }
        }
        public int SequenceNumber {
            get { try { return ((int)(this[this.tableRegistrationPeriods.SequenceNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SequenceNumber' in table 'RegistrationPeriods' is DBNull.", e); } }
            set { this[this.tableRegistrationPeriods.SequenceNumberColumn] = value; }
        }
        public DateTime StartDateTRP {
            get { try { return ((DateTime)(this[this.tableRegistrationPeriods.StartDateTRPColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDateTRP' in table 'RegistrationPeriods' is DBNull.", e); } }
            set { this[this.tableRegistrationPeriods.StartDateTRPColumn] = value; }
        }
        public DateTime EndDateTRP {
            get { try { return ((DateTime)(this[this.tableRegistrationPeriods.EndDateTRPColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDateTRP' in table 'RegistrationPeriods' is DBNull.", e); } }
            set { this[this.tableRegistrationPeriods.EndDateTRPColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableRegistrationPeriods.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'RegistrationPeriods' is DBNull.", e); } }
            set { this[this.tableRegistrationPeriods.CreatedColumn] = value; }
        }
        public DateTime Modified {
            get { try { return ((DateTime)(this[this.tableRegistrationPeriods.ModifiedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Modified' in table 'RegistrationPeriods' is DBNull.", e); } }
            set { this[this.tableRegistrationPeriods.ModifiedColumn] = value; }
        }
        public bool IsModifiedNull() { return this.IsNull(this.tableRegistrationPeriods.ModifiedColumn); }
        public void SetModifiedNull() { this[this.tableRegistrationPeriods.ModifiedColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class REF_ResourceTypesDataTable : TypedTableBase<REF_ResourceTypesRow> {
        private DataColumn columnResourceType_ID;
        private DataColumn columnMISKBC_Name;
        private DataColumn columnEPM_Name;
        private DataColumn columnDefaultTSProfileID;
        private DataColumn columnDefaultACProfileID;
        private DataColumn columnEPM_DefaultBaseCalendar;
        private DataColumn columnDefaultWorkingTimePerWeek;

        public REF_ResourceTypesDataTable() {
            this.TableName = "REF_ResourceTypes";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected REF_ResourceTypesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ResourceType_IDColumn { get { return this.columnResourceType_ID; } }
        public DataColumn MISKBC_NameColumn { get { return this.columnMISKBC_Name; } }
        public DataColumn EPM_NameColumn { get { return this.columnEPM_Name; } }
        public DataColumn DefaultTSProfileIDColumn { get { return this.columnDefaultTSProfileID; } }
        public DataColumn DefaultACProfileIDColumn { get { return this.columnDefaultACProfileID; } }
        public DataColumn EPM_DefaultBaseCalendarColumn { get { return this.columnEPM_DefaultBaseCalendar; } }
        public DataColumn DefaultWorkingTimePerWeekColumn { get { return this.columnDefaultWorkingTimePerWeek; } }

        public int Count { get { return this.Rows.Count; } }

        public REF_ResourceTypesRow this[int index] { get { return ((REF_ResourceTypesRow)(this.Rows[index])); } }

        public void AddREF_ResourceTypesRow(REF_ResourceTypesRow row) { this.Rows.Add(row); }

        public REF_ResourceTypesRow NewREF_ResourceTypesRow() { return ((REF_ResourceTypesRow)(this.NewRow())); }

        public override DataTable Clone() {
            REF_ResourceTypesDataTable cln = ((REF_ResourceTypesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new REF_ResourceTypesDataTable(); }

        internal void InitVars() {
            this.columnResourceType_ID = base.Columns["ResourceType_ID"];
            this.columnMISKBC_Name = base.Columns["MISKBC_Name"];
            this.columnEPM_Name = base.Columns["EPM_Name"];
            this.columnDefaultTSProfileID = base.Columns["DefaultTSProfileID"];
            this.columnDefaultACProfileID = base.Columns["DefaultACProfileID"];
            this.columnEPM_DefaultBaseCalendar = base.Columns["EPM_DefaultBaseCalendar"];
            this.columnDefaultWorkingTimePerWeek = base.Columns["DefaultWorkingTimePerWeek"];
        }

        private void InitClass() {
            this.columnResourceType_ID = new DataColumn("ResourceType_ID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnResourceType_ID);
            this.columnMISKBC_Name = new DataColumn("MISKBC_Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnMISKBC_Name);
            this.columnEPM_Name = new DataColumn("EPM_Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnEPM_Name);
            this.columnDefaultTSProfileID = new DataColumn("DefaultTSProfileID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnDefaultTSProfileID);
            this.columnDefaultACProfileID = new DataColumn("DefaultACProfileID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnDefaultACProfileID);
            this.columnEPM_DefaultBaseCalendar = new DataColumn("EPM_DefaultBaseCalendar", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnEPM_DefaultBaseCalendar);
            this.columnDefaultWorkingTimePerWeek = new DataColumn("DefaultWorkingTimePerWeek", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnDefaultWorkingTimePerWeek);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnResourceType_ID }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new REF_ResourceTypesRow(builder); }

        protected override Type GetRowType() { return typeof(REF_ResourceTypesRow); }
    }

    public partial class REF_ResourceTypesRow : DataRow {
        private REF_ResourceTypesDataTable tableREF_ResourceTypes;

        internal REF_ResourceTypesRow(DataRowBuilder rb) : base(rb) { this.tableREF_ResourceTypes = ((REF_ResourceTypesDataTable)(this.Table)); }
        public decimal ResourceType_ID {
            get { try { return ((decimal)(this[this.tableREF_ResourceTypes.ResourceType_IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceType_ID' in table 'REF_ResourceTypes' is DBNull.", e); } }
            set { this[this.tableREF_ResourceTypes.ResourceType_IDColumn] = value; }
        }
        public string MISKBC_Name {
            get { try { return ((string)(this[this.tableREF_ResourceTypes.MISKBC_NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MISKBC_Name' in table 'REF_ResourceTypes' is DBNull.", e); } }
            set { this[this.tableREF_ResourceTypes.MISKBC_NameColumn] = value; }
        }
        public string EPM_Name {
            get { try { return ((string)(this[this.tableREF_ResourceTypes.EPM_NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPM_Name' in table 'REF_ResourceTypes' is DBNull.", e); } }
            set { this[this.tableREF_ResourceTypes.EPM_NameColumn] = value; }
        }
        public decimal DefaultTSProfileID {
            get { try { return ((decimal)(this[this.tableREF_ResourceTypes.DefaultTSProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DefaultTSProfileID' in table 'REF_ResourceTypes' is DBNull.", e); } }
            set { this[this.tableREF_ResourceTypes.DefaultTSProfileIDColumn] = value; }
        }
        public decimal DefaultACProfileID {
            get { try { return ((decimal)(this[this.tableREF_ResourceTypes.DefaultACProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DefaultACProfileID' in table 'REF_ResourceTypes' is DBNull.", e); } }
            set { this[this.tableREF_ResourceTypes.DefaultACProfileIDColumn] = value; }
        }
        public decimal EPM_DefaultBaseCalendar {
            get { try { return ((decimal)(this[this.tableREF_ResourceTypes.EPM_DefaultBaseCalendarColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPM_DefaultBaseCalendar' in table 'REF_ResourceTypes' is DBNull.", e); } }
            set { this[this.tableREF_ResourceTypes.EPM_DefaultBaseCalendarColumn] = value; }
        }
        public decimal DefaultWorkingTimePerWeek {
            get { try { return ((decimal)(this[this.tableREF_ResourceTypes.DefaultWorkingTimePerWeekColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DefaultWorkingTimePerWeek' in table 'REF_ResourceTypes' is DBNull.", e); } }
            set { this[this.tableREF_ResourceTypes.DefaultWorkingTimePerWeekColumn] = value; }
        }
        public bool IsDefaultTSProfileIDNull() { return this.IsNull(this.tableREF_ResourceTypes.DefaultTSProfileIDColumn); }
        public bool IsDefaultACProfileIDNull() { return this.IsNull(this.tableREF_ResourceTypes.DefaultACProfileIDColumn); }
        public bool IsEPM_DefaultBaseCalendarNull() { return this.IsNull(this.tableREF_ResourceTypes.EPM_DefaultBaseCalendarColumn); }
        public bool IsDefaultWorkingTimePerWeekNull() { return this.IsNull(this.tableREF_ResourceTypes.DefaultWorkingTimePerWeekColumn); }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class REF_AvailabilitySchemasDataTable : TypedTableBase<REF_AvailabilitySchemasRow> {
        private DataColumn columnCalendarID;
        private DataColumn columnMISKBCBaseCalendarID;
        private DataColumn columnEPMCalendarName;
        private DataColumn columnEPMCalendarGUID;

        public REF_AvailabilitySchemasDataTable() {
            this.TableName = "REF_AvailabilitySchemas";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected REF_AvailabilitySchemasDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn CalendarIDColumn { get { return this.columnCalendarID; } }
        public DataColumn MISKBCBaseCalendarIDColumn { get { return this.columnMISKBCBaseCalendarID; } }
        public DataColumn EPMCalendarNameColumn { get { return this.columnEPMCalendarName; } }
        public DataColumn EPMCalendarGUIDColumn { get { return this.columnEPMCalendarGUID; } }

        public int Count { get { return this.Rows.Count; } }

        public REF_AvailabilitySchemasRow this[int index] { get { return ((REF_AvailabilitySchemasRow)(this.Rows[index])); } }

        public void AddREF_AvailabilitySchemasRow(REF_AvailabilitySchemasRow row) { this.Rows.Add(row); }

        public REF_AvailabilitySchemasRow NewREF_AvailabilitySchemasRow() { return ((REF_AvailabilitySchemasRow)(this.NewRow())); }

        public override DataTable Clone() {
            REF_AvailabilitySchemasDataTable cln = ((REF_AvailabilitySchemasDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new REF_AvailabilitySchemasDataTable(); }

        internal void InitVars() {
            this.columnCalendarID = base.Columns["CalendarID"];
            this.columnMISKBCBaseCalendarID = base.Columns["MISKBCBaseCalendarID"];
            this.columnEPMCalendarName = base.Columns["EPMCalendarName"];
            this.columnEPMCalendarGUID = base.Columns["EPMCalendarGUID"];
        }

        private void InitClass() {
            this.columnCalendarID = new DataColumn("CalendarID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnCalendarID);
            this.columnMISKBCBaseCalendarID = new DataColumn("MISKBCBaseCalendarID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnMISKBCBaseCalendarID);
            this.columnEPMCalendarName = new DataColumn("EPMCalendarName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnEPMCalendarName);
            this.columnEPMCalendarGUID = new DataColumn("EPMCalendarGUID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnEPMCalendarGUID);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnCalendarID }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new REF_AvailabilitySchemasRow(builder); }

        protected override Type GetRowType() { return typeof(REF_AvailabilitySchemasRow); }
    }

    public partial class REF_AvailabilitySchemasRow : DataRow {
        private REF_AvailabilitySchemasDataTable tableREF_AvailabilitySchemas;

        internal REF_AvailabilitySchemasRow(DataRowBuilder rb) : base(rb) { this.tableREF_AvailabilitySchemas = ((REF_AvailabilitySchemasDataTable)(this.Table)); }
        public decimal CalendarID {
            get { try { return ((decimal)(this[this.tableREF_AvailabilitySchemas.CalendarIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CalendarID' in table 'REF_AvailabilitySchemas' is DBNull.", e); } }
            set { this[this.tableREF_AvailabilitySchemas.CalendarIDColumn] = value; }
        }
        public decimal MISKBCBaseCalendarID {
            get { try { return ((decimal)(this[this.tableREF_AvailabilitySchemas.MISKBCBaseCalendarIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MISKBCBaseCalendarID' in table 'REF_AvailabilitySchemas' is DBNull.", e); } }
            set { this[this.tableREF_AvailabilitySchemas.MISKBCBaseCalendarIDColumn] = value; }
        }
        public string EPMCalendarName {
            get { try { return ((string)(this[this.tableREF_AvailabilitySchemas.EPMCalendarNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPMCalendarName' in table 'REF_AvailabilitySchemas' is DBNull.", e); } }
            set { this[this.tableREF_AvailabilitySchemas.EPMCalendarNameColumn] = value; }
        }
        public Guid EPMCalendarGUID {
            get { try { return ((Guid)(this[this.tableREF_AvailabilitySchemas.EPMCalendarGUIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPMCalendarGUID' in table 'REF_AvailabilitySchemas' is DBNull.", e); } }
            set { this[this.tableREF_AvailabilitySchemas.EPMCalendarGUIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceTSActualsCountDataTable : TypedTableBase<ResourceTSActualsCountRow> {
        private DataColumn columnPersonnelNumber;
        private DataColumn columnCount;

        public ResourceTSActualsCountDataTable() {
            this.TableName = "ResourceTSActualsCount";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceTSActualsCountDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn CountColumn { get { return this.columnCount; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceTSActualsCountRow this[int index] { get { return ((ResourceTSActualsCountRow)(this.Rows[index])); } }

        public void AddResourceTSActualsCountRow(ResourceTSActualsCountRow row) { this.Rows.Add(row); }

        public ResourceTSActualsCountRow NewResourceTSActualsCountRow() { return ((ResourceTSActualsCountRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceTSActualsCountDataTable cln = ((ResourceTSActualsCountDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceTSActualsCountDataTable(); }

        internal void InitVars() {
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnCount = base.Columns["Count"];
        }

        private void InitClass() {
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnCount = new DataColumn("Count", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnCount);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceTSActualsCountRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceTSActualsCountRow); }
    }

    public partial class ResourceTSActualsCountRow : DataRow {
        private ResourceTSActualsCountDataTable tableResourceTSActualsCount;

        internal ResourceTSActualsCountRow(DataRowBuilder rb) : base(rb) { this.tableResourceTSActualsCount = ((ResourceTSActualsCountDataTable)(this.Table)); }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableResourceTSActualsCount.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'ResourceTSActualsCount' is DBNull.", e); } }
            set { this[this.tableResourceTSActualsCount.PersonnelNumberColumn] = value; }
        }
        public int Count {
            get { try { return ((int)(this[this.tableResourceTSActualsCount.CountColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Count' in table 'ResourceTSActualsCount' is DBNull.", e); } }
            set { this[this.tableResourceTSActualsCount.CountColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ProjectServerSecurityDataTable : TypedTableBase<ProjectServerSecurityRow> {
        private DataColumn columnPersonnelNumber;
        private DataColumn columnResourceUid;
        private DataColumn columnWRES_ACCOUNT;
        private DataColumn columnUserID;

        public ProjectServerSecurityDataTable() {
            this.TableName = "ProjectServerSecurity";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ProjectServerSecurityDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn ResourceUidColumn { get { return this.columnResourceUid; } }
        public DataColumn WRES_ACCOUNTColumn { get { return this.columnWRES_ACCOUNT; } }
        public DataColumn UserIDColumn { get { return this.columnUserID; } }

        public int Count { get { return this.Rows.Count; } }

        public ProjectServerSecurityRow this[int index] { get { return ((ProjectServerSecurityRow)(this.Rows[index])); } }

        public void AddProjectServerSecurityRow(ProjectServerSecurityRow row) { this.Rows.Add(row); }

        public ProjectServerSecurityRow NewProjectServerSecurityRow() { return ((ProjectServerSecurityRow)(this.NewRow())); }

        public override DataTable Clone() {
            ProjectServerSecurityDataTable cln = ((ProjectServerSecurityDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ProjectServerSecurityDataTable(); }

        internal void InitVars() {
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnResourceUid = base.Columns["ResourceUid"];
            this.columnWRES_ACCOUNT = base.Columns["WRES_ACCOUNT"];
            this.columnUserID = base.Columns["UserID"];
        }

        private void InitClass() {
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnResourceUid = new DataColumn("ResourceUid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnResourceUid);
            this.columnWRES_ACCOUNT = new DataColumn("WRES_ACCOUNT", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnWRES_ACCOUNT);
            this.columnUserID = new DataColumn("UserID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUserID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectServerSecurityRow(builder); }

        protected override Type GetRowType() { return typeof(ProjectServerSecurityRow); }
    }

    public partial class ProjectServerSecurityRow : DataRow {
        private ProjectServerSecurityDataTable tableProjectServerSecurity;

        internal ProjectServerSecurityRow(DataRowBuilder rb) : base(rb) { this.tableProjectServerSecurity = ((ProjectServerSecurityDataTable)(this.Table)); }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableProjectServerSecurity.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'ProjectServerSecurity' is DBNull.", e); } }
            set { this[this.tableProjectServerSecurity.PersonnelNumberColumn] = value; }
        }
        public Guid ResourceUid {
            get { try { return ((Guid)(this[this.tableProjectServerSecurity.ResourceUidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceUid' in table 'ProjectServerSecurity' is DBNull.", e); } }
            set { this[this.tableProjectServerSecurity.ResourceUidColumn] = value; }
        }
        public string WRES_ACCOUNT {
            get { try { return ((string)(this[this.tableProjectServerSecurity.WRES_ACCOUNTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_ACCOUNT' in table 'ProjectServerSecurity' is DBNull.", e); } }
            set { this[this.tableProjectServerSecurity.WRES_ACCOUNTColumn] = value; }
        }
        public string UserID {
            get { try { return ((string)(this[this.tableProjectServerSecurity.UserIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UserID' in table 'ProjectServerSecurity' is DBNull.", e); } }
            set { this[this.tableProjectServerSecurity.UserIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class Id2ToSecurityGroupDataDataTable : TypedTableBase<Id2ToSecurityGroupDataRow> {
        private DataColumn columnId2ProfileId;
        private DataColumn columnGroupGuid;
        private DataColumn columnGroupName;

        public Id2ToSecurityGroupDataDataTable() {
            this.TableName = "Id2ToSecurityGroupData";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected Id2ToSecurityGroupDataDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn Id2ProfileIdColumn { get { return this.columnId2ProfileId; } }
        public DataColumn GroupGuidColumn { get { return this.columnGroupGuid; } }
        public DataColumn GroupNameColumn { get { return this.columnGroupName; } }

        public int Count { get { return this.Rows.Count; } }

        public Id2ToSecurityGroupDataRow this[int index] { get { return ((Id2ToSecurityGroupDataRow)(this.Rows[index])); } }

        public void AddId2ToSecurityGroupDataRow(Id2ToSecurityGroupDataRow row) { this.Rows.Add(row); }

        public Id2ToSecurityGroupDataRow NewId2ToSecurityGroupDataRow() { return ((Id2ToSecurityGroupDataRow)(this.NewRow())); }

        public override DataTable Clone() {
            Id2ToSecurityGroupDataDataTable cln = ((Id2ToSecurityGroupDataDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new Id2ToSecurityGroupDataDataTable(); }

        internal void InitVars() {
            this.columnId2ProfileId = base.Columns["Id2ProfileId"];
            this.columnGroupGuid = base.Columns["GroupGuid"];
            this.columnGroupName = base.Columns["GroupName"];
        }

        private void InitClass() {
            this.columnId2ProfileId = new DataColumn("Id2ProfileId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnId2ProfileId);
            this.columnGroupGuid = new DataColumn("GroupGuid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnGroupGuid);
            this.columnGroupName = new DataColumn("GroupName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnGroupName);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Id2ToSecurityGroupDataRow(builder); }

        protected override Type GetRowType() { return typeof(Id2ToSecurityGroupDataRow); }
    }

    public partial class Id2ToSecurityGroupDataRow : DataRow {
        private Id2ToSecurityGroupDataDataTable tableId2ToSecurityGroupData;

        internal Id2ToSecurityGroupDataRow(DataRowBuilder rb) : base(rb) { this.tableId2ToSecurityGroupData = ((Id2ToSecurityGroupDataDataTable)(this.Table)); }
        public decimal Id2ProfileId {
            get { try { return ((decimal)(this[this.tableId2ToSecurityGroupData.Id2ProfileIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Id2ProfileId' in table 'Id2ToSecurityGroupData' is DBNull.", e); } }
            set { this[this.tableId2ToSecurityGroupData.Id2ProfileIdColumn] = value; }
        }
        public Guid GroupGuid {
            get { try { return ((Guid)(this[this.tableId2ToSecurityGroupData.GroupGuidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'GroupGuid' in table 'Id2ToSecurityGroupData' is DBNull.", e); } }
            set { this[this.tableId2ToSecurityGroupData.GroupGuidColumn] = value; }
        }
        public string GroupName {
            get { try { return ((string)(this[this.tableId2ToSecurityGroupData.GroupNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'GroupName' in table 'Id2ToSecurityGroupData' is DBNull.", e); } }
            set { this[this.tableId2ToSecurityGroupData.GroupNameColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ExistingProjectAuthorizationDataDataTable : TypedTableBase<ExistingProjectAuthorizationDataRow> {
        private DataColumn columnResourceUid;
        private DataColumn columnEpmProfileID;

        public ExistingProjectAuthorizationDataDataTable() {
            this.TableName = "ExistingProjectAuthorizationData";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ExistingProjectAuthorizationDataDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ResourceUidColumn { get { return this.columnResourceUid; } }
        public DataColumn EpmProfileIDColumn { get { return this.columnEpmProfileID; } }

        public int Count { get { return this.Rows.Count; } }

        public ExistingProjectAuthorizationDataRow this[int index] { get { return ((ExistingProjectAuthorizationDataRow)(this.Rows[index])); } }

        public void AddExistingProjectAuthorizationDataRow(ExistingProjectAuthorizationDataRow row) { this.Rows.Add(row); }

        public ExistingProjectAuthorizationDataRow NewExistingProjectAuthorizationDataRow() { return ((ExistingProjectAuthorizationDataRow)(this.NewRow())); }

        public override DataTable Clone() {
            ExistingProjectAuthorizationDataDataTable cln = ((ExistingProjectAuthorizationDataDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ExistingProjectAuthorizationDataDataTable(); }

        internal void InitVars() {
            this.columnResourceUid = base.Columns["ResourceUid"];
            this.columnEpmProfileID = base.Columns["EpmProfileID"];
        }

        private void InitClass() {
            this.columnResourceUid = new DataColumn("ResourceUid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnResourceUid);
            this.columnEpmProfileID = new DataColumn("EpmProfileID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnEpmProfileID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ExistingProjectAuthorizationDataRow(builder); }

        protected override Type GetRowType() { return typeof(ExistingProjectAuthorizationDataRow); }
    }

    public partial class ExistingProjectAuthorizationDataRow : DataRow {
        private ExistingProjectAuthorizationDataDataTable tableExistingProjectAuthorizationData;

        internal ExistingProjectAuthorizationDataRow(DataRowBuilder rb) : base(rb) { this.tableExistingProjectAuthorizationData = ((ExistingProjectAuthorizationDataDataTable)(this.Table)); }
        public Guid ResourceUid {
            get { try { return ((Guid)(this[this.tableExistingProjectAuthorizationData.ResourceUidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceUid' in table 'ExistingProjectAuthorizationData' is DBNull.", e); } }
            set { this[this.tableExistingProjectAuthorizationData.ResourceUidColumn] = value; }
        }
        public decimal EpmProfileID {
            get { try { return ((decimal)(this[this.tableExistingProjectAuthorizationData.EpmProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EpmProfileID' in table 'ExistingProjectAuthorizationData' is DBNull.", e); } }
            set { this[this.tableExistingProjectAuthorizationData.EpmProfileIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ProjectResourcesDataTable : TypedTableBase<ProjectResourcesRow> {
        private DataColumn columnResourceGuid;
        private DataColumn columnResourceName;
        private DataColumn columnpersonnelNumber;
        private DataColumn columncustomDevPersonnelNumber;
        private DataColumn columnManualEpmUser;

        public ProjectResourcesDataTable() {
            this.TableName = "ProjectResources";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ProjectResourcesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ResourceGuidColumn { get { return this.columnResourceGuid; } }
        public DataColumn ResourceNameColumn { get { return this.columnResourceName; } }
        public DataColumn personnelNumberColumn { get { return this.columnpersonnelNumber; } }
        public DataColumn customDevPersonnelNumberColumn { get { return this.columncustomDevPersonnelNumber; } }
        public DataColumn ManualEpmUserColumn { get { return this.columnManualEpmUser; } }

        public int Count { get { return this.Rows.Count; } }

        public ProjectResourcesRow this[int index] { get { return ((ProjectResourcesRow)(this.Rows[index])); } }

        public void AddProjectResourcesRow(ProjectResourcesRow row) { this.Rows.Add(row); }

        public ProjectResourcesRow NewProjectResourcesRow() { return ((ProjectResourcesRow)(this.NewRow())); }

        public override DataTable Clone() {
            ProjectResourcesDataTable cln = ((ProjectResourcesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ProjectResourcesDataTable(); }

        internal void InitVars() {
            this.columnResourceGuid = base.Columns["ResourceGuid"];
            this.columnResourceName = base.Columns["ResourceName"];
            this.columnpersonnelNumber = base.Columns["personnelNumber"];
            this.columncustomDevPersonnelNumber = base.Columns["customDevPersonnelNumber"];
            this.columnManualEpmUser = base.Columns["ManualEpmUser"];
        }

        private void InitClass() {
            this.columnResourceGuid = new DataColumn("ResourceGuid", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnResourceGuid);
            this.columnResourceName = new DataColumn("ResourceName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnResourceName);
            this.columnpersonnelNumber = new DataColumn("personnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnpersonnelNumber);
            this.columncustomDevPersonnelNumber = new DataColumn("customDevPersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columncustomDevPersonnelNumber);
            this.columnManualEpmUser = new DataColumn("ManualEpmUser", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnManualEpmUser);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProjectResourcesRow(builder); }

        protected override Type GetRowType() { return typeof(ProjectResourcesRow); }
    }

    public partial class ProjectResourcesRow : DataRow {
        private ProjectResourcesDataTable tableProjectResources;

        internal ProjectResourcesRow(DataRowBuilder rb) : base(rb) { this.tableProjectResources = ((ProjectResourcesDataTable)(this.Table)); }
        public Guid ResourceGuid {
            get { try { return ((Guid)(this[this.tableProjectResources.ResourceGuidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceGuid' in table 'ProjectResources' is DBNull.", e); } }
            set { this[this.tableProjectResources.ResourceGuidColumn] = value; }
        }
        public string ResourceName {
            get { try { return ((string)(this[this.tableProjectResources.ResourceNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourceName' in table 'ProjectResources' is DBNull.", e); } }
            set { this[this.tableProjectResources.ResourceNameColumn] = value; }
        }
        public string personnelNumber {
            get { try { return ((string)(this[this.tableProjectResources.personnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'personnelNumber' in table 'ProjectResources' is DBNull.", e); } }
            set { this[this.tableProjectResources.personnelNumberColumn] = value; }
        }
        public string customDevPersonnelNumber {
            get { try { return ((string)(this[this.tableProjectResources.customDevPersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'customDevPersonnelNumber' in table 'ProjectResources' is DBNull.", e); } }
            set { this[this.tableProjectResources.customDevPersonnelNumberColumn] = value; }
        }
        public bool ManualEpmUser {
            get { try { return ((bool)(this[this.tableProjectResources.ManualEpmUserColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ManualEpmUser' in table 'ProjectResources' is DBNull.", e); } }
            set { this[this.tableProjectResources.ManualEpmUserColumn] = value; }
        }
        public bool IscustomDevPersonnelNumberNull() { return this.IsNull(this.tableProjectResources.customDevPersonnelNumberColumn); }
        public bool IsManualEpmUserNull() { return this.IsNull(this.tableProjectResources.ManualEpmUserColumn); }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceAssignmentsDataTable : TypedTableBase<ResourceAssignmentsRow> {
        private DataColumn columnPersonnelNumber;
        private DataColumn columnOBSName;
        private DataColumn columnStartDate;
        private DataColumn columnEndDate;
        private DataColumn columnRESOURCEUID;
        private DataColumn columnCreated;

        public ResourceAssignmentsDataTable() {
            this.TableName = "ResourceAssignments";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ResourceAssignmentsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn OBSNameColumn { get { return this.columnOBSName; } }
        public DataColumn StartDateColumn { get { return this.columnStartDate; } }
        public DataColumn EndDateColumn { get { return this.columnEndDate; } }
        public DataColumn RESOURCEUIDColumn { get { return this.columnRESOURCEUID; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }

        public int Count { get { return this.Rows.Count; } }

        public ResourceAssignmentsRow this[int index] { get { return ((ResourceAssignmentsRow)(this.Rows[index])); } }

        public void AddResourceAssignmentsRow(ResourceAssignmentsRow row) { this.Rows.Add(row); }

        public ResourceAssignmentsRow NewResourceAssignmentsRow() { return ((ResourceAssignmentsRow)(this.NewRow())); }

        public override DataTable Clone() {
            ResourceAssignmentsDataTable cln = ((ResourceAssignmentsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ResourceAssignmentsDataTable(); }

        internal void InitVars() {
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnOBSName = base.Columns["OBSName"];
            this.columnStartDate = base.Columns["StartDate"];
            this.columnEndDate = base.Columns["EndDate"];
            this.columnRESOURCEUID = base.Columns["RESOURCEUID"];
            this.columnCreated = base.Columns["Created"];
        }

        private void InitClass() {
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnOBSName = new DataColumn("OBSName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSName);
            this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDate);
            this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate);
            this.columnRESOURCEUID = new DataColumn("RESOURCEUID", typeof(Guid), null, MappingType.Element);
            base.Columns.Add(this.columnRESOURCEUID);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceAssignmentsRow(builder); }

        protected override Type GetRowType() { return typeof(ResourceAssignmentsRow); }
    }

    public partial class ResourceAssignmentsRow : DataRow {
        private ResourceAssignmentsDataTable tableResourceAssignments;

        internal ResourceAssignmentsRow(DataRowBuilder rb) : base(rb) { this.tableResourceAssignments = ((ResourceAssignmentsDataTable)(this.Table)); }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableResourceAssignments.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'ResourceAssignments' is DBNull.", e); } }
            set { this[this.tableResourceAssignments.PersonnelNumberColumn] = value; }
        }
        public string OBSName {
            get { try { return ((string)(this[this.tableResourceAssignments.OBSNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSName' in table 'ResourceAssignments' is DBNull.", e); } }
            set { this[this.tableResourceAssignments.OBSNameColumn] = value; }
        }
        public DateTime StartDate {
            get { try { return ((DateTime)(this[this.tableResourceAssignments.StartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDate' in table 'ResourceAssignments' is DBNull.", e); } }
            set { this[this.tableResourceAssignments.StartDateColumn] = value; }
        }
        public DateTime EndDate {
            get { try { return ((DateTime)(this[this.tableResourceAssignments.EndDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate' in table 'ResourceAssignments' is DBNull.", e); } }
            set { this[this.tableResourceAssignments.EndDateColumn] = value; }
        }
        public Guid RESOURCEUID {
            get { try { return ((Guid)(this[this.tableResourceAssignments.RESOURCEUIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RESOURCEUID' in table 'ResourceAssignments' is DBNull.", e); } }
            set { this[this.tableResourceAssignments.RESOURCEUIDColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableResourceAssignments.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'ResourceAssignments' is DBNull.", e); } }
            set { this[this.tableResourceAssignments.CreatedColumn] = value; }
        }
        public bool IsRESOURCEUIDNull() { return this.IsNull(this.tableResourceAssignments.RESOURCEUIDColumn); }
    }

}
