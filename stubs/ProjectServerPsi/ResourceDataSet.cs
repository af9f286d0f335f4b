// Stand-in for the typed DataSet ResourceDataSet of Project Server's PSI web reference (Norvotor.Epm.Services.WebServiceResource): enterprise resources with their custom field values and availabilities.
// Written in the typed-DataSet generator's style with only the tables and columns the project uses.
#pragma warning disable 1591
namespace Norvotor.Epm.Services.WebServiceResource {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ResourceDataSet : DataSet {
        private ResourcesDataTable tableResources;
        private ResourceCustomFieldsDataTable tableResourceCustomFields;
        private ResourceAvailabilitiesDataTable tableResourceAvailabilities;

        public ResourceDataSet() {
            this.DataSetName = "ResourceDataSet";
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ResourceDataSet/";
            this.tableResources = new ResourcesDataTable();
            base.Tables.Add(this.tableResources);
            this.tableResourceCustomFields = new ResourceCustomFieldsDataTable();
            base.Tables.Add(this.tableResourceCustomFields);
            this.tableResourceAvailabilities = new ResourceAvailabilitiesDataTable();
            base.Tables.Add(this.tableResourceAvailabilities);
        }

        public ResourcesDataTable Resources { get { return this.tableResources; } }
        public ResourceCustomFieldsDataTable ResourceCustomFields { get { return this.tableResourceCustomFields; } }
        public ResourceAvailabilitiesDataTable ResourceAvailabilities { get { return this.tableResourceAvailabilities; } }

        public override DataSet Clone() { return new ResourceDataSet(); }

        public partial class ResourcesDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnRES_UID;
            private DataColumn columnRES_NAME;
            private DataColumn columnRES_INITIALS;
            private DataColumn columnRES_TYPE;
            private DataColumn columnRES_ACCRUE_AT;
            private DataColumn columnRES_BOOKING_TYPE;
            private DataColumn columnRES_CAN_LEVEL;
            private DataColumn columnRES_DEF_ASSN_OWNER;
            private DataColumn columnRES_EXCHANGE_SYNC;
            private DataColumn columnRES_HAS_NOTES;
            private DataColumn columnRES_IS_TEAM;
            private DataColumn columnRES_TIMESHEET_MGR_UID;
            private DataColumn columnRES_IS_WINDOWS_USER;
            private DataColumn columnWRES_ACCOUNT;
            private DataColumn columnWRES_EMAIL;
            private DataColumn columnWRES_EMAIL_LANGUAGE;
            private DataColumn columnBaseCalendarUniqueId;
            private DataColumn columnRES_CHECKOUTBY;

            public ResourcesDataTable() {
                this.TableName = "Resources";
                this.columnRES_UID = new DataColumn("RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_UID);
                this.columnRES_NAME = new DataColumn("RES_NAME", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRES_NAME);
                this.columnRES_INITIALS = new DataColumn("RES_INITIALS", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRES_INITIALS);
                this.columnRES_TYPE = new DataColumn("RES_TYPE", typeof(int), null, MappingType.Element);
                this.columnRES_TYPE.DefaultValue = 2;
                base.Columns.Add(this.columnRES_TYPE);
                this.columnRES_ACCRUE_AT = new DataColumn("RES_ACCRUE_AT", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnRES_ACCRUE_AT);
                this.columnRES_BOOKING_TYPE = new DataColumn("RES_BOOKING_TYPE", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnRES_BOOKING_TYPE);
                this.columnRES_CAN_LEVEL = new DataColumn("RES_CAN_LEVEL", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnRES_CAN_LEVEL);
                this.columnRES_DEF_ASSN_OWNER = new DataColumn("RES_DEF_ASSN_OWNER", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_DEF_ASSN_OWNER);
                this.columnRES_EXCHANGE_SYNC = new DataColumn("RES_EXCHANGE_SYNC", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnRES_EXCHANGE_SYNC);
                this.columnRES_HAS_NOTES = new DataColumn("RES_HAS_NOTES", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnRES_HAS_NOTES);
                this.columnRES_IS_TEAM = new DataColumn("RES_IS_TEAM", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnRES_IS_TEAM);
                this.columnRES_TIMESHEET_MGR_UID = new DataColumn("RES_TIMESHEET_MGR_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_TIMESHEET_MGR_UID);
                this.columnRES_IS_WINDOWS_USER = new DataColumn("RES_IS_WINDOWS_USER", typeof(bool), null, MappingType.Element);
                this.columnRES_IS_WINDOWS_USER.DefaultValue = false;
                base.Columns.Add(this.columnRES_IS_WINDOWS_USER);
                this.columnWRES_ACCOUNT = new DataColumn("WRES_ACCOUNT", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWRES_ACCOUNT);
                this.columnWRES_EMAIL = new DataColumn("WRES_EMAIL", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnWRES_EMAIL);
                this.columnWRES_EMAIL_LANGUAGE = new DataColumn("WRES_EMAIL_LANGUAGE", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnWRES_EMAIL_LANGUAGE);
                this.columnBaseCalendarUniqueId = new DataColumn("BaseCalendarUniqueId", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnBaseCalendarUniqueId);
                this.columnRES_CHECKOUTBY = new DataColumn("RES_CHECKOUTBY", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_CHECKOUTBY);
                this.Constraints.Add(new UniqueConstraint("Resources_PK", new DataColumn[] { this.columnRES_UID }, true));
            }

            public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
            public DataColumn RES_NAMEColumn { get { return this.columnRES_NAME; } }
            public DataColumn RES_INITIALSColumn { get { return this.columnRES_INITIALS; } }
            public DataColumn RES_TYPEColumn { get { return this.columnRES_TYPE; } }
            public DataColumn RES_ACCRUE_ATColumn { get { return this.columnRES_ACCRUE_AT; } }
            public DataColumn RES_BOOKING_TYPEColumn { get { return this.columnRES_BOOKING_TYPE; } }
            public DataColumn RES_CAN_LEVELColumn { get { return this.columnRES_CAN_LEVEL; } }
            public DataColumn RES_DEF_ASSN_OWNERColumn { get { return this.columnRES_DEF_ASSN_OWNER; } }
            public DataColumn RES_EXCHANGE_SYNCColumn { get { return this.columnRES_EXCHANGE_SYNC; } }
            public DataColumn RES_HAS_NOTESColumn { get { return this.columnRES_HAS_NOTES; } }
            public DataColumn RES_IS_TEAMColumn { get { return this.columnRES_IS_TEAM; } }
            public DataColumn RES_TIMESHEET_MGR_UIDColumn { get { return this.columnRES_TIMESHEET_MGR_UID; } }
            public DataColumn RES_IS_WINDOWS_USERColumn { get { return this.columnRES_IS_WINDOWS_USER; } }
            public DataColumn WRES_ACCOUNTColumn { get { return this.columnWRES_ACCOUNT; } }
            public DataColumn WRES_EMAILColumn { get { return this.columnWRES_EMAIL; } }
            public DataColumn WRES_EMAIL_LANGUAGEColumn { get { return this.columnWRES_EMAIL_LANGUAGE; } }
            public DataColumn BaseCalendarUniqueIdColumn { get { return this.columnBaseCalendarUniqueId; } }
            public DataColumn RES_CHECKOUTBYColumn { get { return this.columnRES_CHECKOUTBY; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public ResourcesRow this[int index] { get { return ((ResourcesRow)(this.Rows[index])); } }
            public ResourcesRow NewResourcesRow() { return ((ResourcesRow)(this.NewRow())); }
            public void AddResourcesRow(ResourcesRow row) { this.Rows.Add(row); }
            public ResourcesRow FindByRES_UID(System.Guid RES_UID) { return ((ResourcesRow)(this.Rows.Find(new object[] { RES_UID }))); }
            public override DataTable Clone() { ResourcesDataTable cln = ((ResourcesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnRES_UID = base.Columns["RES_UID"];
                this.columnRES_NAME = base.Columns["RES_NAME"];
                this.columnRES_INITIALS = base.Columns["RES_INITIALS"];
                this.columnRES_TYPE = base.Columns["RES_TYPE"];
                this.columnRES_ACCRUE_AT = base.Columns["RES_ACCRUE_AT"];
                this.columnRES_BOOKING_TYPE = base.Columns["RES_BOOKING_TYPE"];
                this.columnRES_CAN_LEVEL = base.Columns["RES_CAN_LEVEL"];
                this.columnRES_DEF_ASSN_OWNER = base.Columns["RES_DEF_ASSN_OWNER"];
                this.columnRES_EXCHANGE_SYNC = base.Columns["RES_EXCHANGE_SYNC"];
                this.columnRES_HAS_NOTES = base.Columns["RES_HAS_NOTES"];
                this.columnRES_IS_TEAM = base.Columns["RES_IS_TEAM"];
                this.columnRES_TIMESHEET_MGR_UID = base.Columns["RES_TIMESHEET_MGR_UID"];
                this.columnRES_IS_WINDOWS_USER = base.Columns["RES_IS_WINDOWS_USER"];
                this.columnWRES_ACCOUNT = base.Columns["WRES_ACCOUNT"];
                this.columnWRES_EMAIL = base.Columns["WRES_EMAIL"];
                this.columnWRES_EMAIL_LANGUAGE = base.Columns["WRES_EMAIL_LANGUAGE"];
                this.columnBaseCalendarUniqueId = base.Columns["BaseCalendarUniqueId"];
                this.columnRES_CHECKOUTBY = base.Columns["RES_CHECKOUTBY"];
            }
            protected override DataTable CreateInstance() { return new ResourcesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourcesRow(builder); }
            protected override Type GetRowType() { return typeof(ResourcesRow); }
        }

        public partial class ResourcesRow : DataRow {
            private ResourcesDataTable tableResources;
            internal ResourcesRow(DataRowBuilder rb) : base(rb) { this.tableResources = ((ResourcesDataTable)(this.Table)); }
            public System.Guid RES_UID {
                get { try { return ((System.Guid)(this[this.tableResources.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_UIDColumn] = value; }
            }
            public string RES_NAME {
                get { try { return ((string)(this[this.tableResources.RES_NAMEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_NAME' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_NAMEColumn] = value; }
            }
            public bool IsRES_NAMENull() { return this.IsNull(this.tableResources.RES_NAMEColumn); }
            public string RES_INITIALS {
                get { try { return ((string)(this[this.tableResources.RES_INITIALSColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_INITIALS' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_INITIALSColumn] = value; }
            }
            public int RES_TYPE {
                get { try { return ((int)(this[this.tableResources.RES_TYPEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_TYPE' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_TYPEColumn] = value; }
            }
            public bool IsRES_TYPENull() { return this.IsNull(this.tableResources.RES_TYPEColumn); }
            public byte RES_ACCRUE_AT {
                get { try { return ((byte)(this[this.tableResources.RES_ACCRUE_ATColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_ACCRUE_AT' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_ACCRUE_ATColumn] = value; }
            }
            public byte RES_BOOKING_TYPE {
                get { try { return ((byte)(this[this.tableResources.RES_BOOKING_TYPEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_BOOKING_TYPE' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_BOOKING_TYPEColumn] = value; }
            }
            public bool RES_CAN_LEVEL {
                get { try { return ((bool)(this[this.tableResources.RES_CAN_LEVELColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_CAN_LEVEL' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_CAN_LEVELColumn] = value; }
            }
            public System.Guid RES_DEF_ASSN_OWNER {
                get { try { return ((System.Guid)(this[this.tableResources.RES_DEF_ASSN_OWNERColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_DEF_ASSN_OWNER' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_DEF_ASSN_OWNERColumn] = value; }
            }
            public bool RES_EXCHANGE_SYNC {
                get { try { return ((bool)(this[this.tableResources.RES_EXCHANGE_SYNCColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_EXCHANGE_SYNC' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_EXCHANGE_SYNCColumn] = value; }
            }
            public bool RES_HAS_NOTES {
                get { try { return ((bool)(this[this.tableResources.RES_HAS_NOTESColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_HAS_NOTES' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_HAS_NOTESColumn] = value; }
            }
            public bool RES_IS_TEAM {
                get { try { return ((bool)(this[this.tableResources.RES_IS_TEAMColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_IS_TEAM' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_IS_TEAMColumn] = value; }
            }
            public System.Guid RES_TIMESHEET_MGR_UID {
                get { try { return ((System.Guid)(this[this.tableResources.RES_TIMESHEET_MGR_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_TIMESHEET_MGR_UID' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_TIMESHEET_MGR_UIDColumn] = value; }
            }
            public bool RES_IS_WINDOWS_USER {
                get { try { return ((bool)(this[this.tableResources.RES_IS_WINDOWS_USERColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_IS_WINDOWS_USER' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_IS_WINDOWS_USERColumn] = value; }
            }
            public void SetRES_IS_WINDOWS_USERNull() { this[this.tableResources.RES_IS_WINDOWS_USERColumn] = Convert.DBNull; }
            public string WRES_ACCOUNT {
                get { try { return ((string)(this[this.tableResources.WRES_ACCOUNTColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_ACCOUNT' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.WRES_ACCOUNTColumn] = value; }
            }
            public bool IsWRES_ACCOUNTNull() { return this.IsNull(this.tableResources.WRES_ACCOUNTColumn); }
            public void SetWRES_ACCOUNTNull() { this[this.tableResources.WRES_ACCOUNTColumn] = Convert.DBNull; }
            public string WRES_EMAIL {
                get { try { return ((string)(this[this.tableResources.WRES_EMAILColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_EMAIL' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.WRES_EMAILColumn] = value; }
            }
            public int WRES_EMAIL_LANGUAGE {
                get { try { return ((int)(this[this.tableResources.WRES_EMAIL_LANGUAGEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'WRES_EMAIL_LANGUAGE' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.WRES_EMAIL_LANGUAGEColumn] = value; }
            }
            public System.Guid BaseCalendarUniqueId {
                get { try { return ((System.Guid)(this[this.tableResources.BaseCalendarUniqueIdColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BaseCalendarUniqueId' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.BaseCalendarUniqueIdColumn] = value; }
            }
            public System.Guid RES_CHECKOUTBY {
                get { try { return ((System.Guid)(this[this.tableResources.RES_CHECKOUTBYColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_CHECKOUTBY' in table 'Resources' is DBNull.", e); } }
                set { this[this.tableResources.RES_CHECKOUTBYColumn] = value; }
            }
            public bool IsRES_CHECKOUTBYNull() { return this.IsNull(this.tableResources.RES_CHECKOUTBYColumn); }
            public void SetRES_CHECKOUTBYNull() { this[this.tableResources.RES_CHECKOUTBYColumn] = Convert.DBNull; }
        }

        public partial class ResourceCustomFieldsDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnCUSTOM_FIELD_UID;
            private DataColumn columnRES_UID;
            private DataColumn columnMD_PROP_UID;
            private DataColumn columnMD_PROP_ID;
            private DataColumn columnFIELD_TYPE_ENUM;
            private DataColumn columnCODE_VALUE;
            private DataColumn columnTEXT_VALUE;
            private DataColumn columnNUM_VALUE;
            private DataColumn columnDATE_VALUE;
            private DataColumn columnFLAG_VALUE;

            public ResourceCustomFieldsDataTable() {
                this.TableName = "ResourceCustomFields";
                this.columnCUSTOM_FIELD_UID = new DataColumn("CUSTOM_FIELD_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnCUSTOM_FIELD_UID);
                this.columnRES_UID = new DataColumn("RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_UID);
                this.columnMD_PROP_UID = new DataColumn("MD_PROP_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnMD_PROP_UID);
                this.columnMD_PROP_ID = new DataColumn("MD_PROP_ID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnMD_PROP_ID);
                this.columnFIELD_TYPE_ENUM = new DataColumn("FIELD_TYPE_ENUM", typeof(byte), null, MappingType.Element);
                base.Columns.Add(this.columnFIELD_TYPE_ENUM);
                this.columnCODE_VALUE = new DataColumn("CODE_VALUE", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnCODE_VALUE);
                this.columnTEXT_VALUE = new DataColumn("TEXT_VALUE", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTEXT_VALUE);
                this.columnNUM_VALUE = new DataColumn("NUM_VALUE", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnNUM_VALUE);
                this.columnDATE_VALUE = new DataColumn("DATE_VALUE", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnDATE_VALUE);
                this.columnFLAG_VALUE = new DataColumn("FLAG_VALUE", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnFLAG_VALUE);
                this.Constraints.Add(new UniqueConstraint("ResourceCustomFields_PK", new DataColumn[] { this.columnCUSTOM_FIELD_UID }, true));
            }

            public DataColumn CUSTOM_FIELD_UIDColumn { get { return this.columnCUSTOM_FIELD_UID; } }
            public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
            public DataColumn MD_PROP_UIDColumn { get { return this.columnMD_PROP_UID; } }
            public DataColumn MD_PROP_IDColumn { get { return this.columnMD_PROP_ID; } }
            public DataColumn FIELD_TYPE_ENUMColumn { get { return this.columnFIELD_TYPE_ENUM; } }
            public DataColumn CODE_VALUEColumn { get { return this.columnCODE_VALUE; } }
            public DataColumn TEXT_VALUEColumn { get { return this.columnTEXT_VALUE; } }
            public DataColumn NUM_VALUEColumn { get { return this.columnNUM_VALUE; } }
            public DataColumn DATE_VALUEColumn { get { return this.columnDATE_VALUE; } }
            public DataColumn FLAG_VALUEColumn { get { return this.columnFLAG_VALUE; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public ResourceCustomFieldsRow this[int index] { get { return ((ResourceCustomFieldsRow)(this.Rows[index])); } }
            public ResourceCustomFieldsRow NewResourceCustomFieldsRow() { return ((ResourceCustomFieldsRow)(this.NewRow())); }
            public void AddResourceCustomFieldsRow(ResourceCustomFieldsRow row) { this.Rows.Add(row); }
            public void RemoveResourceCustomFieldsRow(ResourceCustomFieldsRow row) { this.Rows.Remove(row); }
            public ResourceCustomFieldsRow FindByCUSTOM_FIELD_UID(System.Guid CUSTOM_FIELD_UID) { return ((ResourceCustomFieldsRow)(this.Rows.Find(new object[] { CUSTOM_FIELD_UID }))); }
            public override DataTable Clone() { ResourceCustomFieldsDataTable cln = ((ResourceCustomFieldsDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnCUSTOM_FIELD_UID = base.Columns["CUSTOM_FIELD_UID"];
                this.columnRES_UID = base.Columns["RES_UID"];
                this.columnMD_PROP_UID = base.Columns["MD_PROP_UID"];
                this.columnMD_PROP_ID = base.Columns["MD_PROP_ID"];
                this.columnFIELD_TYPE_ENUM = base.Columns["FIELD_TYPE_ENUM"];
                this.columnCODE_VALUE = base.Columns["CODE_VALUE"];
                this.columnTEXT_VALUE = base.Columns["TEXT_VALUE"];
                this.columnNUM_VALUE = base.Columns["NUM_VALUE"];
                this.columnDATE_VALUE = base.Columns["DATE_VALUE"];
                this.columnFLAG_VALUE = base.Columns["FLAG_VALUE"];
            }
            protected override DataTable CreateInstance() { return new ResourceCustomFieldsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceCustomFieldsRow(builder); }
            protected override Type GetRowType() { return typeof(ResourceCustomFieldsRow); }
        }

        public partial class ResourceCustomFieldsRow : DataRow {
            private ResourceCustomFieldsDataTable tableResourceCustomFields;
            internal ResourceCustomFieldsRow(DataRowBuilder rb) : base(rb) { this.tableResourceCustomFields = ((ResourceCustomFieldsDataTable)(this.Table)); }
            public System.Guid CUSTOM_FIELD_UID {
                get { try { return ((System.Guid)(this[this.tableResourceCustomFields.CUSTOM_FIELD_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CUSTOM_FIELD_UID' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.CUSTOM_FIELD_UIDColumn] = value; }
            }
            public System.Guid RES_UID {
                get { try { return ((System.Guid)(this[this.tableResourceCustomFields.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.RES_UIDColumn] = value; }
            }
            public System.Guid MD_PROP_UID {
                get { try { return ((System.Guid)(this[this.tableResourceCustomFields.MD_PROP_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_PROP_UID' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.MD_PROP_UIDColumn] = value; }
            }
            public int MD_PROP_ID {
                get { try { return ((int)(this[this.tableResourceCustomFields.MD_PROP_IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'MD_PROP_ID' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.MD_PROP_IDColumn] = value; }
            }
            public byte FIELD_TYPE_ENUM {
                get { try { return ((byte)(this[this.tableResourceCustomFields.FIELD_TYPE_ENUMColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FIELD_TYPE_ENUM' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.FIELD_TYPE_ENUMColumn] = value; }
            }
            public System.Guid CODE_VALUE {
                get { try { return ((System.Guid)(this[this.tableResourceCustomFields.CODE_VALUEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CODE_VALUE' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.CODE_VALUEColumn] = value; }
            }
            public bool IsCODE_VALUENull() { return this.IsNull(this.tableResourceCustomFields.CODE_VALUEColumn); }
            public string TEXT_VALUE {
                get { try { return ((string)(this[this.tableResourceCustomFields.TEXT_VALUEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TEXT_VALUE' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.TEXT_VALUEColumn] = value; }
            }
            public decimal NUM_VALUE {
                get { try { return ((decimal)(this[this.tableResourceCustomFields.NUM_VALUEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'NUM_VALUE' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.NUM_VALUEColumn] = value; }
            }
            public System.DateTime DATE_VALUE {
                get { try { return ((System.DateTime)(this[this.tableResourceCustomFields.DATE_VALUEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DATE_VALUE' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.DATE_VALUEColumn] = value; }
            }
            public bool FLAG_VALUE {
                get { try { return ((bool)(this[this.tableResourceCustomFields.FLAG_VALUEColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FLAG_VALUE' in table 'ResourceCustomFields' is DBNull.", e); } }
                set { this[this.tableResourceCustomFields.FLAG_VALUEColumn] = value; }
            }
        }

        public partial class ResourceAvailabilitiesDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnRES_UID;
            private DataColumn columnRES_AVAIL_FROM;
            private DataColumn columnRES_AVAIL_TO;
            private DataColumn columnRES_AVAIL_UNITS;

            public ResourceAvailabilitiesDataTable() {
                this.TableName = "ResourceAvailabilities";
                this.columnRES_UID = new DataColumn("RES_UID", typeof(System.Guid), null, MappingType.Element);
                base.Columns.Add(this.columnRES_UID);
                this.columnRES_AVAIL_FROM = new DataColumn("RES_AVAIL_FROM", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnRES_AVAIL_FROM);
                this.columnRES_AVAIL_TO = new DataColumn("RES_AVAIL_TO", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnRES_AVAIL_TO);
                this.columnRES_AVAIL_UNITS = new DataColumn("RES_AVAIL_UNITS", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnRES_AVAIL_UNITS);
            }

            public DataColumn RES_UIDColumn { get { return this.columnRES_UID; } }
            public DataColumn RES_AVAIL_FROMColumn { get { return this.columnRES_AVAIL_FROM; } }
            public DataColumn RES_AVAIL_TOColumn { get { return this.columnRES_AVAIL_TO; } }
            public DataColumn RES_AVAIL_UNITSColumn { get { return this.columnRES_AVAIL_UNITS; } }

            public int Count { get { return this.Rows.Count; } }
            public System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            public ResourceAvailabilitiesRow this[int index] { get { return ((ResourceAvailabilitiesRow)(this.Rows[index])); } }
            public ResourceAvailabilitiesRow NewResourceAvailabilitiesRow() { return ((ResourceAvailabilitiesRow)(this.NewRow())); }
            public void AddResourceAvailabilitiesRow(ResourceAvailabilitiesRow row) { this.Rows.Add(row); }
            public override DataTable Clone() { ResourceAvailabilitiesDataTable cln = ((ResourceAvailabilitiesDataTable)(base.Clone())); cln.InitVars(); return cln; }
            internal void InitVars() {
                this.columnRES_UID = base.Columns["RES_UID"];
                this.columnRES_AVAIL_FROM = base.Columns["RES_AVAIL_FROM"];
                this.columnRES_AVAIL_TO = base.Columns["RES_AVAIL_TO"];
                this.columnRES_AVAIL_UNITS = base.Columns["RES_AVAIL_UNITS"];
            }
            protected override DataTable CreateInstance() { return new ResourceAvailabilitiesDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResourceAvailabilitiesRow(builder); }
            protected override Type GetRowType() { return typeof(ResourceAvailabilitiesRow); }
        }

        public partial class ResourceAvailabilitiesRow : DataRow {
            private ResourceAvailabilitiesDataTable tableResourceAvailabilities;
            internal ResourceAvailabilitiesRow(DataRowBuilder rb) : base(rb) { this.tableResourceAvailabilities = ((ResourceAvailabilitiesDataTable)(this.Table)); }
            public System.Guid RES_UID {
                get { try { return ((System.Guid)(this[this.tableResourceAvailabilities.RES_UIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_UID' in table 'ResourceAvailabilities' is DBNull.", e); } }
                set { this[this.tableResourceAvailabilities.RES_UIDColumn] = value; }
            }
            public System.DateTime RES_AVAIL_FROM {
                get { try { return ((System.DateTime)(this[this.tableResourceAvailabilities.RES_AVAIL_FROMColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_AVAIL_FROM' in table 'ResourceAvailabilities' is DBNull.", e); } }
                set { this[this.tableResourceAvailabilities.RES_AVAIL_FROMColumn] = value; }
            }
            public bool IsRES_AVAIL_FROMNull() { return this.IsNull(this.tableResourceAvailabilities.RES_AVAIL_FROMColumn); }
            public System.DateTime RES_AVAIL_TO {
                get { try { return ((System.DateTime)(this[this.tableResourceAvailabilities.RES_AVAIL_TOColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_AVAIL_TO' in table 'ResourceAvailabilities' is DBNull.", e); } }
                set { this[this.tableResourceAvailabilities.RES_AVAIL_TOColumn] = value; }
            }
            public bool IsRES_AVAIL_TONull() { return this.IsNull(this.tableResourceAvailabilities.RES_AVAIL_TOColumn); }
            public double RES_AVAIL_UNITS {
                get { try { return ((double)(this[this.tableResourceAvailabilities.RES_AVAIL_UNITSColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RES_AVAIL_UNITS' in table 'ResourceAvailabilities' is DBNull.", e); } }
                set { this[this.tableResourceAvailabilities.RES_AVAIL_UNITSColumn] = value; }
            }
            public bool IsRES_AVAIL_UNITSNull() { return this.IsNull(this.tableResourceAvailabilities.RES_AVAIL_UNITSColumn); }
        }

    }
}
