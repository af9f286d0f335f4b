/*
 * Extends GridView with two opt-in row behaviours, both set up in OnRowCreated for data rows only.
 * Hover highlighting is pure client script on each row. Row clicks post back to the grid with
 * "RowClick$" plus the row index. Render registers each of these arguments for event validation,
 * and RaisePostBackEvent strips the prefix, looks the row up in Rows and raises RowClicked. It
 * hands any other argument to GridView's own handling. The two flags and the colour are kept in
 * ViewState, so they survive postbacks.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
    /// <summary>Arguments of HoverGrid.RowClicked: the row the user clicked.</summary>
    public class GridViewRowClickedEventArgs : EventArgs
    {
        public GridViewRowClickedEventArgs(GridViewRow row)
        {
            Row = row;
        }

        public GridViewRow Row { get; private set; }
    }

    /// <summary>
    /// GridView that highlights the row under the mouse and posts back a click on a whole row (RowClicked).
    /// </summary>
    public class HoverGrid : GridView
    {
        /// <summary>
        /// Prefix that marks a postback argument as a row click; the row index follows it, so the
        /// row with index 3 posts "RowClick$3".
        /// </summary>
        private const string RowClickArgument = "RowClick$";

        public delegate void RowClickedEventHandler(object sender, GridViewRowClickedEventArgs e);

        public event RowClickedEventHandler RowClicked;

        [Category("Behavior"), DefaultValue(false)]
        public bool EnableHoverHighlight
        {
            get { return ViewState["EnableHoverHighlight"] != null && (bool)ViewState["EnableHoverHighlight"]; }
            set { ViewState["EnableHoverHighlight"] = value; }
        }

        [Category("Behavior"), DefaultValue(false)]
        public bool EnableRowClick
        {
            get { return ViewState["EnableRowClick"] != null && (bool)ViewState["EnableRowClick"]; }
            set { ViewState["EnableRowClick"] = value; }
        }

        [Category("Appearance"), DefaultValue("#DDEEFF")]
        public string HoverColor
        {
            get { return (string)ViewState["HoverColor"] ?? "#DDEEFF"; }
            set { ViewState["HoverColor"] = value; }
        }

        public void ResetPageIndex()
        {
            PageIndex = 0;
        }

        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            base.OnRowCreated(e);
            if (e.Row.RowType != DataControlRowType.DataRow) return;
            if (EnableHoverHighlight)
            {
                // Saves the row's current inline background in an nvColor property on the element
                // before recolouring it, so onmouseout can put that colour back.
                e.Row.Attributes["onmouseover"] = "this.nvColor=this.style.backgroundColor;this.style.backgroundColor='" + HoverColor + "';";
                e.Row.Attributes["onmouseout"] = "this.style.backgroundColor=this.nvColor;";
            }
            if (EnableRowClick && Page != null)
            {
                e.Row.Style["cursor"] = "pointer";
                // The invariant culture keeps the index as plain digits that int.Parse in
                // RaisePostBackEvent reads back; false skips event-validation registration here,
                // because it is only allowed while rendering, and Render does it instead.
                e.Row.Attributes["onclick"] = Page.ClientScript.GetPostBackClientHyperlink(this,
                    RowClickArgument + e.Row.RowIndex.ToString(CultureInfo.InvariantCulture), false);
            }
        }

        /// <summary>The row clicks are valid postbacks (event validation is registered while rendering only).</summary>
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            if (EnableRowClick && Page != null)
            {
                // Registers one argument per row currently in Rows under the grid's UniqueID; a
                // posted row argument that was never registered fails ASP.NET event validation.
                foreach (GridViewRow row in Rows)
                    Page.ClientScript.RegisterForEventValidation(UniqueID, RowClickArgument + row.RowIndex.ToString(CultureInfo.InvariantCulture));
            }
            base.Render(writer);
        }

        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == null || !eventArgument.StartsWith(RowClickArgument, StringComparison.Ordinal))
            {
                base.RaisePostBackEvent(eventArgument);
                return;
            }
            // For "RowClick$12" the text after the 9-character prefix gives 12; an index outside
            // the current Rows raises nothing.
            var index = int.Parse(eventArgument.Substring(RowClickArgument.Length), CultureInfo.InvariantCulture);
            if (index >= 0 && index < Rows.Count) OnRowClicked(new GridViewRowClickedEventArgs(Rows[index]));
        }

        protected virtual void OnRowClicked(GridViewRowClickedEventArgs e)
        {
            if (RowClicked != null) RowClicked(this, e);
        }
    }
}
