/*
 * Shows each configured database connection in a grid and, when a row is clicked, the selected
 * connection's name and database version in a read-only text box. The connection list is fetched
 * from DiagnosticsManager on first use and kept in view state, so postbacks reuse it instead of
 * querying again. CreateChildControls builds the layout, with the grid above the details box, and
 * binds the grid outside design mode. The grid keys rows by ConnectionName, which the click
 * handler uses to find the matching entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Nirvana.Core.Diagnostics;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls.Diagnostics
{
    [
        ToolboxData("<{0}:DatabaseControl runat=server></{0}:DatabaseControl>"),        
    ]
    public class DatabaseControl : CompositeControl
    {
        protected HoverGrid DatabaseAvailabilityGrid;
        protected TextBox DatabaseInformationTextBox;

        internal ICollection<IDatabaseInfo> DatabaseAvailabilityTable
        {
            get
            {
                // A list already in view state is reused; only the first access on a fresh view
                // state calls GetDatabaseInfoList.
                var databaseAvailabilityList = ViewState["DatabaseAvailabilityTable"] as ICollection<IDatabaseInfo>;
                if (null == databaseAvailabilityList)
                {
                    databaseAvailabilityList = DiagnosticsManager.GetDatabaseInfoList();
                    ViewState["DatabaseAvailabilityTable"] = databaseAvailabilityList;
                }
                return databaseAvailabilityList;
            }
        }


        protected override void CreateChildControls()
        {
            var groupViewTable = DiagnosticControlUtil.CreateGroupViewTable("DatabaseInformationTable");
            Controls.Add(groupViewTable);

            DatabaseAvailabilityGrid = new HoverGrid();
            DatabaseAvailabilityGrid.ID = "DatabaseAvailabilityGrid";
            DatabaseAvailabilityGrid.AutoGenerateColumns = false;
            DatabaseAvailabilityGrid.EnableHoverHighlight = true;
            DatabaseAvailabilityGrid.EnableRowClick = true;
            // Takes this control's width as it is when the children are built.
            DatabaseAvailabilityGrid.Width = Width;
            DatabaseAvailabilityGrid.CssClass = "gridview";

            // Wired before binding, so clicks on any row reach the handler.
            DatabaseAvailabilityGrid.RowClicked += DatabaseInformationTextBox_RowClicked;

            HtmlTableRow row1 = new HtmlTableRow();
            groupViewTable.Rows.Add(row1);

            HtmlTableCell cell1 = new HtmlTableCell();
            row1.Cells.Add(cell1);

            cell1.Controls.Add(DatabaseAvailabilityGrid);
            DiagnosticControlUtil.CreateLineBreak(groupViewTable);
            DiagnosticControlUtil.CreateGroupViewHeader(groupViewTable, DiagnosticResource.DatabaseInformation);
            DiagnosticControlUtil.CreateLineBreak(groupViewTable);
            HtmlTableRow row2 = new HtmlTableRow();
            groupViewTable.Rows.Add(row2);

            HtmlTableCell cell2 = new HtmlTableCell();
            row2.Cells.Add(cell2);
            
            DatabaseInformationTextBox = new TextBox();
            DatabaseInformationTextBox.ID = "DatabaseInformationTextBox";
            DatabaseInformationTextBox.NumberOfLines = 10;
            DatabaseInformationTextBox.ReadOnly = true;
            cell2.Controls.Add(DatabaseInformationTextBox);

            // In the designer the layout is shown without columns or data.
            if (false == DesignMode)
            {
                CreateDataFields();
                DatabaseAvailabilityGrid.DataSource = DatabaseAvailabilityTable;
                DatabaseAvailabilityGrid.DataBind();
            }
        }

        private void CreateDataFields()
        {
            // The key lets the click handler turn a row index into a connection name.
            DatabaseAvailabilityGrid.DataKeyNames = new[] { "ConnectionName" };
            DiagnosticControlUtil.AppendBoundField(DatabaseAvailabilityGrid, "DataSource", Resources.DiagnosticResource.Database);
            DiagnosticControlUtil.AppendBoundField(DatabaseAvailabilityGrid, "UserId", Resources.DiagnosticResource.User);
            DiagnosticControlUtil.AppendBoundField(DatabaseAvailabilityGrid, "ProviderName", Resources.DiagnosticResource.Provider);
            DiagnosticControlUtil.AppendBoolImageField(DatabaseAvailabilityGrid, "IsAvailable", Resources.DiagnosticResource.Available);
            DiagnosticControlUtil.AppendBoolImageField(DatabaseAvailabilityGrid, "IsTransactional", Resources.DiagnosticResource.Transactional);
        }

        private string StringOfDatabaseInfo(IDatabaseInfo databaseInfo)
        {
            String databaseVersion = String.Empty;
            databaseVersion += databaseInfo.ConnectionName + Environment.NewLine;
            databaseVersion += databaseInfo.DatabaseVersion + Environment.NewLine;


            // The two lines, name then version, are HTML-encoded before being shown.
            return HttpUtility.HtmlEncode(databaseVersion);
        }

        private void DatabaseInformationTextBox_RowClicked(object sender, GridViewRowClickedEventArgs e)
        {
            // The row index selects the ConnectionName key stored for that row; an empty key
            // clears the text box.
            var selectedConnection = DatabaseAvailabilityGrid.DataKeys[e.Row.RowIndex].Value as string;
            if (string.IsNullOrEmpty(selectedConnection))
            {
                DatabaseInformationTextBox.ClearValue();
                return;
            }

            // SingleOrDefault yields null when no entry matches, which leaves the box empty, and
            // throws if two entries share the connection name.
            var databaseInfo = DatabaseAvailabilityTable.SingleOrDefault(dbi => dbi.ConnectionName == selectedConnection);
            DatabaseInformationTextBox.Value = null == databaseInfo ? string.Empty : StringOfDatabaseInfo(databaseInfo);

        }
    }
}
