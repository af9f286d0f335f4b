// Typed DataTables of the MisNORVOTOR area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.MisNORVOTOR {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ObsDataTable : TypedTableBase<ObsRow> {
        private DataColumn columnOBSName;
        private DataColumn columnDescription;
        private DataColumn columnLevel;
        private DataColumn columnStartDate;
        private DataColumn columnEndDate;
        private DataColumn columnArchive;
        private DataColumn columnIsValid;
        private DataColumn columnIsLeaf;
        private DataColumn columnModified;
        private DataColumn columnCreated;

        public ObsDataTable() {
            this.TableName = "Obs";
            this.Namespace = "http://norvotor.cz/MisNORVOTOR.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ObsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn OBSNameColumn { get { return this.columnOBSName; } }
        public DataColumn DescriptionColumn { get { return this.columnDescription; } }
        public DataColumn LevelColumn { get { return this.columnLevel; } }
        public DataColumn StartDateColumn { get { return this.columnStartDate; } }
        public DataColumn EndDateColumn { get { return this.columnEndDate; } }
        public DataColumn ArchiveColumn { get { return this.columnArchive; } }
        public DataColumn IsValidColumn { get { return this.columnIsValid; } }
        public DataColumn IsLeafColumn { get { return this.columnIsLeaf; } }
        public DataColumn ModifiedColumn { get { return this.columnModified; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }

        public int Count { get { return this.Rows.Count; } }

        public ObsRow this[int index] { get { return ((ObsRow)(this.Rows[index])); } }

        public void AddObsRow(ObsRow row) { this.Rows.Add(row); }

        public ObsRow NewObsRow() { return ((ObsRow)(this.NewRow())); }

        public override DataTable Clone() {
            ObsDataTable cln = ((ObsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ObsDataTable(); }

        internal void InitVars() {
            this.columnOBSName = base.Columns["OBSName"];
            this.columnDescription = base.Columns["Description"];
            this.columnLevel = base.Columns["Level"];
            this.columnStartDate = base.Columns["StartDate"];
            this.columnEndDate = base.Columns["EndDate"];
            this.columnArchive = base.Columns["Archive"];
            this.columnIsValid = base.Columns["IsValid"];
            this.columnIsLeaf = base.Columns["IsLeaf"];
            this.columnModified = base.Columns["Modified"];
            this.columnCreated = base.Columns["Created"];
        }

        private void InitClass() {
            this.columnOBSName = new DataColumn("OBSName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnOBSName);
            this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDescription);
            this.columnLevel = new DataColumn("Level", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnLevel);
            this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnStartDate);
            this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate);
            this.columnArchive = new DataColumn("Archive", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnArchive);
            this.columnIsValid = new DataColumn("IsValid", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsValid);
            this.columnIsLeaf = new DataColumn("IsLeaf", typeof(bool), null, MappingType.Element);
            base.Columns.Add(this.columnIsLeaf);
            this.columnModified = new DataColumn("Modified", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnModified);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ObsRow(builder); }

        protected override Type GetRowType() { return typeof(ObsRow); }
    }

    public partial class ObsRow : DataRow {
        private ObsDataTable tableObs;

        internal ObsRow(DataRowBuilder rb) : base(rb) { this.tableObs = ((ObsDataTable)(this.Table)); }
        public string OBSName {
            get { try { return ((string)(this[this.tableObs.OBSNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSName' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.OBSNameColumn] = value; }
        }
        public string Description {
            get { try { return ((string)(this[this.tableObs.DescriptionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Description' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.DescriptionColumn] = value; }
        }
        public int Level {
            get { try { return ((int)(this[this.tableObs.LevelColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Level' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.LevelColumn] = value; }
        }
        public DateTime StartDate {
            get { try { return ((DateTime)(this[this.tableObs.StartDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartDate' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.StartDateColumn] = value; }
        }
        public DateTime EndDate {
            get { try { return ((DateTime)(this[this.tableObs.EndDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.EndDateColumn] = value; }
        }
        public bool Archive {
            get { try { return ((bool)(this[this.tableObs.ArchiveColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Archive' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.ArchiveColumn] = value; }
        }
        public bool IsValid {
            get { try { return ((bool)(this[this.tableObs.IsValidColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsValid' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.IsValidColumn] = value; }
        }
        public bool IsLeaf {
            get { try { return ((bool)(this[this.tableObs.IsLeafColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IsLeaf' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.IsLeafColumn] = value; }
        }
        public DateTime Modified {
            get { try { return ((DateTime)(this[this.tableObs.ModifiedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Modified' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.ModifiedColumn] = value; }
        }
        public bool IsDescriptionNull() { return this.IsNull(this.tableObs.DescriptionColumn); }
        public void SetDescriptionNull() { this[this.tableObs.DescriptionColumn] = Convert.DBNull; }
        public bool IsStartDateNull() { return this.IsNull(this.tableObs.StartDateColumn); }
        public void SetStartDateNull() { this[this.tableObs.StartDateColumn] = Convert.DBNull; }
        public bool IsEndDateNull() { return this.IsNull(this.tableObs.EndDateColumn); }
        public void SetEndDateNull() { this[this.tableObs.EndDateColumn] = Convert.DBNull; }
        public bool IsModifiedNull() { return this.IsNull(this.tableObs.ModifiedColumn); }
        public void SetModifiedNull() { this[this.tableObs.ModifiedColumn] = Convert.DBNull; }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableObs.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'Obs' is DBNull.", e); } }
            set { this[this.tableObs.CreatedColumn] = value; }
        }
        public bool IsCreatedNull() { return this.IsNull(this.tableObs.CreatedColumn); }
    }

}
