// TableAdapters of the budget-code search screen of the add-in: settings, labels and grid layout per language, the search.
namespace Norvotor.Epm.Data.BudgetSearch.BudgetSearchTableAdapters
{
    using Norvotor.Epm.Entities.BudgetSearch;

    public partial class SettingsTableAdapter : TableAdapterBase
    {
        public SettingsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual SettingsDataTable GetSettings()
        {
            // Reads every row of bs_settings, with no filter and no order, into a new
            // SettingsDataTable holding just the five columns named here.
            return Fill(new SettingsDataTable(), "select screenminsizex, screenminsizey, gridtopxqueryresult, defaultsortcolumn, sorttype from bs_settings");
        }
    }

    public partial class LabelsTableAdapter : TableAdapterBase
    {
        public LabelsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual LabelsDataTable GetLabelsByLcId(decimal lcId)
        {
            // The decimal language id is converted to int for @p0. A fraction is truncated, so
            // 1043.7 becomes 1043, and a value outside the int range throws OverflowException.
            // Labels come back sorted by name.
            return Fill(new LabelsDataTable(), "select name, caption, visible from bs_labels where lcid = @p0 order by name", (int)lcId);
        }
    }

    public partial class GridLayoutTableAdapter : TableAdapterBase
    {
        public GridLayoutTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual GridLayoutDataTable GetGridLayoutByLcId(decimal lcId)
        {
            // Rows are sorted by position, so a caller can add the grid's columns in the order
            // they are returned.
            return Fill(new GridLayoutDataTable(), "select name, label, width, visible, position from bs_grid_layout where lcid = @p0 order by position", (int)lcId);
        }
    }

    public partial class BudgetCodeTableAdapter : TableAdapterBase
    {
        public BudgetCodeTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>SP ComplexBudgetCodeSearch2: the first <paramref name="top"/> codes matching all LIKE patterns.</summary>
        public virtual BudgetCodeDataTable ComplexBudgetCodeSearch2(int top, bool openOnly, string staLike, string strategicLike, string tacticalLike,
            string activityLike, string responsiblePlanner, string responsibleUser, string strategicDescription, string tacticalDescription)
        {
            // Arguments bind by position to @p0..@p9, so their order here must match the parameter
            // order of budget_code_search, with top and openOnly first.
            return Fill(new BudgetCodeDataTable(), "select * from budget_code_search(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                top, openOnly, staLike, strategicLike, tacticalLike, activityLike, responsiblePlanner, responsibleUser, strategicDescription, tacticalDescription);
        }
    }
}
