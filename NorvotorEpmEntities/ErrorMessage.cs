// Typed DataTables of the ErrorMessage area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.ErrorMessage {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class PwaValidationMessageDataTable : TypedTableBase<PwaValidationMessageRow> {
        private DataColumn columnMessageName;
        private DataColumn columnLcId;
        private DataColumn columnAssignment;
        private DataColumn columnMessage;

        public PwaValidationMessageDataTable() {
            this.TableName = "PwaValidationMessage";
            this.Namespace = "http://norvotor.cz/ErrorMessage.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected PwaValidationMessageDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn MessageNameColumn { get { return this.columnMessageName; } }
        public DataColumn LcIdColumn { get { return this.columnLcId; } }
        public DataColumn AssignmentColumn { get { return this.columnAssignment; } }
        public DataColumn MessageColumn { get { return this.columnMessage; } }

        public int Count { get { return this.Rows.Count; } }

        public PwaValidationMessageRow this[int index] { get { return ((PwaValidationMessageRow)(this.Rows[index])); } }

        public void AddPwaValidationMessageRow(PwaValidationMessageRow row) { this.Rows.Add(row); }

        public PwaValidationMessageRow NewPwaValidationMessageRow() { return ((PwaValidationMessageRow)(this.NewRow())); }

        public override DataTable Clone() {
            PwaValidationMessageDataTable cln = ((PwaValidationMessageDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new PwaValidationMessageDataTable(); }

        internal void InitVars() {
            this.columnMessageName = base.Columns["MessageName"];
            this.columnLcId = base.Columns["LcId"];
            this.columnAssignment = base.Columns["Assignment"];
            this.columnMessage = base.Columns["Message"];
        }

        private void InitClass() {
            this.columnMessageName = new DataColumn("MessageName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnMessageName);
            this.columnLcId = new DataColumn("LcId", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLcId);
            this.columnAssignment = new DataColumn("Assignment", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnAssignment);
            this.columnMessage = new DataColumn("Message", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnMessage);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PwaValidationMessageRow(builder); }

        protected override Type GetRowType() { return typeof(PwaValidationMessageRow); }
    }

    public partial class PwaValidationMessageRow : DataRow {
        private PwaValidationMessageDataTable tablePwaValidationMessage;

        internal PwaValidationMessageRow(DataRowBuilder rb) : base(rb) { this.tablePwaValidationMessage = ((PwaValidationMessageDataTable)(this.Table)); }
        public string MessageName {
            get { try { return ((string)(this[this.tablePwaValidationMessage.MessageNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MessageName' in table 'PwaValidationMessage' is DBNull.", e); } }
            set { this[this.tablePwaValidationMessage.MessageNameColumn] = value; }
        }
        public int LcId {
            get { try { return ((int)(this[this.tablePwaValidationMessage.LcIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LcId' in table 'PwaValidationMessage' is DBNull.", e); } }
            set { this[this.tablePwaValidationMessage.LcIdColumn] = value; }
        }
        public string Assignment {
            get { try { return ((string)(this[this.tablePwaValidationMessage.AssignmentColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Assignment' in table 'PwaValidationMessage' is DBNull.", e); } }
            set { this[this.tablePwaValidationMessage.AssignmentColumn] = value; }
        }
        public string Message {
            get { try { return ((string)(this[this.tablePwaValidationMessage.MessageColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Message' in table 'PwaValidationMessage' is DBNull.", e); } }
            set { this[this.tablePwaValidationMessage.MessageColumn] = value; }
        }
    }

}
