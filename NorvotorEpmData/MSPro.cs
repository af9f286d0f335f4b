// TableAdapters of the MS Project add-in's ribbon (tabs, groups, buttons per language) and admin broadcast messages.
namespace Norvotor.Epm.Data.MSPro.MSProTableAdapters
{
    using Norvotor.Epm.Entities.MSPro;

    public partial class RibbonTabTableAdapter : TableAdapterBase
    {
        public RibbonTabTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual RibbonTabDataTable GetAllRibbonTabsByLcId(decimal lcId)
        {
            // The decimal language id becomes an int, which truncates a fraction and throws
            // OverflowException outside the int range. Tabs come in sortorder, a column that is
            // not itself returned.
            return Fill(new RibbonTabDataTable(), "select ribbonid, label, insertbefore from ribbon_tab where lcid = @p0 order by sortorder", (int)lcId);
        }
    }

    public partial class RibbonGroupTableAdapter : TableAdapterBase
    {
        public RibbonGroupTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual RibbonGroupDataTable GetGroupsByRibbonIdAndLcId(string ribbonId, decimal lcId)
        {
            // Groups must match both the ribbon and the language, so a ribbon with no groups in
            // that language yields an empty table.
            return Fill(new RibbonGroupDataTable(), "select groupid, label from ribbon_group where ribbonid = @p0 and lcid = @p1 order by sortorder", ribbonId, (int)lcId);
        }
    }

    public partial class RibbonButtonTableAdapter : TableAdapterBase
    {
        public RibbonButtonTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual RibbonButtonDataTable GetButtonsByRibbonIdGroupIdLcId(string ribbonId, string groupId, decimal lcId)
        {
            // A button is returned only when the ribbon, the group and the language all match;
            // results come in sortorder.
            return Fill(new RibbonButtonDataTable(), "select buttonid, label, screentip, controlsize, action, image from ribbon_button where ribbonid = @p0 and groupid = @p1 and lcid = @p2 order by sortorder",
                ribbonId, groupId, (int)lcId);
        }
    }

    public partial class AdminMessagesTableAdapter : TableAdapterBase
    {
        public AdminMessagesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The messages of the language that are shown now.</summary>
        public virtual AdminMessagesDataTable GetMessagesByLcId(decimal lcId)
        {
            // between is inclusive, so a message shows from its startdate through its enddate.
            // localtimestamp is the database session's local time, not the client's clock.
            return Fill(new AdminMessagesDataTable(), "select msgid, title, message, startdate, enddate, interval from admin_messages where lcid = @p0 and localtimestamp between startdate and enddate order by msgid", (int)lcId);
        }
    }
}
