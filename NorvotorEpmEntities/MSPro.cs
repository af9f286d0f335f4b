// Typed DataTables of the MSPro area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.MSPro {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class RibbonTabDataTable : TypedTableBase<RibbonTabRow> {
        private DataColumn columnRibbonId;
        private DataColumn columnLabel;
        private DataColumn columnInsertBefore;

        public RibbonTabDataTable() {
            this.TableName = "RibbonTab";
            this.Namespace = "http://norvotor.cz/MSPro.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected RibbonTabDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn RibbonIdColumn { get { return this.columnRibbonId; } }
        public DataColumn LabelColumn { get { return this.columnLabel; } }
        public DataColumn InsertBeforeColumn { get { return this.columnInsertBefore; } }

        public int Count { get { return this.Rows.Count; } }

        public RibbonTabRow this[int index] { get { return ((RibbonTabRow)(this.Rows[index])); } }

        public void AddRibbonTabRow(RibbonTabRow row) { this.Rows.Add(row); }

        public RibbonTabRow NewRibbonTabRow() { return ((RibbonTabRow)(this.NewRow())); }

        public override DataTable Clone() {
            RibbonTabDataTable cln = ((RibbonTabDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new RibbonTabDataTable(); }

        internal void InitVars() {
            this.columnRibbonId = base.Columns["RibbonId"];
            this.columnLabel = base.Columns["Label"];
            this.columnInsertBefore = base.Columns["InsertBefore"];
        }

        private void InitClass() {
            this.columnRibbonId = new DataColumn("RibbonId", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnRibbonId);
            this.columnLabel = new DataColumn("Label", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLabel);
            this.columnInsertBefore = new DataColumn("InsertBefore", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnInsertBefore);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RibbonTabRow(builder); }

        protected override Type GetRowType() { return typeof(RibbonTabRow); }
    }

    public partial class RibbonTabRow : DataRow {
        private RibbonTabDataTable tableRibbonTab;

        internal RibbonTabRow(DataRowBuilder rb) : base(rb) { this.tableRibbonTab = ((RibbonTabDataTable)(this.Table)); }
        public string RibbonId {
            get { try { return ((string)(this[this.tableRibbonTab.RibbonIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RibbonId' in table 'RibbonTab' is DBNull.", e); } }
            set { this[this.tableRibbonTab.RibbonIdColumn] = value; }
        }
        public string Label {
            get { try { return ((string)(this[this.tableRibbonTab.LabelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Label' in table 'RibbonTab' is DBNull.", e); } }
            set { this[this.tableRibbonTab.LabelColumn] = value; }
        }
        public string InsertBefore {
            get { try { return ((string)(this[this.tableRibbonTab.InsertBeforeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'InsertBefore' in table 'RibbonTab' is DBNull.", e); } }
            set { this[this.tableRibbonTab.InsertBeforeColumn] = value; }
        }

        public bool IsInsertBeforeNull() { return this.IsNull(this.tableRibbonTab.InsertBeforeColumn); }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class RibbonGroupDataTable : TypedTableBase<RibbonGroupRow> {
        private DataColumn columnGroupId;
        private DataColumn columnLabel;

        public RibbonGroupDataTable() {
            this.TableName = "RibbonGroup";
            this.Namespace = "http://norvotor.cz/MSPro.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected RibbonGroupDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn GroupIdColumn { get { return this.columnGroupId; } }
        public DataColumn LabelColumn { get { return this.columnLabel; } }

        public int Count { get { return this.Rows.Count; } }

        public RibbonGroupRow this[int index] { get { return ((RibbonGroupRow)(this.Rows[index])); } }

        public void AddRibbonGroupRow(RibbonGroupRow row) { this.Rows.Add(row); }

        public RibbonGroupRow NewRibbonGroupRow() { return ((RibbonGroupRow)(this.NewRow())); }

        public override DataTable Clone() {
            RibbonGroupDataTable cln = ((RibbonGroupDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new RibbonGroupDataTable(); }

        internal void InitVars() {
            this.columnGroupId = base.Columns["GroupId"];
            this.columnLabel = base.Columns["Label"];
        }

        private void InitClass() {
            this.columnGroupId = new DataColumn("GroupId", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnGroupId);
            this.columnLabel = new DataColumn("Label", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLabel);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RibbonGroupRow(builder); }

        protected override Type GetRowType() { return typeof(RibbonGroupRow); }
    }

    public partial class RibbonGroupRow : DataRow {
        private RibbonGroupDataTable tableRibbonGroup;

        internal RibbonGroupRow(DataRowBuilder rb) : base(rb) { this.tableRibbonGroup = ((RibbonGroupDataTable)(this.Table)); }
        public string GroupId {
            get { try { return ((string)(this[this.tableRibbonGroup.GroupIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'GroupId' in table 'RibbonGroup' is DBNull.", e); } }
            set { this[this.tableRibbonGroup.GroupIdColumn] = value; }
        }
        public string Label {
            get { try { return ((string)(this[this.tableRibbonGroup.LabelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Label' in table 'RibbonGroup' is DBNull.", e); } }
            set { this[this.tableRibbonGroup.LabelColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class RibbonButtonDataTable : TypedTableBase<RibbonButtonRow> {
        private DataColumn columnButtonId;
        private DataColumn columnLabel;
        private DataColumn columnScreenTip;
        private DataColumn columnControlSize;
        private DataColumn columnAction;
        private DataColumn columnImage;

        public RibbonButtonDataTable() {
            this.TableName = "RibbonButton";
            this.Namespace = "http://norvotor.cz/MSPro.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected RibbonButtonDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ButtonIdColumn { get { return this.columnButtonId; } }
        public DataColumn LabelColumn { get { return this.columnLabel; } }
        public DataColumn ScreenTipColumn { get { return this.columnScreenTip; } }
        public DataColumn ControlSizeColumn { get { return this.columnControlSize; } }
        public DataColumn ActionColumn { get { return this.columnAction; } }
        public DataColumn ImageColumn { get { return this.columnImage; } }

        public int Count { get { return this.Rows.Count; } }

        public RibbonButtonRow this[int index] { get { return ((RibbonButtonRow)(this.Rows[index])); } }

        public void AddRibbonButtonRow(RibbonButtonRow row) { this.Rows.Add(row); }

        public RibbonButtonRow NewRibbonButtonRow() { return ((RibbonButtonRow)(this.NewRow())); }

        public override DataTable Clone() {
            RibbonButtonDataTable cln = ((RibbonButtonDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new RibbonButtonDataTable(); }

        internal void InitVars() {
            this.columnButtonId = base.Columns["ButtonId"];
            this.columnLabel = base.Columns["Label"];
            this.columnScreenTip = base.Columns["ScreenTip"];
            this.columnControlSize = base.Columns["ControlSize"];
            this.columnAction = base.Columns["Action"];
            this.columnImage = base.Columns["Image"];
        }

        private void InitClass() {
            this.columnButtonId = new DataColumn("ButtonId", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnButtonId);
            this.columnLabel = new DataColumn("Label", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLabel);
            this.columnScreenTip = new DataColumn("ScreenTip", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnScreenTip);
            this.columnControlSize = new DataColumn("ControlSize", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnControlSize);
            this.columnAction = new DataColumn("Action", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnAction);
            this.columnImage = new DataColumn("Image", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnImage);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RibbonButtonRow(builder); }

        protected override Type GetRowType() { return typeof(RibbonButtonRow); }
    }

    public partial class RibbonButtonRow : DataRow {
        private RibbonButtonDataTable tableRibbonButton;

        internal RibbonButtonRow(DataRowBuilder rb) : base(rb) { this.tableRibbonButton = ((RibbonButtonDataTable)(this.Table)); }
        public string ButtonId {
            get { try { return ((string)(this[this.tableRibbonButton.ButtonIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ButtonId' in table 'RibbonButton' is DBNull.", e); } }
            set { this[this.tableRibbonButton.ButtonIdColumn] = value; }
        }
        public string Label {
            get { try { return ((string)(this[this.tableRibbonButton.LabelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Label' in table 'RibbonButton' is DBNull.", e); } }
            set { this[this.tableRibbonButton.LabelColumn] = value; }
        }
        public string ScreenTip {
            get { try { return ((string)(this[this.tableRibbonButton.ScreenTipColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ScreenTip' in table 'RibbonButton' is DBNull.", e); } }
            set { this[this.tableRibbonButton.ScreenTipColumn] = value; }
        }
        public string ControlSize {
            get { try { return ((string)(this[this.tableRibbonButton.ControlSizeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ControlSize' in table 'RibbonButton' is DBNull.", e); } }
            set { this[this.tableRibbonButton.ControlSizeColumn] = value; }
        }
        public string Action {
            get { try { return ((string)(this[this.tableRibbonButton.ActionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Action' in table 'RibbonButton' is DBNull.", e); } }
            set { this[this.tableRibbonButton.ActionColumn] = value; }
        }
        public string Image {
            get { try { return ((string)(this[this.tableRibbonButton.ImageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Image' in table 'RibbonButton' is DBNull.", e); } }
            set { this[this.tableRibbonButton.ImageColumn] = value; }
        }

        public bool IsLabelNull() { return this.IsNull(this.tableRibbonButton.LabelColumn); }

        public bool IsImageNull() { return this.IsNull(this.tableRibbonButton.ImageColumn); }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class AdminMessagesDataTable : TypedTableBase<AdminMessagesRow> {
        private DataColumn columnMsgId;
        private DataColumn columnTitle;
        private DataColumn columnMessage;
        private DataColumn columnStartDate;
        private DataColumn columnEndDate;
        private DataColumn columnInterval;

        public AdminMessagesDataTable() {
            this.TableName = "AdminMessages";
            this.Namespace = "http://norvotor.cz/MSPro.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected AdminMessagesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn MsgIdColumn { get { return this.columnMsgId; } }
        public DataColumn TitleColumn { get { return this.columnTitle; } }
        public DataColumn MessageColumn { get { return this.columnMessage; } }
        public DataColumn StartDateColumn { get { return this.columnStartDate; } }
        public DataColumn EndDateColumn { get { return this.columnEndDate; } }
        public DataColumn IntervalColumn { get { return this.columnInterval; } }

        public int Count { get { return this.Rows.Count; } }

        public AdminMessagesRow this[int index] { get { return ((AdminMessagesRow)(this.Rows[index])); } }

        public void AddAdminMessagesRow(AdminMessagesRow row) { this.Rows.Add(row); }

        public AdminMessagesRow NewAdminMessagesRow() { return ((AdminMessagesRow)(this.NewRow())); }

        public override DataTable Clone() {
            AdminMessagesDataTable cln = ((AdminMessagesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new AdminMessagesDataTable(); }

        internal void InitVars() {
            this.columnMsgId = base.Columns["MsgId"];
            this.columnTitle = base.Columns["Title"];
            this.columnMessage = base.Columns["Message"];
            this.columnStartDate = base.Columns["StartDate"];
            this.columnEndDate = base.Columns["EndDate"];
            this.columnInterval = base.Columns["Interval"];
        }

        private void InitClass() {
            this.columnMsgId = new DataColumn("MsgId", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnMsgId);
            this.columnTitle = new DataColumn("Title", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnTitle);
            this.columnMessage = new DataColumn("Message", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnMessage);
            this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDate);
            this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate);
            this.columnInterval = new DataColumn("Interval", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnInterval);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AdminMessagesRow(builder); }

        protected override Type GetRowType() { return typeof(AdminMessagesRow); }
    }

    public partial class AdminMessagesRow : DataRow {
        private AdminMessagesDataTable tableAdminMessages;

        internal AdminMessagesRow(DataRowBuilder rb) : base(rb) { this.tableAdminMessages = ((AdminMessagesDataTable)(this.Table)); }
        public decimal MsgId {
            get { try { return ((decimal)(this[this.tableAdminMessages.MsgIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MsgId' in table 'AdminMessages' is DBNull.", e); } }
            set { this[this.tableAdminMessages.MsgIdColumn] = value; }
        }
        public string Title {
            get { try { return ((string)(this[this.tableAdminMessages.TitleColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Title' in table 'AdminMessages' is DBNull.", e); } }
            set { this[this.tableAdminMessages.TitleColumn] = value; }
        }
        public string Message {
            get { try { return ((string)(this[this.tableAdminMessages.MessageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Message' in table 'AdminMessages' is DBNull.", e); } }
            set { this[this.tableAdminMessages.MessageColumn] = value; }
        }
        public DateTime StartDate {
            get { try { return ((DateTime)(this[this.tableAdminMessages.StartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDate' in table 'AdminMessages' is DBNull.", e); } }
            set { this[this.tableAdminMessages.StartDateColumn] = value; }
        }
        public DateTime EndDate {
            get { try { return ((DateTime)(this[this.tableAdminMessages.EndDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate' in table 'AdminMessages' is DBNull.", e); } }
            set { this[this.tableAdminMessages.EndDateColumn] = value; }
        }
        public decimal Interval {
            get { try { return ((decimal)(this[this.tableAdminMessages.IntervalColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Interval' in table 'AdminMessages' is DBNull.", e); } }
            set { this[this.tableAdminMessages.IntervalColumn] = value; }
        }
    }

}
