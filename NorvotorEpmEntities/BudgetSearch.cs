// Typed DataTables of the BudgetSearch area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.BudgetSearch {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class SettingsDataTable : TypedTableBase<SettingsRow> {
        private DataColumn columnScreenMinSizeX;
        private DataColumn columnScreenMinSizeY;
        private DataColumn columnGridTopXQueryResult;
        private DataColumn columnDefaultSortColumn;
        private DataColumn columnSortType;

        public SettingsDataTable() {
            this.TableName = "Settings";
            this.Namespace = "http://norvotor.cz/BudgetSearch.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected SettingsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ScreenMinSizeXColumn { get { return this.columnScreenMinSizeX; } }
        public DataColumn ScreenMinSizeYColumn { get { return this.columnScreenMinSizeY; } }
        public DataColumn GridTopXQueryResultColumn { get { return this.columnGridTopXQueryResult; } }
        public DataColumn DefaultSortColumnColumn { get { return this.columnDefaultSortColumn; } }
        public DataColumn SortTypeColumn { get { return this.columnSortType; } }

        public int Count { get { return this.Rows.Count; } }

        public SettingsRow this[int index] { get { return ((SettingsRow)(this.Rows[index])); } }

        public void AddSettingsRow(SettingsRow row) { this.Rows.Add(row); }

        public SettingsRow NewSettingsRow() { return ((SettingsRow)(this.NewRow())); }

        public override DataTable Clone() {
            SettingsDataTable cln = ((SettingsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new SettingsDataTable(); }

        internal void InitVars() {
            this.columnScreenMinSizeX = base.Columns["ScreenMinSizeX"];
            this.columnScreenMinSizeY = base.Columns["ScreenMinSizeY"];
            this.columnGridTopXQueryResult = base.Columns["GridTopXQueryResult"];
            this.columnDefaultSortColumn = base.Columns["DefaultSortColumn"];
            this.columnSortType = base.Columns["SortType"];
        }

        private void InitClass() {
            this.columnScreenMinSizeX = new DataColumn("ScreenMinSizeX", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnScreenMinSizeX);
            this.columnScreenMinSizeY = new DataColumn("ScreenMinSizeY", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnScreenMinSizeY);
            this.columnGridTopXQueryResult = new DataColumn("GridTopXQueryResult", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnGridTopXQueryResult);
            this.columnDefaultSortColumn = new DataColumn("DefaultSortColumn", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDefaultSortColumn);
            this.columnSortType = new DataColumn("SortType", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSortType);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SettingsRow(builder); }

        protected override Type GetRowType() { return typeof(SettingsRow); }
    }

    public partial class SettingsRow : DataRow {
        private SettingsDataTable tableSettings;

        internal SettingsRow(DataRowBuilder rb) : base(rb) { this.tableSettings = ((SettingsDataTable)(this.Table)); }
        public int ScreenMinSizeX {
            get { try { return ((int)(this[this.tableSettings.ScreenMinSizeXColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ScreenMinSizeX' in table 'Settings' is DBNull.", e); } }
            set { this[this.tableSettings.ScreenMinSizeXColumn] = value; }
        }
        public int ScreenMinSizeY {
            get { try { return ((int)(this[this.tableSettings.ScreenMinSizeYColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ScreenMinSizeY' in table 'Settings' is DBNull.", e); } }
            set { this[this.tableSettings.ScreenMinSizeYColumn] = value; }
        }
        public int GridTopXQueryResult {
            get { try { return ((int)(this[this.tableSettings.GridTopXQueryResultColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'GridTopXQueryResult' in table 'Settings' is DBNull.", e); } }
            set { this[this.tableSettings.GridTopXQueryResultColumn] = value; }
        }
        public string DefaultSortColumn {
            get { try { return ((string)(this[this.tableSettings.DefaultSortColumnColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DefaultSortColumn' in table 'Settings' is DBNull.", e); } }
            set { this[this.tableSettings.DefaultSortColumnColumn] = value; }
        }
        public string SortType {
            get { try { return ((string)(this[this.tableSettings.SortTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SortType' in table 'Settings' is DBNull.", e); } }
            set { this[this.tableSettings.SortTypeColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class LabelsDataTable : TypedTableBase<LabelsRow> {
        private DataColumn columnName;
        private DataColumn columnCaption;
        private DataColumn columnVisible;

        public LabelsDataTable() {
            this.TableName = "Labels";
            this.Namespace = "http://norvotor.cz/BudgetSearch.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected LabelsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn NameColumn { get { return this.columnName; } }
        public DataColumn CaptionColumn { get { return this.columnCaption; } }
        public DataColumn VisibleColumn { get { return this.columnVisible; } }

        public int Count { get { return this.Rows.Count; } }

        public LabelsRow this[int index] { get { return ((LabelsRow)(this.Rows[index])); } }

        public void AddLabelsRow(LabelsRow row) { this.Rows.Add(row); }

        public LabelsRow NewLabelsRow() { return ((LabelsRow)(this.NewRow())); }

        public override DataTable Clone() {
            LabelsDataTable cln = ((LabelsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new LabelsDataTable(); }

        internal void InitVars() {
            this.columnName = base.Columns["Name"];
            this.columnCaption = base.Columns["Caption"];
            this.columnVisible = base.Columns["Visible"];
        }

        private void InitClass() {
            this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnName);
            this.columnCaption = new DataColumn("Caption", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCaption);
            this.columnVisible = new DataColumn("Visible", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnVisible);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LabelsRow(builder); }

        protected override Type GetRowType() { return typeof(LabelsRow); }
    }

    public partial class LabelsRow : DataRow {
        private LabelsDataTable tableLabels;

        internal LabelsRow(DataRowBuilder rb) : base(rb) { this.tableLabels = ((LabelsDataTable)(this.Table)); }
        public string Name {
            get { try { return ((string)(this[this.tableLabels.NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'Labels' is DBNull.", e); } }
            set { this[this.tableLabels.NameColumn] = value; }
        }
        public string Caption {
            get { try { return ((string)(this[this.tableLabels.CaptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Caption' in table 'Labels' is DBNull.", e); } }
            set { this[this.tableLabels.CaptionColumn] = value; }
        }
        public bool Visible {
            get { try { return ((bool)(this[this.tableLabels.VisibleColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Visible' in table 'Labels' is DBNull.", e); } }
            set { this[this.tableLabels.VisibleColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class GridLayoutDataTable : TypedTableBase<GridLayoutRow> {
        private DataColumn columnName;
        private DataColumn columnLabel;
        private DataColumn columnWidth;
        private DataColumn columnVisible;
        private DataColumn columnPosition;

        public GridLayoutDataTable() {
            this.TableName = "GridLayout";
            this.Namespace = "http://norvotor.cz/BudgetSearch.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected GridLayoutDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn NameColumn { get { return this.columnName; } }
        public DataColumn LabelColumn { get { return this.columnLabel; } }
        public DataColumn WidthColumn { get { return this.columnWidth; } }
        public DataColumn VisibleColumn { get { return this.columnVisible; } }
        public DataColumn PositionColumn { get { return this.columnPosition; } }

        public int Count { get { return this.Rows.Count; } }

        public GridLayoutRow this[int index] { get { return ((GridLayoutRow)(this.Rows[index])); } }

        public void AddGridLayoutRow(GridLayoutRow row) { this.Rows.Add(row); }

        public GridLayoutRow NewGridLayoutRow() { return ((GridLayoutRow)(this.NewRow())); }

        public override DataTable Clone() {
            GridLayoutDataTable cln = ((GridLayoutDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new GridLayoutDataTable(); }

        internal void InitVars() {
            this.columnName = base.Columns["Name"];
            this.columnLabel = base.Columns["Label"];
            this.columnWidth = base.Columns["Width"];
            this.columnVisible = base.Columns["Visible"];
            this.columnPosition = base.Columns["Position"];
        }

        private void InitClass() {
            this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnName);
            this.columnLabel = new DataColumn("Label", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLabel);
            this.columnWidth = new DataColumn("Width", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnWidth);
            this.columnVisible = new DataColumn("Visible", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnVisible);
            this.columnPosition = new DataColumn("Position", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnPosition);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GridLayoutRow(builder); }

        protected override Type GetRowType() { return typeof(GridLayoutRow); }
    }

    public partial class GridLayoutRow : DataRow {
        private GridLayoutDataTable tableGridLayout;

        internal GridLayoutRow(DataRowBuilder rb) : base(rb) { this.tableGridLayout = ((GridLayoutDataTable)(this.Table)); }
        public string Name {
            get { try { return ((string)(this[this.tableGridLayout.NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'GridLayout' is DBNull.", e); } }
            set { this[this.tableGridLayout.NameColumn] = value; }
        }
        public string Label {
            get { try { return ((string)(this[this.tableGridLayout.LabelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Label' in table 'GridLayout' is DBNull.", e); } }
            set { this[this.tableGridLayout.LabelColumn] = value; }
        }
        public int Width {
            get { try { return ((int)(this[this.tableGridLayout.WidthColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Width' in table 'GridLayout' is DBNull.", e); } }
            set { this[this.tableGridLayout.WidthColumn] = value; }
        }
        public bool Visible {
            get { try { return ((bool)(this[this.tableGridLayout.VisibleColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Visible' in table 'GridLayout' is DBNull.", e); } }
            set { this[this.tableGridLayout.VisibleColumn] = value; }
        }
        public int Position {
            get { try { return ((int)(this[this.tableGridLayout.PositionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Position' in table 'GridLayout' is DBNull.", e); } }
            set { this[this.tableGridLayout.PositionColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class BudgetCodeDataTable : TypedTableBase<BudgetCodeRow> {
        private DataColumn columnBudgetCodeName;
        private DataColumn columnTimeRegistrationStatus;
        private DataColumn columnStartDate;
        private DataColumn columnEndDate;
        private DataColumn columnResponsible;
        private DataColumn columnLevel;
        private DataColumn columnDescription;
        private DataColumn columnSteeringCommitteeName;
        private DataColumn columnStatusDescription;
        private DataColumn columnStatusPresentation;
        private DataColumn columnCheckBudget;
        private DataColumn columnResourcePlanner;

        public BudgetCodeDataTable() {
            this.TableName = "BudgetCode";
            this.Namespace = "http://norvotor.cz/BudgetSearch.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected BudgetCodeDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }
        public DataColumn TimeRegistrationStatusColumn { get { return this.columnTimeRegistrationStatus; } }
        public DataColumn StartDateColumn { get { return this.columnStartDate; } }
        public DataColumn EndDateColumn { get { return this.columnEndDate; } }
        public DataColumn ResponsibleColumn { get { return this.columnResponsible; } }
        public DataColumn LevelColumn { get { return this.columnLevel; } }
        public DataColumn DescriptionColumn { get { return this.columnDescription; } }
        public DataColumn SteeringCommitteeNameColumn { get { return this.columnSteeringCommitteeName; } }
        public DataColumn StatusDescriptionColumn { get { return this.columnStatusDescription; } }
        public DataColumn StatusPresentationColumn { get { return this.columnStatusPresentation; } }
        public DataColumn CheckBudgetColumn { get { return this.columnCheckBudget; } }
        public DataColumn ResourcePlannerColumn { get { return this.columnResourcePlanner; } }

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
            this.columnTimeRegistrationStatus = base.Columns["TimeRegistrationStatus"];
            this.columnStartDate = base.Columns["StartDate"];
            this.columnEndDate = base.Columns["EndDate"];
            this.columnResponsible = base.Columns["Responsible"];
            this.columnLevel = base.Columns["Level"];
            this.columnDescription = base.Columns["Description"];
            this.columnSteeringCommitteeName = base.Columns["SteeringCommitteeName"];
            this.columnStatusDescription = base.Columns["StatusDescription"];
            this.columnStatusPresentation = base.Columns["StatusPresentation"];
            this.columnCheckBudget = base.Columns["CheckBudget"];
            this.columnResourcePlanner = base.Columns["ResourcePlanner"];
        }

        private void InitClass() {
            this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnBudgetCodeName);
            this.columnTimeRegistrationStatus = new DataColumn("TimeRegistrationStatus", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTimeRegistrationStatus);
            this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDate);
            this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate);
            this.columnResponsible = new DataColumn("Responsible", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnResponsible);
            this.columnLevel = new DataColumn("Level", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLevel);
            this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDescription);
            this.columnSteeringCommitteeName = new DataColumn("SteeringCommitteeName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSteeringCommitteeName);
            this.columnStatusDescription = new DataColumn("StatusDescription", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStatusDescription);
            this.columnStatusPresentation = new DataColumn("StatusPresentation", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnStatusPresentation);
            this.columnCheckBudget = new DataColumn("CheckBudget", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnCheckBudget);
            this.columnResourcePlanner = new DataColumn("ResourcePlanner", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnResourcePlanner);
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
        public string TimeRegistrationStatus {
            get { try { return ((string)(this[this.tableBudgetCode.TimeRegistrationStatusColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TimeRegistrationStatus' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.TimeRegistrationStatusColumn] = value; }
        }
        public DateTime StartDate {
            get { try { return ((DateTime)(this[this.tableBudgetCode.StartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDate' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.StartDateColumn] = value; }
        }
        public DateTime EndDate {
            get { try { return ((DateTime)(this[this.tableBudgetCode.EndDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.EndDateColumn] = value; }
        }
        public string Responsible {
            get { try { return ((string)(this[this.tableBudgetCode.ResponsibleColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Responsible' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.ResponsibleColumn] = value; }
        }
        public int Level {
            get { try { return ((int)(this[this.tableBudgetCode.LevelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Level' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.LevelColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableBudgetCode.DescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.DescriptionColumn] = value; }
        }
        public string SteeringCommitteeName {
            get { try { return ((string)(this[this.tableBudgetCode.SteeringCommitteeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SteeringCommitteeName' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.SteeringCommitteeNameColumn] = value; }
        }
        public string StatusDescription {
            get { try { return ((string)(this[this.tableBudgetCode.StatusDescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusDescription' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.StatusDescriptionColumn] = value; }
        }
        public string StatusPresentation {
            get { try { return ((string)(this[this.tableBudgetCode.StatusPresentationColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StatusPresentation' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.StatusPresentationColumn] = value; }
        }
        public string CheckBudget {
            get { try { return ((string)(this[this.tableBudgetCode.CheckBudgetColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CheckBudget' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.CheckBudgetColumn] = value; }
        }
        public string ResourcePlanner {
            get { try { return ((string)(this[this.tableBudgetCode.ResourcePlannerColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ResourcePlanner' in table 'BudgetCode' is DBNull.", e); } }
            set { this[this.tableBudgetCode.ResourcePlannerColumn] = value; }
        }

        public bool IsTimeRegistrationStatusNull() { return this.IsNull(this.tableBudgetCode.TimeRegistrationStatusColumn); }

        public bool IsStartDateNull() { return this.IsNull(this.tableBudgetCode.StartDateColumn); }

        public bool IsEndDateNull() { return this.IsNull(this.tableBudgetCode.EndDateColumn); }

        public bool IsResponsibleNull() { return this.IsNull(this.tableBudgetCode.ResponsibleColumn); }

        public bool IsLevelNull() { return this.IsNull(this.tableBudgetCode.LevelColumn); }

        public bool IsDescriptionNull() { return this.IsNull(this.tableBudgetCode.DescriptionColumn); }

        public bool IsSteeringCommitteeNameNull() { return this.IsNull(this.tableBudgetCode.SteeringCommitteeNameColumn); }

        public bool IsStatusDescriptionNull() { return this.IsNull(this.tableBudgetCode.StatusDescriptionColumn); }

        public bool IsStatusPresentationNull() { return this.IsNull(this.tableBudgetCode.StatusPresentationColumn); }

        public bool IsCheckBudgetNull() { return this.IsNull(this.tableBudgetCode.CheckBudgetColumn); }

        public bool IsResourcePlannerNull() { return this.IsNull(this.tableBudgetCode.ResourcePlannerColumn); }
    }

}
