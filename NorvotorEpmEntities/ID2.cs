// Typed DataTables of the ID2 area, in the style of the typed DataSet generator (flat: one namespace per area).
// Only the columns and members the callers use. They travel as XML (XmlSerializer) between AddinsService and the add-in.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.ID2 {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class UsersDataTable : TypedTableBase<UsersRow> {
        private DataColumn columnUserID;
        private DataColumn columnName;
        private DataColumn columnPersonnelNumber;
        private DataColumn columnDomain;
        private DataColumn columnLanguageCode;
        private DataColumn columnCreated;

        public UsersDataTable() {
            this.TableName = "Users";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        protected UsersDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
            this.InitVars();
        }

        public DataColumn UserIDColumn { get { return this.columnUserID; } }
        public DataColumn NameColumn { get { return this.columnName; } }
        public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
        public DataColumn DomainColumn { get { return this.columnDomain; } }
        public DataColumn LanguageCodeColumn { get { return this.columnLanguageCode; } }
        public DataColumn CreatedColumn { get { return this.columnCreated; } }

        public int Count { get { return this.Rows.Count; } }

        public UsersRow this[int index] { get { return ((UsersRow)(this.Rows[index])); } }

        public void AddUsersRow(UsersRow row) { this.Rows.Add(row); }

        public UsersRow NewUsersRow() { return ((UsersRow)(this.NewRow())); }

        public override DataTable Clone() {
            UsersDataTable cln = ((UsersDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        protected override DataTable CreateInstance() { return new UsersDataTable(); }

        internal void InitVars() {
            this.columnUserID = base.Columns["UserID"];
            this.columnName = base.Columns["Name"];
            this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
            this.columnDomain = base.Columns["Domain"];
            this.columnLanguageCode = base.Columns["LanguageCode"];
            this.columnCreated = base.Columns["Created"];
        }

        private void InitClass() {
            this.columnUserID = new DataColumn("UserID", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnUserID);
            this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnName);
            this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnPersonnelNumber);
            this.columnDomain = new DataColumn("Domain", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnDomain);
            this.columnLanguageCode = new DataColumn("LanguageCode", typeof(string), null, MappingType.Element);
            base.Columns.Add(this.columnLanguageCode);
            this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.columnCreated);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsersRow(builder); }

        protected override Type GetRowType() { return typeof(UsersRow); }
    }

    public partial class UsersRow : DataRow {
        private UsersDataTable tableUsers;

        internal UsersRow(DataRowBuilder rb) : base(rb) { this.tableUsers = ((UsersDataTable)(this.Table)); }
        public string UserID {
            get { try { return ((string)(this[this.tableUsers.UserIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UserID' in table 'Users' is DBNull.", e); } }
            set { this[this.tableUsers.UserIDColumn] = value; }
        }
        public string Name {
            get { try { return ((string)(this[this.tableUsers.NameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Name' in table 'Users' is DBNull.", e); } }
            set { this[this.tableUsers.NameColumn] = value; }
        }
        public string PersonnelNumber {
            get { try { return ((string)(this[this.tableUsers.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'Users' is DBNull.", e); } }
            set { this[this.tableUsers.PersonnelNumberColumn] = value; }
        }
        public string Domain {
            get { try { return ((string)(this[this.tableUsers.DomainColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Domain' in table 'Users' is DBNull.", e); } }
            set { this[this.tableUsers.DomainColumn] = value; }
        }
        public bool IsDomainNull() { return this.IsNull(this.tableUsers.DomainColumn); }
        public string LanguageCode {
            get { try { return ((string)(this[this.tableUsers.LanguageCodeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'LanguageCode' in table 'Users' is DBNull.", e); } }
            set { this[this.tableUsers.LanguageCodeColumn] = value; }
        }
        public bool IsLanguageCodeNull() { return this.IsNull(this.tableUsers.LanguageCodeColumn); }
        public DateTime Created {
            get { try { return ((DateTime)(this[this.tableUsers.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'Users' is DBNull.", e); } }
            set { this[this.tableUsers.CreatedColumn] = value; }
        }
        public bool IsCreatedNull() { return this.IsNull(this.tableUsers.CreatedColumn); }
    }

}
