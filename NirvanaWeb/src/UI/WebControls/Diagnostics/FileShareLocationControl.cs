/*
 * Lists the configured file share locations in a read-only grid with name, location, impersonation
 * user key, a validity image and a message. The list is fetched from DiagnosticsManager once and
 * cached in view state, so later postbacks rebind the cached list instead of fetching it again.
 * Binding happens in CreateChildControls and is skipped in design mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Nirvana.Core.Diagnostics;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls.Diagnostics
{
    [ToolboxData("<{0}:FileShareLocationControl runat=server></{0}:FileShareLocationControl>")]
    public class FileShareLocationControl : CompositeControl
    {
        /// <summary>
        /// Kept in ViewState, so the collection and its items must be serializable. Removing the
        /// "FileShareLocationTable" key makes the next read fetch the list again.
        /// </summary>
        internal ICollection<IFileShareInfo> FileShareLocationTable
        {
            get
            {
                ICollection<IFileShareInfo> fileShareLocationTable = this.ViewState["FileShareLocationTable"] as ICollection<IFileShareInfo>;
                if (fileShareLocationTable == null)
                {
                    fileShareLocationTable = DiagnosticsManager.GetFileShareInfoList();
                    this.ViewState["FileShareLocationTable"] = fileShareLocationTable;
                }

                return fileShareLocationTable;
            }
        }

        protected override void CreateChildControls()
        {
            // New a table
            HtmlTable fileLocationTable = DiagnosticControlUtil.CreateGroupViewTable("FileShareLocationTable");
            this.Controls.Add(fileLocationTable);
            HtmlTableRow gridRow = new HtmlTableRow();
            fileLocationTable.Rows.Add(gridRow);

            HtmlTableCell gridCell = new HtmlTableCell();
            gridRow.Cells.Add(gridCell);

            // Create a hover grid
            HoverGrid hoverGrid = new HoverGrid();
            hoverGrid.ID = "FileShareLocationHoverGrid";
            hoverGrid.AutoGenerateColumns = false;
            // Hover highlight and row click are both off, so the grid is display-only.
            hoverGrid.EnableHoverHighlight = false;
            hoverGrid.EnableRowClick = false;
            hoverGrid.Width = this.Width;
            hoverGrid.CssClass = "gridview";
            gridCell.Controls.Add(hoverGrid);
            // Bind the component date
            if (this.DesignMode == false)
            { 
                // Create the grid fields
                CreateDataFields(hoverGrid);
                // Bound directly through DataSource, not a DataSourceID, so it rebinds each time
                // the child controls are created.
                hoverGrid.DataSource = this.FileShareLocationTable;
                hoverGrid.DataBind();
            }
        }

        protected virtual void CreateDataFields(HoverGrid fileShareLocationHoverGrid)
        {
            DiagnosticControlUtil.AppendBoundField(fileShareLocationHoverGrid, "Name", DiagnosticResource.Name);
            DiagnosticControlUtil.AppendBoundField(fileShareLocationHoverGrid, "Location", DiagnosticResource.Location);
            DiagnosticControlUtil.AppendBoundField(fileShareLocationHoverGrid, "ImpersonateUserKey", DiagnosticResource.ImpersonateUser);           
            // IsValid is shown as an image column with no header text.
            DiagnosticControlUtil.AppendBoolImageField(fileShareLocationHoverGrid, "IsValid", string.Empty);
            DiagnosticControlUtil.AppendBoundField(fileShareLocationHoverGrid, "Message", DiagnosticResource.Message);
        }
    }
}
