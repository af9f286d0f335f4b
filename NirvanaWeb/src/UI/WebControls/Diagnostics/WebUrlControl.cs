/*
 * Shows the configured web URLs with their address, authentication key, a validity image and a
 * message. The list comes from DiagnosticsManager, optionally trimmed to the names in the
 * FilterWebUrls string. It is cached in view state so later postbacks reuse it. ReportingControl
 * sets that filter to a comma-joined list of configuration keys before adding this control.
 */
namespace Nirvana.Web.UI.WebControls.Diagnostics {
    #region Using Clauses

    using System;
    using Nirvana.Web.Resources;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;

    using Nirvana.Core.Diagnostics;

    #endregion  

    /// <summary>
    /// Control for displaying web url status based upon configuration information
    /// </summary>
    [ToolboxData("<{0}:WebUrlControl runat=server></{0}:WebUrlControl>")]
    public class WebUrlControl : CompositeControl {
        #region Public Properties

        /// <summary>
        /// Status information of the configured web urls.
        /// </summary>
        internal ICollection<IUrlInfo> WebUrlStatusTable {
            get {
                var webUrlInfo = ViewState["WebUrlStatusTable"] as ICollection<IUrlInfo>;
                // Fetched and filtered only when view state holds nothing, so a filter changed
                // after the first fetch has no effect on the cached list.
                if (webUrlInfo == null) {
                    webUrlInfo = RetrieveWebUrlStatus();
                    ViewState["WebUrlStatusTable"] = webUrlInfo;
                }

                return webUrlInfo;
            }
        }

        private const String _WebUrlFilterConstantString = "FilterWebUrls";

        /// <summary>
        /// Url which should be filtered or have an entry check if valid. 
        /// </summary>
        internal string FilterWebUrls {
            get { return (string)ViewState[_WebUrlFilterConstantString]; }
            set { ViewState[_WebUrlFilterConstantString] = value; }
        }

        #endregion

        protected virtual ICollection<IUrlInfo> RetrieveWebUrlStatus() {
            // retrieve the url addresses and information
            var infoList = DiagnosticsManager.GetUrlInfoList();

            // list down all the urls which should be filtered and remove them.
            string filter = FilterWebUrls;
            // With a null or empty filter every URL is kept.
            if (!String.IsNullOrEmpty(filter)) {
                // Iterates over a copy because removing items from the collection being enumerated
                // would make the enumerator throw.
                foreach (var urlInfo in new List<IUrlInfo>(infoList)) {
                    // A substring test against the whole filter string. With filter
                    // "Gateway,ReportServer", the names Gateway and ReportServer stay, and so does
                    // any name contained in that text, such as Report.
                    if (!filter.Contains(urlInfo.Name)) {
                        infoList.Remove(urlInfo);
                    }
                }
            }

            return infoList;
        }

        #region ASP .Net Control Life Cycle Methods
        /// <summary>
        /// Creates the parameter controls
        /// </summary>
        protected override void CreateChildControls() {
            HtmlTable table = DiagnosticControlUtil.CreateGroupViewTable("WebUrlTable");
            Controls.Add(table);

            // Build grid
            var gridRow = new HtmlTableRow();
            table.Rows.Add(gridRow);
            var gridCell = new HtmlTableCell();
            gridRow.Cells.Add(gridCell);
            HoverGrid webUrlHoverGrid = new HoverGrid();
            webUrlHoverGrid.ID = "WebUrlHoverGrid";
            webUrlHoverGrid.AutoGenerateColumns = false;
            webUrlHoverGrid.EnableHoverHighlight = false;
            webUrlHoverGrid.EnableRowClick = false;
            webUrlHoverGrid.Width = Width;
            webUrlHoverGrid.CssClass = "gridview";
            gridCell.Controls.Add(webUrlHoverGrid);

            // At design time neither columns nor data are added, so no URL status is retrieved in
            // the designer.
            if (!DesignMode) {
                CreateDataFields(webUrlHoverGrid);
                webUrlHoverGrid.DataSource = WebUrlStatusTable;
                webUrlHoverGrid.DataBind();
            }
        }

        protected virtual void CreateDataFields(HoverGrid webUrlHoverGrid) {
            DiagnosticControlUtil.AppendBoundField(webUrlHoverGrid, "Name", DiagnosticResource.Name);
            DiagnosticControlUtil.AppendBoundField(webUrlHoverGrid, "Url", DiagnosticResource.Url);
            DiagnosticControlUtil.AppendBoundField(webUrlHoverGrid, "AuthenticateUserKey", DiagnosticResource.AuthenticateUser);
            // The validity column gets empty header text; the other columns use resource strings.
            DiagnosticControlUtil.AppendBoolImageField(webUrlHoverGrid, "IsValid", String.Empty);
            DiagnosticControlUtil.AppendBoundField(webUrlHoverGrid, "Message", DiagnosticResource.Message);
        }
        #endregion
    }
}
