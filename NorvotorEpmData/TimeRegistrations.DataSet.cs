// Typed DataSet ExportTimeRegistrationData (time-registration export: lines to export, processed actuals, automatic distribution of team leads), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.TimeRegistrations {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ExportTimeRegistrationData : DataSet {
        private DataForExportFileDataTable tableDataForExportFile;
        private ProcessedActualsTempToExportDataTable tableProcessedActualsTempToExport;
        private AutomaticDictributionTeamLeaderDataTable tableAutomaticDictributionTeamLeader;
        private TeamBudgetCodesDataTable tableTeamBudgetCodes;
        private TeamLeadExistingBudgetCodesDataTable tableTeamLeadExistingBudgetCodes;
        private PWA_ProcessedActualsDataTable tablePWA_ProcessedActuals;

        public ExportTimeRegistrationData() {
            this.DataSetName = "ExportTimeRegistrationData";
            this.Namespace = "http://norvotor.cz/ExportTimeRegistrationData.xsd";
            this.tableDataForExportFile = new DataForExportFileDataTable();
            base.Tables.Add(this.tableDataForExportFile);
            this.tableProcessedActualsTempToExport = new ProcessedActualsTempToExportDataTable();
            base.Tables.Add(this.tableProcessedActualsTempToExport);
            this.tableAutomaticDictributionTeamLeader = new AutomaticDictributionTeamLeaderDataTable();
            base.Tables.Add(this.tableAutomaticDictributionTeamLeader);
            this.tableTeamBudgetCodes = new TeamBudgetCodesDataTable();
            base.Tables.Add(this.tableTeamBudgetCodes);
            this.tableTeamLeadExistingBudgetCodes = new TeamLeadExistingBudgetCodesDataTable();
            base.Tables.Add(this.tableTeamLeadExistingBudgetCodes);
            this.tablePWA_ProcessedActuals = new PWA_ProcessedActualsDataTable();
            base.Tables.Add(this.tablePWA_ProcessedActuals);
        }

        public DataForExportFileDataTable DataForExportFile { get { return this.tableDataForExportFile; } }
        public ProcessedActualsTempToExportDataTable ProcessedActualsTempToExport { get { return this.tableProcessedActualsTempToExport; } }
        public AutomaticDictributionTeamLeaderDataTable AutomaticDictributionTeamLeader { get { return this.tableAutomaticDictributionTeamLeader; } }
        public TeamBudgetCodesDataTable TeamBudgetCodes { get { return this.tableTeamBudgetCodes; } }
        public TeamLeadExistingBudgetCodesDataTable TeamLeadExistingBudgetCodes { get { return this.tableTeamLeadExistingBudgetCodes; } }
        public PWA_ProcessedActualsDataTable PWA_ProcessedActuals { get { return this.tablePWA_ProcessedActuals; } }

        public override DataSet Clone() { ExportTimeRegistrationData cln = ((ExportTimeRegistrationData)(base.Clone())); cln.tableDataForExportFile = ((DataForExportFileDataTable)(cln.Tables["DataForExportFile"])); if (cln.tableDataForExportFile != null) { cln.tableDataForExportFile.InitVars(); } cln.tableProcessedActualsTempToExport = ((ProcessedActualsTempToExportDataTable)(cln.Tables["ProcessedActualsTempToExport"])); if (cln.tableProcessedActualsTempToExport != null) { cln.tableProcessedActualsTempToExport.InitVars(); } cln.tableAutomaticDictributionTeamLeader = ((AutomaticDictributionTeamLeaderDataTable)(cln.Tables["AutomaticDictributionTeamLeader"])); if (cln.tableAutomaticDictributionTeamLeader != null) { cln.tableAutomaticDictributionTeamLeader.InitVars(); } cln.tableTeamBudgetCodes = ((TeamBudgetCodesDataTable)(cln.Tables["TeamBudgetCodes"])); if (cln.tableTeamBudgetCodes != null) { cln.tableTeamBudgetCodes.InitVars(); } cln.tableTeamLeadExistingBudgetCodes = ((TeamLeadExistingBudgetCodesDataTable)(cln.Tables["TeamLeadExistingBudgetCodes"])); if (cln.tableTeamLeadExistingBudgetCodes != null) { cln.tableTeamLeadExistingBudgetCodes.InitVars(); } cln.tablePWA_ProcessedActuals = ((PWA_ProcessedActualsDataTable)(cln.Tables["PWA_ProcessedActuals"])); if (cln.tablePWA_ProcessedActuals != null) { cln.tablePWA_ProcessedActuals.InitVars(); } return cln; }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class DataForExportFileDataTable : TypedTableBase<DataForExportFileRow> {
            private DataColumn columnPersonnelNumber;
            private DataColumn columnlastname;
            private DataColumn columnfirstname;
            private DataColumn columnRegistrationDate;
            private DataColumn columnOBSname;
            private DataColumn columnBudgetCodeName;
            private DataColumn columnHours;
            private DataColumn columnVersion;

            public DataForExportFileDataTable() {
                this.TableName = "DataForExportFile";
                this.Namespace = "http://norvotor.cz/ExportTimeRegistrationData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected DataForExportFileDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
            public DataColumn lastnameColumn { get { return this.columnlastname; } }
            public DataColumn firstnameColumn { get { return this.columnfirstname; } }
            public DataColumn RegistrationDateColumn { get { return this.columnRegistrationDate; } }
            public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
            public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }
            public DataColumn HoursColumn { get { return this.columnHours; } }
            public DataColumn VersionColumn { get { return this.columnVersion; } }

            public int Count { get { return this.Rows.Count; } }

            public DataForExportFileRow this[int index] { get { return ((DataForExportFileRow)(this.Rows[index])); } }

            public void AddDataForExportFileRow(DataForExportFileRow row) { this.Rows.Add(row); }

            public void RemoveDataForExportFileRow(DataForExportFileRow row) { this.Rows.Remove(row); }

            public DataForExportFileRow NewDataForExportFileRow() { return ((DataForExportFileRow)(this.NewRow())); }

            public override DataTable Clone() {
                DataForExportFileDataTable cln = ((DataForExportFileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new DataForExportFileDataTable(); }

            internal void InitVars() {
                this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
                this.columnlastname = base.Columns["lastname"];
                this.columnfirstname = base.Columns["firstname"];
                this.columnRegistrationDate = base.Columns["RegistrationDate"];
                this.columnOBSname = base.Columns["OBSname"];
                this.columnBudgetCodeName = base.Columns["BudgetCodeName"];
                this.columnHours = base.Columns["Hours"];
                this.columnVersion = base.Columns["Version"];
            }

            private void InitClass() {
                this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPersonnelNumber);
                this.columnlastname = new DataColumn("lastname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnlastname);
                this.columnfirstname = new DataColumn("firstname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnfirstname);
                this.columnRegistrationDate = new DataColumn("RegistrationDate", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnRegistrationDate);
                this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnOBSname);
                this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBudgetCodeName);
                this.columnHours = new DataColumn("Hours", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnHours);
                this.columnVersion = new DataColumn("Version", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnVersion);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataForExportFileRow(builder); }

            protected override Type GetRowType() { return typeof(DataForExportFileRow); }
        }

        public partial class DataForExportFileRow : DataRow {
            private DataForExportFileDataTable tableDataForExportFile;

            internal DataForExportFileRow(DataRowBuilder rb) : base(rb) { this.tableDataForExportFile = ((DataForExportFileDataTable)(this.Table)); }
            public string PersonnelNumber {
                get { try { return ((string)(this[this.tableDataForExportFile.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.PersonnelNumberColumn] = value; }
            }
            public string lastname {
                get { try { return ((string)(this[this.tableDataForExportFile.lastnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'lastname' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.lastnameColumn] = value; }
            }
            public string firstname {
                get { try { return ((string)(this[this.tableDataForExportFile.firstnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'firstname' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.firstnameColumn] = value; }
            }
            public DateTime RegistrationDate {
                get { try { return ((DateTime)(this[this.tableDataForExportFile.RegistrationDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RegistrationDate' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.RegistrationDateColumn] = value; }
            }
            public string OBSname {
                get { try { return ((string)(this[this.tableDataForExportFile.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.OBSnameColumn] = value; }
            }
            public string BudgetCodeName {
                get { try { return ((string)(this[this.tableDataForExportFile.BudgetCodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCodeName' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.BudgetCodeNameColumn] = value; }
            }
            public decimal Hours {
                get { try { return ((decimal)(this[this.tableDataForExportFile.HoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Hours' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.HoursColumn] = value; }
            }
            public int Version {
                get { try { return ((int)(this[this.tableDataForExportFile.VersionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Version' in table 'DataForExportFile' is DBNull.", e); } }
                set { this[this.tableDataForExportFile.VersionColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class ProcessedActualsTempToExportDataTable : TypedTableBase<ProcessedActualsTempToExportRow> {
            private DataColumn columnPersonnelNumber;
            private DataColumn columnRegistrationDate;
            private DataColumn columnOBSname;
            private DataColumn columnBudgetCodeName;

            public ProcessedActualsTempToExportDataTable() {
                this.TableName = "ProcessedActualsTempToExport";
                this.Namespace = "http://norvotor.cz/ExportTimeRegistrationData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected ProcessedActualsTempToExportDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
            public DataColumn RegistrationDateColumn { get { return this.columnRegistrationDate; } }
            public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
            public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }

            public int Count { get { return this.Rows.Count; } }

            public ProcessedActualsTempToExportRow this[int index] { get { return ((ProcessedActualsTempToExportRow)(this.Rows[index])); } }

            public void AddProcessedActualsTempToExportRow(ProcessedActualsTempToExportRow row) { this.Rows.Add(row); }

            public void RemoveProcessedActualsTempToExportRow(ProcessedActualsTempToExportRow row) { this.Rows.Remove(row); }

            public ProcessedActualsTempToExportRow NewProcessedActualsTempToExportRow() { return ((ProcessedActualsTempToExportRow)(this.NewRow())); }

            public override DataTable Clone() {
                ProcessedActualsTempToExportDataTable cln = ((ProcessedActualsTempToExportDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ProcessedActualsTempToExportDataTable(); }

            internal void InitVars() {
                this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
                this.columnRegistrationDate = base.Columns["RegistrationDate"];
                this.columnOBSname = base.Columns["OBSname"];
                this.columnBudgetCodeName = base.Columns["BudgetCodeName"];
            }

            private void InitClass() {
                this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPersonnelNumber);
                this.columnRegistrationDate = new DataColumn("RegistrationDate", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnRegistrationDate);
                this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnOBSname);
                this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBudgetCodeName);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProcessedActualsTempToExportRow(builder); }

            protected override Type GetRowType() { return typeof(ProcessedActualsTempToExportRow); }
        }

        public partial class ProcessedActualsTempToExportRow : DataRow {
            private ProcessedActualsTempToExportDataTable tableProcessedActualsTempToExport;

            internal ProcessedActualsTempToExportRow(DataRowBuilder rb) : base(rb) { this.tableProcessedActualsTempToExport = ((ProcessedActualsTempToExportDataTable)(this.Table)); }
            public string PersonnelNumber {
                get { try { return ((string)(this[this.tableProcessedActualsTempToExport.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'ProcessedActualsTempToExport' is DBNull.", e); } }
                set { this[this.tableProcessedActualsTempToExport.PersonnelNumberColumn] = value; }
            }
            public DateTime RegistrationDate {
                get { try { return ((DateTime)(this[this.tableProcessedActualsTempToExport.RegistrationDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RegistrationDate' in table 'ProcessedActualsTempToExport' is DBNull.", e); } }
                set { this[this.tableProcessedActualsTempToExport.RegistrationDateColumn] = value; }
            }
            public string OBSname {
                get { try { return ((string)(this[this.tableProcessedActualsTempToExport.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'ProcessedActualsTempToExport' is DBNull.", e); } }
                set { this[this.tableProcessedActualsTempToExport.OBSnameColumn] = value; }
            }
            public string BudgetCodeName {
                get { try { return ((string)(this[this.tableProcessedActualsTempToExport.BudgetCodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCodeName' in table 'ProcessedActualsTempToExport' is DBNull.", e); } }
                set { this[this.tableProcessedActualsTempToExport.BudgetCodeNameColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class AutomaticDictributionTeamLeaderDataTable : TypedTableBase<AutomaticDictributionTeamLeaderRow> {
            private DataColumn columnpersonnelnumber;
            private DataColumn columnobsname;
            private DataColumn columnBudgetCodeName;
            private DataColumn columnversion;
            private DataColumn columnPeriodName;
            private DataColumn columnmonday;
            private DataColumn columnsunday;
            private DataColumn columnhours;

            public AutomaticDictributionTeamLeaderDataTable() {
                this.TableName = "AutomaticDictributionTeamLeader";
                this.Namespace = "http://norvotor.cz/ExportTimeRegistrationData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected AutomaticDictributionTeamLeaderDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn personnelnumberColumn { get { return this.columnpersonnelnumber; } }
            public DataColumn obsnameColumn { get { return this.columnobsname; } }
            public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }
            public DataColumn versionColumn { get { return this.columnversion; } }
            public DataColumn PeriodNameColumn { get { return this.columnPeriodName; } }
            public DataColumn mondayColumn { get { return this.columnmonday; } }
            public DataColumn sundayColumn { get { return this.columnsunday; } }
            public DataColumn hoursColumn { get { return this.columnhours; } }

            public int Count { get { return this.Rows.Count; } }

            public AutomaticDictributionTeamLeaderRow this[int index] { get { return ((AutomaticDictributionTeamLeaderRow)(this.Rows[index])); } }

            public void AddAutomaticDictributionTeamLeaderRow(AutomaticDictributionTeamLeaderRow row) { this.Rows.Add(row); }

            public void RemoveAutomaticDictributionTeamLeaderRow(AutomaticDictributionTeamLeaderRow row) { this.Rows.Remove(row); }

            public AutomaticDictributionTeamLeaderRow NewAutomaticDictributionTeamLeaderRow() { return ((AutomaticDictributionTeamLeaderRow)(this.NewRow())); }

            public override DataTable Clone() {
                AutomaticDictributionTeamLeaderDataTable cln = ((AutomaticDictributionTeamLeaderDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new AutomaticDictributionTeamLeaderDataTable(); }

            internal void InitVars() {
                this.columnpersonnelnumber = base.Columns["personnelnumber"];
                this.columnobsname = base.Columns["obsname"];
                this.columnBudgetCodeName = base.Columns["BudgetCodeName"];
                this.columnversion = base.Columns["version"];
                this.columnPeriodName = base.Columns["PeriodName"];
                this.columnmonday = base.Columns["monday"];
                this.columnsunday = base.Columns["sunday"];
                this.columnhours = base.Columns["hours"];
            }

            private void InitClass() {
                this.columnpersonnelnumber = new DataColumn("personnelnumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpersonnelnumber);
                this.columnobsname = new DataColumn("obsname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnobsname);
                this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBudgetCodeName);
                this.columnversion = new DataColumn("version", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnversion);
                this.columnPeriodName = new DataColumn("PeriodName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPeriodName);
                this.columnmonday = new DataColumn("monday", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnmonday);
                this.columnsunday = new DataColumn("sunday", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnsunday);
                this.columnhours = new DataColumn("hours", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnhours);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AutomaticDictributionTeamLeaderRow(builder); }

            protected override Type GetRowType() { return typeof(AutomaticDictributionTeamLeaderRow); }
        }

        public partial class AutomaticDictributionTeamLeaderRow : DataRow {
            private AutomaticDictributionTeamLeaderDataTable tableAutomaticDictributionTeamLeader;

            internal AutomaticDictributionTeamLeaderRow(DataRowBuilder rb) : base(rb) { this.tableAutomaticDictributionTeamLeader = ((AutomaticDictributionTeamLeaderDataTable)(this.Table)); }
            public string personnelnumber {
                get { try { return ((string)(this[this.tableAutomaticDictributionTeamLeader.personnelnumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'personnelnumber' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.personnelnumberColumn] = value; }
            }
            public string obsname {
                get { try { return ((string)(this[this.tableAutomaticDictributionTeamLeader.obsnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'obsname' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.obsnameColumn] = value; }
            }
            public string BudgetCodeName {
                get { try { return ((string)(this[this.tableAutomaticDictributionTeamLeader.BudgetCodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCodeName' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.BudgetCodeNameColumn] = value; }
            }
            public int version {
                get { try { return ((int)(this[this.tableAutomaticDictributionTeamLeader.versionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'version' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.versionColumn] = value; }
            }
            public string PeriodName {
                get { try { return ((string)(this[this.tableAutomaticDictributionTeamLeader.PeriodNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PeriodName' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.PeriodNameColumn] = value; }
            }
            public DateTime monday {
                get { try { return ((DateTime)(this[this.tableAutomaticDictributionTeamLeader.mondayColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'monday' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.mondayColumn] = value; }
            }
            public DateTime sunday {
                get { try { return ((DateTime)(this[this.tableAutomaticDictributionTeamLeader.sundayColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'sunday' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.sundayColumn] = value; }
            }
            public decimal hours {
                get { try { return ((decimal)(this[this.tableAutomaticDictributionTeamLeader.hoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'hours' in table 'AutomaticDictributionTeamLeader' is DBNull.", e); } }
                set { this[this.tableAutomaticDictributionTeamLeader.hoursColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class TeamBudgetCodesDataTable : TypedTableBase<TeamBudgetCodesRow> {
            private DataColumn columnbudgetcodename;
            private DataColumn columnsummedhours;

            public TeamBudgetCodesDataTable() {
                this.TableName = "TeamBudgetCodes";
                this.Namespace = "http://norvotor.cz/ExportTimeRegistrationData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected TeamBudgetCodesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn budgetcodenameColumn { get { return this.columnbudgetcodename; } }
            public DataColumn summedhoursColumn { get { return this.columnsummedhours; } }

            public int Count { get { return this.Rows.Count; } }

            public TeamBudgetCodesRow this[int index] { get { return ((TeamBudgetCodesRow)(this.Rows[index])); } }

            public void AddTeamBudgetCodesRow(TeamBudgetCodesRow row) { this.Rows.Add(row); }

            public void RemoveTeamBudgetCodesRow(TeamBudgetCodesRow row) { this.Rows.Remove(row); }

            public TeamBudgetCodesRow NewTeamBudgetCodesRow() { return ((TeamBudgetCodesRow)(this.NewRow())); }

            public override DataTable Clone() {
                TeamBudgetCodesDataTable cln = ((TeamBudgetCodesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new TeamBudgetCodesDataTable(); }

            internal void InitVars() {
                this.columnbudgetcodename = base.Columns["budgetcodename"];
                this.columnsummedhours = base.Columns["summedhours"];
            }

            private void InitClass() {
                this.columnbudgetcodename = new DataColumn("budgetcodename", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnbudgetcodename);
                this.columnsummedhours = new DataColumn("summedhours", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnsummedhours);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TeamBudgetCodesRow(builder); }

            protected override Type GetRowType() { return typeof(TeamBudgetCodesRow); }
        }

        public partial class TeamBudgetCodesRow : DataRow {
            private TeamBudgetCodesDataTable tableTeamBudgetCodes;

            internal TeamBudgetCodesRow(DataRowBuilder rb) : base(rb) { this.tableTeamBudgetCodes = ((TeamBudgetCodesDataTable)(this.Table)); }
            public string budgetcodename {
                get { try { return ((string)(this[this.tableTeamBudgetCodes.budgetcodenameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'budgetcodename' in table 'TeamBudgetCodes' is DBNull.", e); } }
                set { this[this.tableTeamBudgetCodes.budgetcodenameColumn] = value; }
            }
            public decimal summedhours {
                get { try { return ((decimal)(this[this.tableTeamBudgetCodes.summedhoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'summedhours' in table 'TeamBudgetCodes' is DBNull.", e); } }
                set { this[this.tableTeamBudgetCodes.summedhoursColumn] = value; }
            }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class TeamLeadExistingBudgetCodesDataTable : TypedTableBase<TeamLeadExistingBudgetCodesRow> {
            private DataColumn columnbudgetcodeName;
            private DataColumn columnversion;
            private DataColumn columnautodistribute;
            private DataColumn columnhours;

            public TeamLeadExistingBudgetCodesDataTable() {
                this.TableName = "TeamLeadExistingBudgetCodes";
                this.Namespace = "http://norvotor.cz/ExportTimeRegistrationData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected TeamLeadExistingBudgetCodesDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn budgetcodeNameColumn { get { return this.columnbudgetcodeName; } }
            public DataColumn versionColumn { get { return this.columnversion; } }
            public DataColumn autodistributeColumn { get { return this.columnautodistribute; } }
            public DataColumn hoursColumn { get { return this.columnhours; } }

            public int Count { get { return this.Rows.Count; } }

            public TeamLeadExistingBudgetCodesRow this[int index] { get { return ((TeamLeadExistingBudgetCodesRow)(this.Rows[index])); } }

            public void AddTeamLeadExistingBudgetCodesRow(TeamLeadExistingBudgetCodesRow row) { this.Rows.Add(row); }

            public void RemoveTeamLeadExistingBudgetCodesRow(TeamLeadExistingBudgetCodesRow row) { this.Rows.Remove(row); }

            public TeamLeadExistingBudgetCodesRow NewTeamLeadExistingBudgetCodesRow() { return ((TeamLeadExistingBudgetCodesRow)(this.NewRow())); }

            public override DataTable Clone() {
                TeamLeadExistingBudgetCodesDataTable cln = ((TeamLeadExistingBudgetCodesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new TeamLeadExistingBudgetCodesDataTable(); }

            internal void InitVars() {
                this.columnbudgetcodeName = base.Columns["budgetcodeName"];
                this.columnversion = base.Columns["version"];
                this.columnautodistribute = base.Columns["autodistribute"];
                this.columnhours = base.Columns["hours"];
            }

            private void InitClass() {
                this.columnbudgetcodeName = new DataColumn("budgetcodeName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnbudgetcodeName);
                this.columnversion = new DataColumn("version", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnversion);
                this.columnautodistribute = new DataColumn("autodistribute", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnautodistribute);
                this.columnhours = new DataColumn("hours", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnhours);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TeamLeadExistingBudgetCodesRow(builder); }

            protected override Type GetRowType() { return typeof(TeamLeadExistingBudgetCodesRow); }
        }

        public partial class TeamLeadExistingBudgetCodesRow : DataRow {
            private TeamLeadExistingBudgetCodesDataTable tableTeamLeadExistingBudgetCodes;

            internal TeamLeadExistingBudgetCodesRow(DataRowBuilder rb) : base(rb) { this.tableTeamLeadExistingBudgetCodes = ((TeamLeadExistingBudgetCodesDataTable)(this.Table)); }
            public string budgetcodeName {
                get { try { return ((string)(this[this.tableTeamLeadExistingBudgetCodes.budgetcodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'budgetcodeName' in table 'TeamLeadExistingBudgetCodes' is DBNull.", e); } }
                set { this[this.tableTeamLeadExistingBudgetCodes.budgetcodeNameColumn] = value; }
            }
            public int version {
                get { try { return ((int)(this[this.tableTeamLeadExistingBudgetCodes.versionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'version' in table 'TeamLeadExistingBudgetCodes' is DBNull.", e); } }
                set { this[this.tableTeamLeadExistingBudgetCodes.versionColumn] = value; }
            }
            public string autodistribute {
                get { try { return ((string)(this[this.tableTeamLeadExistingBudgetCodes.autodistributeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'autodistribute' in table 'TeamLeadExistingBudgetCodes' is DBNull.", e); } }
                set { this[this.tableTeamLeadExistingBudgetCodes.autodistributeColumn] = value; }
            }
            public decimal hours {
                get { try { return ((decimal)(this[this.tableTeamLeadExistingBudgetCodes.hoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'hours' in table 'TeamLeadExistingBudgetCodes' is DBNull.", e); } }
                set { this[this.tableTeamLeadExistingBudgetCodes.hoursColumn] = value; }
            }
            public bool IsautodistributeNull() { return this.IsNull(this.tableTeamLeadExistingBudgetCodes.autodistributeColumn); }
            public void SetautodistributeNull() { this[this.tableTeamLeadExistingBudgetCodes.autodistributeColumn] = Convert.DBNull; }
        }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class PWA_ProcessedActualsDataTable : TypedTableBase<PWA_ProcessedActualsRow> {
            private DataColumn columnID;
            private DataColumn columnSessionUID;
            private DataColumn columnPersonnelNumber;
            private DataColumn columnOBSname;
            private DataColumn columnBudgetCodeName;
            private DataColumn columnRegistrationDate;
            private DataColumn columnVersion;
            private DataColumn columnHours;
            private DataColumn columnDelta;
            private DataColumn columnExternal;
            private DataColumn columnAutoDistribute;
            private DataColumn columnCreated;

            public PWA_ProcessedActualsDataTable() {
                this.TableName = "PWA_ProcessedActuals";
                this.Namespace = "http://norvotor.cz/ExportTimeRegistrationData.xsd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected PWA_ProcessedActualsDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn SessionUIDColumn { get { return this.columnSessionUID; } }
            public DataColumn PersonnelNumberColumn { get { return this.columnPersonnelNumber; } }
            public DataColumn OBSnameColumn { get { return this.columnOBSname; } }
            public DataColumn BudgetCodeNameColumn { get { return this.columnBudgetCodeName; } }
            public DataColumn RegistrationDateColumn { get { return this.columnRegistrationDate; } }
            public DataColumn VersionColumn { get { return this.columnVersion; } }
            public DataColumn HoursColumn { get { return this.columnHours; } }
            public DataColumn DeltaColumn { get { return this.columnDelta; } }
            public DataColumn ExternalColumn { get { return this.columnExternal; } }
            public DataColumn AutoDistributeColumn { get { return this.columnAutoDistribute; } }
            public DataColumn CreatedColumn { get { return this.columnCreated; } }

            public int Count { get { return this.Rows.Count; } }

            public PWA_ProcessedActualsRow this[int index] { get { return ((PWA_ProcessedActualsRow)(this.Rows[index])); } }

            public void AddPWA_ProcessedActualsRow(PWA_ProcessedActualsRow row) { this.Rows.Add(row); }

            public void RemovePWA_ProcessedActualsRow(PWA_ProcessedActualsRow row) { this.Rows.Remove(row); }

            public PWA_ProcessedActualsRow NewPWA_ProcessedActualsRow() { return ((PWA_ProcessedActualsRow)(this.NewRow())); }

            public PWA_ProcessedActualsRow FindByID(Guid iD) { return ((PWA_ProcessedActualsRow)(this.Rows.Find(new object[] { iD }))); }

            public override DataTable Clone() {
                PWA_ProcessedActualsDataTable cln = ((PWA_ProcessedActualsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new PWA_ProcessedActualsDataTable(); }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnSessionUID = base.Columns["SessionUID"];
                this.columnPersonnelNumber = base.Columns["PersonnelNumber"];
                this.columnOBSname = base.Columns["OBSname"];
                this.columnBudgetCodeName = base.Columns["BudgetCodeName"];
                this.columnRegistrationDate = base.Columns["RegistrationDate"];
                this.columnVersion = base.Columns["Version"];
                this.columnHours = base.Columns["Hours"];
                this.columnDelta = base.Columns["Delta"];
                this.columnExternal = base.Columns["External"];
                this.columnAutoDistribute = base.Columns["AutoDistribute"];
                this.columnCreated = base.Columns["Created"];
            }

            private void InitClass() {
                this.columnID = new DataColumn("ID", typeof(Guid), null, MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnSessionUID = new DataColumn("SessionUID", typeof(Guid), null, MappingType.Element);
                base.Columns.Add(this.columnSessionUID);
                this.columnPersonnelNumber = new DataColumn("PersonnelNumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPersonnelNumber);
                this.columnOBSname = new DataColumn("OBSname", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnOBSname);
                this.columnBudgetCodeName = new DataColumn("BudgetCodeName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBudgetCodeName);
                this.columnRegistrationDate = new DataColumn("RegistrationDate", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnRegistrationDate);
                this.columnVersion = new DataColumn("Version", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnHours = new DataColumn("Hours", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnHours);
                this.columnDelta = new DataColumn("Delta", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnDelta);
                this.columnExternal = new DataColumn("External", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnExternal);
                this.columnAutoDistribute = new DataColumn("AutoDistribute", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnAutoDistribute);
                this.columnCreated = new DataColumn("Created", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnCreated);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.columnID }, true));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PWA_ProcessedActualsRow(builder); }

            protected override Type GetRowType() { return typeof(PWA_ProcessedActualsRow); }
        }

        public partial class PWA_ProcessedActualsRow : DataRow {
            private PWA_ProcessedActualsDataTable tablePWA_ProcessedActuals;

            internal PWA_ProcessedActualsRow(DataRowBuilder rb) : base(rb) { this.tablePWA_ProcessedActuals = ((PWA_ProcessedActualsDataTable)(this.Table)); }
            public Guid ID {
                get { try { return ((Guid)(this[this.tablePWA_ProcessedActuals.IDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ID' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.IDColumn] = value; }
            }
            public Guid SessionUID {
                get { try { return ((Guid)(this[this.tablePWA_ProcessedActuals.SessionUIDColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SessionUID' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.SessionUIDColumn] = value; }
            }
            public string PersonnelNumber {
                get { try { return ((string)(this[this.tablePWA_ProcessedActuals.PersonnelNumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PersonnelNumber' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.PersonnelNumberColumn] = value; }
            }
            public string OBSname {
                get { try { return ((string)(this[this.tablePWA_ProcessedActuals.OBSnameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'OBSname' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.OBSnameColumn] = value; }
            }
            public string BudgetCodeName {
                get { try { return ((string)(this[this.tablePWA_ProcessedActuals.BudgetCodeNameColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'BudgetCodeName' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.BudgetCodeNameColumn] = value; }
            }
            public DateTime RegistrationDate {
                get { try { return ((DateTime)(this[this.tablePWA_ProcessedActuals.RegistrationDateColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'RegistrationDate' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.RegistrationDateColumn] = value; }
            }
            public int Version {
                get { try { return ((int)(this[this.tablePWA_ProcessedActuals.VersionColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Version' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.VersionColumn] = value; }
            }
            public decimal Hours {
                get { try { return ((decimal)(this[this.tablePWA_ProcessedActuals.HoursColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Hours' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.HoursColumn] = value; }
            }
            public decimal Delta {
                get { try { return ((decimal)(this[this.tablePWA_ProcessedActuals.DeltaColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Delta' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.DeltaColumn] = value; }
            }
            public string External {
                get { try { return ((string)(this[this.tablePWA_ProcessedActuals.ExternalColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'External' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.ExternalColumn] = value; }
            }
            public string AutoDistribute {
                get { try { return ((string)(this[this.tablePWA_ProcessedActuals.AutoDistributeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'AutoDistribute' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.AutoDistributeColumn] = value; }
            }
            public DateTime Created {
                get { try { return ((DateTime)(this[this.tablePWA_ProcessedActuals.CreatedColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Created' in table 'PWA_ProcessedActuals' is DBNull.", e); } }
                set { this[this.tablePWA_ProcessedActuals.CreatedColumn] = value; }
            }
            public bool IsAutoDistributeNull() { return this.IsNull(this.tablePWA_ProcessedActuals.AutoDistributeColumn); }
            public void SetAutoDistributeNull() { this[this.tablePWA_ProcessedActuals.AutoDistributeColumn] = Convert.DBNull; }
        }

    }
}
