// Typed DataTables of the ID2 area (ID2 users/roles import: roles, flat-file layouts, domain reorganisations, ID2 to EPM profile maps, EPM profiles), in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.ID2 {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class RolesDataTable : TypedTableBase<RolesRow> {
        private DataColumn columnUserID;
        private DataColumn columnRoleID;
        private DataColumn columnEndDate;
        private DataColumn columnCreated;

        public RolesDataTable() {
            this.TableName = "Roles";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected RolesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn UserIDColumn { get { return this.columnUserID; } }
        public DataColumn RoleIDColumn { get { return this.columnRoleID; } }
        public DataColumn EndDateColumn { get { return this.columnEndDate; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }

        public int Count { get { return this.Rows.Count; } }

        public RolesRow this[int index] { get { return ((RolesRow)(this.Rows[index])); } }

        public void AddRolesRow(RolesRow row) { this.Rows.Add(row); }

        public RolesRow NewRolesRow() { return ((RolesRow)(this.NewRow())); }

        public override DataTable Clone() {
            RolesDataTable cln = ((RolesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new RolesDataTable(); }

        internal void InitVars() {
            this.columnUserID = base.Columns["UserID"];
            this.columnRoleID = base.Columns["RoleID"];
            this.columnEndDate = base.Columns["EndDate"];
            this.columnCreated = base.Columns["Created"];
        }

        private void InitClass() {
            this.columnUserID = new DataColumn("UserID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUserID);
            this.columnRoleID = new DataColumn("RoleID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnRoleID);
            this.columnEndDate = new DataColumn("EndDate", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnEndDate);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RolesRow(builder); }

        protected override Type GetRowType() { return typeof(RolesRow); }
    }

    public partial class RolesRow : DataRow {
        private RolesDataTable tableRoles;

        internal RolesRow(DataRowBuilder rb) : base(rb) { this.tableRoles = ((RolesDataTable)(this.Table)); }
        public string UserID {
            get { try { return ((string)(this[this.tableRoles.UserIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UserID' in table 'Roles' is DBNull.", e); } }
            set { this[this.tableRoles.UserIDColumn] = value; }
        }
        public decimal RoleID {
            get { try { return ((decimal)(this[this.tableRoles.RoleIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RoleID' in table 'Roles' is DBNull.", e); } }
            set { this[this.tableRoles.RoleIDColumn] = value; }
        }
        public DateTime EndDate {
            get { try { return ((DateTime)(this[this.tableRoles.EndDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EndDate' in table 'Roles' is DBNull.", e); } }
            set { this[this.tableRoles.EndDateColumn] = value; }
        }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableRoles.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'Roles' is DBNull.", e); } }
            set { this[this.tableRoles.CreatedColumn] = value; }
        }
        public bool IsEndDateNull() { return this.IsNull(this.tableRoles.EndDateColumn); }
        public void SetEndDateNull() { this[this.tableRoles.EndDateColumn] = Convert.DBNull; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class FlatFileLayoutDataTable : TypedTableBase<FlatFileLayoutRow> {
        private DataColumn columnFlatFileType;
        private DataColumn columnFieldName;
        private DataColumn columnStartPosition;
        private DataColumn columnFieldLength;

        public FlatFileLayoutDataTable() {
            this.TableName = "FlatFileLayout";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected FlatFileLayoutDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn FlatFileTypeColumn { get { return this.columnFlatFileType; } }
        public DataColumn FieldNameColumn { get { return this.columnFieldName; } }
        public DataColumn StartPositionColumn { get { return this.columnStartPosition; } }
        public DataColumn FieldLengthColumn { get { return this.columnFieldLength; } }

        public int Count { get { return this.Rows.Count; } }

        public FlatFileLayoutRow this[int index] { get { return ((FlatFileLayoutRow)(this.Rows[index])); } }

        public void AddFlatFileLayoutRow(FlatFileLayoutRow row) { this.Rows.Add(row); }

        public FlatFileLayoutRow NewFlatFileLayoutRow() { return ((FlatFileLayoutRow)(this.NewRow())); }

        public override DataTable Clone() {
            FlatFileLayoutDataTable cln = ((FlatFileLayoutDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new FlatFileLayoutDataTable(); }

        internal void InitVars() {
            this.columnFlatFileType = base.Columns["FlatFileType"];
            this.columnFieldName = base.Columns["FieldName"];
            this.columnStartPosition = base.Columns["StartPosition"];
            this.columnFieldLength = base.Columns["FieldLength"];
        }

        private void InitClass() {
            this.columnFlatFileType = new DataColumn("FlatFileType", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnFlatFileType);
            this.columnFieldName = new DataColumn("FieldName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnFieldName);
            this.columnStartPosition = new DataColumn("StartPosition", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnStartPosition);
            this.columnFieldLength = new DataColumn("FieldLength", typeof(int), null, MappingType.Element);
            base.Columns.Add(this.columnFieldLength);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FlatFileLayoutRow(builder); }

        protected override Type GetRowType() { return typeof(FlatFileLayoutRow); }
    }

    public partial class FlatFileLayoutRow : DataRow {
        private FlatFileLayoutDataTable tableFlatFileLayout;

        internal FlatFileLayoutRow(DataRowBuilder rb) : base(rb) { this.tableFlatFileLayout = ((FlatFileLayoutDataTable)(this.Table)); }
        public int FlatFileType {
            get { try { return ((int)(this[this.tableFlatFileLayout.FlatFileTypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FlatFileType' in table 'FlatFileLayout' is DBNull.", e); } }
            set { this[this.tableFlatFileLayout.FlatFileTypeColumn] = value; }
        }
        public string FieldName {
            get { try { return ((string)(this[this.tableFlatFileLayout.FieldNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FieldName' in table 'FlatFileLayout' is DBNull.", e); } }
            set { this[this.tableFlatFileLayout.FieldNameColumn] = value; }
        }
        public int StartPosition {
            get { try { return ((int)(this[this.tableFlatFileLayout.StartPositionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StartPosition' in table 'FlatFileLayout' is DBNull.", e); } }
            set { this[this.tableFlatFileLayout.StartPositionColumn] = value; }
        }
        public int FieldLength {
            get { try { return ((int)(this[this.tableFlatFileLayout.FieldLengthColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FieldLength' in table 'FlatFileLayout' is DBNull.", e); } }
            set { this[this.tableFlatFileLayout.FieldLengthColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class REF_ADdomainReorgDataTable : TypedTableBase<REF_ADdomainReorgRow> {
        private DataColumn columnPersonnelNumber;
        private DataColumn columnADdomain;

        public REF_ADdomainReorgDataTable() {
            this.TableName = "REF_ADdomainReorg";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected REF_ADdomainReorgDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn ADdomainColumn { get { return this.columnADdomain; } }

        public int Count { get { return this.Rows.Count; } }

        public REF_ADdomainReorgRow this[int index] { get { return ((REF_ADdomainReorgRow)(this.Rows[index])); } }

        public void AddREF_ADdomainReorgRow(REF_ADdomainReorgRow row) { this.Rows.Add(row); }

        public REF_ADdomainReorgRow NewREF_ADdomainReorgRow() { return ((REF_ADdomainReorgRow)(this.NewRow())); }

        public override DataTable Clone() {
            REF_ADdomainReorgDataTable cln = ((REF_ADdomainReorgDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new REF_ADdomainReorgDataTable(); }

        internal void InitVars() {
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnADdomain = base.Columns["ADdomain"];
        }

        private void InitClass() {
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnADdomain = new DataColumn("ADdomain", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnADdomain);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new REF_ADdomainReorgRow(builder); }

        protected override Type GetRowType() { return typeof(REF_ADdomainReorgRow); }
    }

    public partial class REF_ADdomainReorgRow : DataRow {
        private REF_ADdomainReorgDataTable tableREF_ADdomainReorg;

        internal REF_ADdomainReorgRow(DataRowBuilder rb) : base(rb) { this.tableREF_ADdomainReorg = ((REF_ADdomainReorgDataTable)(this.Table)); }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableREF_ADdomainReorg.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'REF_ADdomainReorg' is DBNull.", e); } }
            set { this[this.tableREF_ADdomainReorg.PersonnelNumberColumn] = value; }
        }
        public string ADdomain {
            get { try { return ((string)(this[this.tableREF_ADdomainReorg.ADdomainColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ADdomain' in table 'REF_ADdomainReorg' is DBNull.", e); } }
            set { this[this.tableREF_ADdomainReorg.ADdomainColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class MAPID2ProfilesToEPMProfilesDataTable : TypedTableBase<MAPID2ProfilesToEPMProfilesRow> {
        private DataColumn columnID2ProfileID;
        private DataColumn columnEPMProfileID;

        public MAPID2ProfilesToEPMProfilesDataTable() {
            this.TableName = "MAPID2ProfilesToEPMProfiles";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected MAPID2ProfilesToEPMProfilesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ID2ProfileIDColumn { get { return this.columnID2ProfileID; } }
        public DataColumn EPMProfileIDColumn { get { return this.columnEPMProfileID; } }

        public int Count { get { return this.Rows.Count; } }

        public MAPID2ProfilesToEPMProfilesRow this[int index] { get { return ((MAPID2ProfilesToEPMProfilesRow)(this.Rows[index])); } }

        public void AddMAPID2ProfilesToEPMProfilesRow(MAPID2ProfilesToEPMProfilesRow row) { this.Rows.Add(row); }

        public MAPID2ProfilesToEPMProfilesRow NewMAPID2ProfilesToEPMProfilesRow() { return ((MAPID2ProfilesToEPMProfilesRow)(this.NewRow())); }

        public override DataTable Clone() {
            MAPID2ProfilesToEPMProfilesDataTable cln = ((MAPID2ProfilesToEPMProfilesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new MAPID2ProfilesToEPMProfilesDataTable(); }

        internal void InitVars() {
            this.columnID2ProfileID = base.Columns["ID2ProfileID"];
            this.columnEPMProfileID = base.Columns["EPMProfileID"];
        }

        private void InitClass() {
            this.columnID2ProfileID = new DataColumn("ID2ProfileID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnID2ProfileID);
            this.columnEPMProfileID = new DataColumn("EPMProfileID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnEPMProfileID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MAPID2ProfilesToEPMProfilesRow(builder); }

        protected override Type GetRowType() { return typeof(MAPID2ProfilesToEPMProfilesRow); }
    }

    public partial class MAPID2ProfilesToEPMProfilesRow : DataRow {
        private MAPID2ProfilesToEPMProfilesDataTable tableMAPID2ProfilesToEPMProfiles;

        internal MAPID2ProfilesToEPMProfilesRow(DataRowBuilder rb) : base(rb) { this.tableMAPID2ProfilesToEPMProfiles = ((MAPID2ProfilesToEPMProfilesDataTable)(this.Table)); }
        public string ID2ProfileID {
            get { try { return ((string)(this[this.tableMAPID2ProfilesToEPMProfiles.ID2ProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ID2ProfileID' in table 'MAPID2ProfilesToEPMProfiles' is DBNull.", e); } }
            set { this[this.tableMAPID2ProfilesToEPMProfiles.ID2ProfileIDColumn] = value; }
        }
        public decimal EPMProfileID {
            get { try { return ((decimal)(this[this.tableMAPID2ProfilesToEPMProfiles.EPMProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPMProfileID' in table 'MAPID2ProfilesToEPMProfiles' is DBNull.", e); } }
            set { this[this.tableMAPID2ProfilesToEPMProfiles.EPMProfileIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ID2ToEPMProfileMapDataTable : TypedTableBase<ID2ToEPMProfileMapRow> {
        private DataColumn columnID2ProfileID;
        private DataColumn columnEPMProfileID;

        public ID2ToEPMProfileMapDataTable() {
            this.TableName = "ID2ToEPMProfileMap";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected ID2ToEPMProfileMapDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn ID2ProfileIDColumn { get { return this.columnID2ProfileID; } }
        public DataColumn EPMProfileIDColumn { get { return this.columnEPMProfileID; } }

        public int Count { get { return this.Rows.Count; } }

        public ID2ToEPMProfileMapRow this[int index] { get { return ((ID2ToEPMProfileMapRow)(this.Rows[index])); } }

        public void AddID2ToEPMProfileMapRow(ID2ToEPMProfileMapRow row) { this.Rows.Add(row); }

        public ID2ToEPMProfileMapRow NewID2ToEPMProfileMapRow() { return ((ID2ToEPMProfileMapRow)(this.NewRow())); }

        public override DataTable Clone() {
            ID2ToEPMProfileMapDataTable cln = ((ID2ToEPMProfileMapDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new ID2ToEPMProfileMapDataTable(); }

        internal void InitVars() {
            this.columnID2ProfileID = base.Columns["ID2ProfileID"];
            this.columnEPMProfileID = base.Columns["EPMProfileID"];
        }

        private void InitClass() {
            this.columnID2ProfileID = new DataColumn("ID2ProfileID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnID2ProfileID);
            this.columnEPMProfileID = new DataColumn("EPMProfileID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnEPMProfileID);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ID2ToEPMProfileMapRow(builder); }

        protected override Type GetRowType() { return typeof(ID2ToEPMProfileMapRow); }
    }

    public partial class ID2ToEPMProfileMapRow : DataRow {
        private ID2ToEPMProfileMapDataTable tableID2ToEPMProfileMap;

        internal ID2ToEPMProfileMapRow(DataRowBuilder rb) : base(rb) { this.tableID2ToEPMProfileMap = ((ID2ToEPMProfileMapDataTable)(this.Table)); }
        public string ID2ProfileID {
            get { try { return ((string)(this[this.tableID2ToEPMProfileMap.ID2ProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ID2ProfileID' in table 'ID2ToEPMProfileMap' is DBNull.", e); } }
            set { this[this.tableID2ToEPMProfileMap.ID2ProfileIDColumn] = value; }
        }
        public decimal EPMProfileID {
            get { try { return ((decimal)(this[this.tableID2ToEPMProfileMap.EPMProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPMProfileID' in table 'ID2ToEPMProfileMap' is DBNull.", e); } }
            set { this[this.tableID2ToEPMProfileMap.EPMProfileIDColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class MapID2KeytoEPMInstanceDataTable : TypedTableBase<MapID2KeytoEPMInstanceRow> {
        private DataColumn columnPWAURL;
        private DataColumn columnID2key;

        public MapID2KeytoEPMInstanceDataTable() {
            this.TableName = "MapID2KeytoEPMInstance";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected MapID2KeytoEPMInstanceDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn PWAURLColumn { get { return this.columnPWAURL; } }
        public DataColumn ID2keyColumn { get { return this.columnID2key; } }

        public int Count { get { return this.Rows.Count; } }

        public MapID2KeytoEPMInstanceRow this[int index] { get { return ((MapID2KeytoEPMInstanceRow)(this.Rows[index])); } }

        public void AddMapID2KeytoEPMInstanceRow(MapID2KeytoEPMInstanceRow row) { this.Rows.Add(row); }

        public MapID2KeytoEPMInstanceRow NewMapID2KeytoEPMInstanceRow() { return ((MapID2KeytoEPMInstanceRow)(this.NewRow())); }

        public override DataTable Clone() {
            MapID2KeytoEPMInstanceDataTable cln = ((MapID2KeytoEPMInstanceDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new MapID2KeytoEPMInstanceDataTable(); }

        internal void InitVars() {
            this.columnPWAURL = base.Columns["PWAURL"];
            this.columnID2key = base.Columns["ID2key"];
        }

        private void InitClass() {
            this.columnPWAURL = new DataColumn("PWAURL", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPWAURL);
            this.columnID2key = new DataColumn("ID2key", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnID2key);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MapID2KeytoEPMInstanceRow(builder); }

        protected override Type GetRowType() { return typeof(MapID2KeytoEPMInstanceRow); }
    }

    public partial class MapID2KeytoEPMInstanceRow : DataRow {
        private MapID2KeytoEPMInstanceDataTable tableMapID2KeytoEPMInstance;

        internal MapID2KeytoEPMInstanceRow(DataRowBuilder rb) : base(rb) { this.tableMapID2KeytoEPMInstance = ((MapID2KeytoEPMInstanceDataTable)(this.Table)); }
        public string PWAURL {
            get { try { return ((string)(this[this.tableMapID2KeytoEPMInstance.PWAURLColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PWAURL' in table 'MapID2KeytoEPMInstance' is DBNull.", e); } }
            set { this[this.tableMapID2KeytoEPMInstance.PWAURLColumn] = value; }
        }
        public string ID2key {
            get { try { return ((string)(this[this.tableMapID2KeytoEPMInstance.ID2keyColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ID2key' in table 'MapID2KeytoEPMInstance' is DBNull.", e); } }
            set { this[this.tableMapID2KeytoEPMInstance.ID2keyColumn] = value; }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class REF_EPMProfilesDataTable : TypedTableBase<REF_EPMProfilesRow> {
        private DataColumn columnEPMProfileID;
        private DataColumn columnEPMProfileName;
        private DataColumn columnSecurityGroupName;

        public REF_EPMProfilesDataTable() {
            this.TableName = "REF_EPMProfiles";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected REF_EPMProfilesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn EPMProfileIDColumn { get { return this.columnEPMProfileID; } }
        public DataColumn EPMProfileNameColumn { get { return this.columnEPMProfileName; } }
        public DataColumn SecurityGroupNameColumn { get { return this.columnSecurityGroupName; } }

        public int Count { get { return this.Rows.Count; } }

        public REF_EPMProfilesRow this[int index] { get { return ((REF_EPMProfilesRow)(this.Rows[index])); } }

        public void AddREF_EPMProfilesRow(REF_EPMProfilesRow row) { this.Rows.Add(row); }

        public REF_EPMProfilesRow NewREF_EPMProfilesRow() { return ((REF_EPMProfilesRow)(this.NewRow())); }

        public override DataTable Clone() {
            REF_EPMProfilesDataTable cln = ((REF_EPMProfilesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new REF_EPMProfilesDataTable(); }

        internal void InitVars() {
            this.columnEPMProfileID = base.Columns["EPMProfileID"];
            this.columnEPMProfileName = base.Columns["EPMProfileName"];
            this.columnSecurityGroupName = base.Columns["SecurityGroupName"];
        }

        private void InitClass() {
            this.columnEPMProfileID = new DataColumn("EPMProfileID", typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.columnEPMProfileID);
            this.columnEPMProfileName = new DataColumn("EPMProfileName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnEPMProfileName);
            this.columnSecurityGroupName = new DataColumn("SecurityGroupName", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnSecurityGroupName);
            this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnEPMProfileID }, true));
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new REF_EPMProfilesRow(builder); }

        protected override Type GetRowType() { return typeof(REF_EPMProfilesRow); }
    }

    public partial class REF_EPMProfilesRow : DataRow {
        private REF_EPMProfilesDataTable tableREF_EPMProfiles;

        internal REF_EPMProfilesRow(DataRowBuilder rb) : base(rb) { this.tableREF_EPMProfiles = ((REF_EPMProfilesDataTable)(this.Table)); }
        public decimal EPMProfileID {
            get { try { return ((decimal)(this[this.tableREF_EPMProfiles.EPMProfileIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPMProfileID' in table 'REF_EPMProfiles' is DBNull.", e); } }
            set { this[this.tableREF_EPMProfiles.EPMProfileIDColumn] = value; }
        }
        public string EPMProfileName {
            get { try { return ((string)(this[this.tableREF_EPMProfiles.EPMProfileNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EPMProfileName' in table 'REF_EPMProfiles' is DBNull.", e); } }
            set { this[this.tableREF_EPMProfiles.EPMProfileNameColumn] = value; }
        }
        public string SecurityGroupName {
            get { try { return ((string)(this[this.tableREF_EPMProfiles.SecurityGroupNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SecurityGroupName' in table 'REF_EPMProfiles' is DBNull.", e); } }
            set { this[this.tableREF_EPMProfiles.SecurityGroupNameColumn] = value; }
        }
    }

}
