// TableAdapters of the MIS NORVOTOR imports: budget codes (and those in use in Project Server), OBS (save, reorganisations,
// in use in Project Server), tactical budgets, tactical file types and file type-OBS relations.
namespace Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters
{
    using System.Linq;
    using Norvotor.Epm.Entities.MisNORVOTOR;

    public partial class BudgetCodeTableAdapter : RowTableAdapterBase
    {
        /// <summary>
        /// The same list is used for the select in GetBudgetCodes and is handed to the base as the
        /// column list, keyed on budgetcodename, so reads and writes share one set of columns.
        /// </summary>
        internal const string Columns = "budgetcodename,description,checkbudget,statusdescription,statuspresentation,steeringcommitteeid,steeringcommitteename,tacticalfiletypeid,timeregistrationstatus,starttimeregistrationperiod,endtimeregistrationperiod,responsibleplanner,level,archive,isvalid,created,modified";

        public BudgetCodeTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "budget_code", "budgetcodename", Columns) { }

        public virtual BudgetCodeDataTable GetBudgetCodes()
        {
            // Returns every budget code, sorted by name.
            return Fill(new BudgetCodeDataTable(), "select " + Columns + " from budget_code order by budgetcodename");
        }

        public virtual int Update(BudgetCodeRow[] rows) { return UpdateRows(rows); }

        /// <summary>
        /// Passes every row of the table, whatever its state, to UpdateRows. The array overload
        /// above lets a caller write a chosen subset instead.
        /// </summary>
        public virtual int Update(BudgetCodeDataTable dataTable) { return UpdateRows(dataTable.Rows.Cast<BudgetCodeRow>()); }
    }

    public partial class ProjectServerBudgetCodeTableAdapter : TableAdapterBase
    {
        public ProjectServerBudgetCodeTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The budget codes that tasks in Project Server carry (custom field 'Budget Code').</summary>
        public virtual ProjectServerBudgetCodeDataTable GetBudgetCodesInUseFromProjectServer()
        {
            // Only text values of the custom field named Budget Code count. Nulls are excluded,
            // distinct gives each code once, and order by 1 sorts on that single column.
            return Fill(new ProjectServerBudgetCodeDataTable(), "select distinct t.text_value as budgetcode from msp_task_custom_field_values t " +
                "join msp_custom_fields c on c.md_prop_uid = t.md_prop_uid where c.md_prop_name = 'Budget Code' and t.text_value is not null order by 1");
        }
    }

    public partial class ProjectServerObsTableAdapter : TableAdapterBase
    {
        public ProjectServerObsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The OBS values that tasks in Project Server carry (custom field 'OBS', a lookup table).</summary>
        public virtual ProjectServerObsDataTable GetObsInUseFromProjectServer()
        {
            // A task value reaches its text through the lookup table, by joining code_value to
            // lt_struct_uid. Tasks without a code drop out of the inner join. The alias names the
            // result column lt_value_full.
            return Fill(new ProjectServerObsDataTable(), "select distinct v.lt_value_text as lt_value_full from msp_task_custom_field_values t " +
                "join msp_custom_fields c on c.md_prop_uid = t.md_prop_uid join msp_lookup_table_values v on v.lt_struct_uid = t.code_value " +
                "where c.md_prop_name = 'OBS' order by 1");
        }
    }

    public partial class ObsTableAdapter
    {
        private const string ObsColumns = "obsname,description,level,startdate,enddate,archive,isvalid,isleaf,modified,created";

        /// <summary>Inserts, updates or deletes the OBS rows by their name.</summary>
        public virtual int Update(ObsRow[] rows)
        {
            // The key obsname and ObsColumns go to RowWriter. As for the ID2 users, its statements
            // run through this adapter's Execute.
            return RowWriter.Update(rows, "obs", "obsname", ObsColumns, Execute);
        }
    }

    public partial class OBSReorganisationsAdapter : RowTableAdapterBase
    {
        private const string Columns = "obsname_old,obsname_new,isvalid,archive";

        /// <summary>
        /// The key is the pair of old and new names, so one old OBS can appear with several new
        /// ones as separate rows.
        /// </summary>
        public OBSReorganisationsAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "obs_reorganisations", "obsname_old,obsname_new", Columns) { }

        public virtual OBSReorganisationsDataTable GetOBSReorganisations()
        {
            return Fill(new OBSReorganisationsDataTable(), "select " + Columns + " from obs_reorganisations order by obsname_old, obsname_new");
        }

        public virtual int Update(OBSReorganisationsDataTable dataTable) { return UpdateRows(dataTable.Rows.Cast<OBSReorganisationsRow>()); }
    }

    public partial class TacticalBudgetsTableAdapter : RowTableAdapterBase
    {
        private const string Columns = "budgetcodename,obsname,year,budget,created";

        /// <summary>
        /// year is not part of the key handed to the base, so rows are told apart by budget code
        /// and OBS only.
        /// </summary>
        public TacticalBudgetsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "tactical_budgets", "budgetcodename,obsname", Columns) { }

        public virtual TacticalBudgetsDataTable GetTacticalBudgets()
        {
            return Fill(new TacticalBudgetsDataTable(), "select " + Columns + " from tactical_budgets order by budgetcodename, obsname");
        }

        /// <summary>
        /// There is no filter, so every tactical budget is removed.
        /// </summary>
        public virtual int DeleteTacticalBudgets() { return Execute("delete from tactical_budgets"); }

        public virtual int Update(TacticalBudgetsRow[] rows) { return UpdateRows(rows); }
    }

    public partial class TacticalFileTypeTableAdapter : RowTableAdapterBase
    {
        private const string Columns = "tacticalfiletypeid,description,isvalid,created,modified";

        /// <summary>
        /// Keyed on tacticalfiletypeid alone.
        /// </summary>
        public TacticalFileTypeTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "tactical_file_type", "tacticalfiletypeid", Columns) { }

        public virtual TacticalFileTypeDataTable GetTacticalFileTypes()
        {
            return Fill(new TacticalFileTypeDataTable(), "select " + Columns + " from tactical_file_type order by tacticalfiletypeid");
        }

        public virtual int Update(TacticalFileTypeRow[] rows) { return UpdateRows(rows); }
    }

    /// <summary>The file type-OBS relations the BTAW checks read (file_type_obs); the import's file types are numeric ids.</summary>
    public partial class TacticalFileTypeObsTableAdapter : RowTableAdapterBase
    {
        /// <summary>
        /// tacticalfiletypeid carries a :text suffix in the list handed to the base, while the
        /// select below reads the same column back as numeric.
        /// </summary>
        private const string Columns = "tacticalfiletypeid:text,obsname,isvalid,created,modified";

        public TacticalFileTypeObsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "file_type_obs", "tacticalfiletypeid,obsname", Columns) { }

        public virtual TacticalFileTypeObsDataTable GetTacticalFileTypesOBS()
        {
            // Returns only ids made of digits with an optional decimal part, such as 12 or 12.5,
            // so the ::numeric cast never meets text such as A1. The C# "\\." reaches SQL as \., a
            // literal dot. Order by 1 sorts the ids numerically.
            return Fill(new TacticalFileTypeObsDataTable(), "select tacticalfiletypeid::numeric, obsname, isvalid, created, modified from file_type_obs " +
                "where tacticalfiletypeid ~ '^[0-9]+(\\.[0-9]+)?$' order by 1, obsname");
        }

        public virtual int Update(TacticalFileTypeObsRow[] rows) { return UpdateRows(rows); }
    }
}
