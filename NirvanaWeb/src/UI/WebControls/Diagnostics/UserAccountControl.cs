/*
 * Shows one grid of user accounts with account name, user id, a validity image and a message. The
 * account list is fetched from DiagnosticsManager on first read and cached in view state. The grid
 * is bound from it when child controls are created, outside design mode only.
 */
namespace Nirvana.Web.UI.WebControls.Diagnostics {
    using System;
    using Nirvana.Web.Resources;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;

    using Nirvana.Core.Security.Principal;
    using Nirvana.Core.Diagnostics;

    /// <summary>
    /// Control for displaying User Account information
    /// </summary>
    [ToolboxData("<{0}:UserAccountControl runat=server></{0}:UserAccountControl>")]
    public class UserAccountControl : CompositeControl {
        #region Internal Properties
        /// <summary>
        /// Property collection of user account information
        /// </summary>
        internal ICollection<IUserInfo> UserAccountTable {
            get {
                // View state is checked first, so on a postback the list saved with the previous
                // response is reused instead of fetched again. Because it is stored there, the
                // collection has to be serializable for view state.
                var userInfo = ViewState["UserAccountTable"] as ICollection<IUserInfo>;

                if (userInfo == null) {
                    userInfo = DiagnosticsManager.GetUserInfoList();
                    ViewState["UserAccountTable"] = userInfo;
                }

                return userInfo;
            }
        }
        #endregion

        #region ASP .Net Control Life Cycle Methods
        /// <summary>
        /// Creates the Useraccount control
        /// </summary>
        protected override void CreateChildControls() {
            HtmlTable table = DiagnosticControlUtil.CreateGroupViewTable("UserAccountGridTable");
            Controls.Add(table);

            // Build grid
            var gridRow = new HtmlTableRow();
            table.Rows.Add(gridRow);
            var gridCell = new HtmlTableCell();
            gridRow.Cells.Add(gridCell);
            HoverGrid userAccountHoverGrid = new HoverGrid();
            userAccountHoverGrid.ID = "UserAccountHoverGrid";
            userAccountHoverGrid.AutoGenerateColumns = false;
            userAccountHoverGrid.EnableHoverHighlight = false;
            userAccountHoverGrid.EnableRowClick = false;
            userAccountHoverGrid.Width = Width;
            userAccountHoverGrid.CssClass = "gridview";
            gridCell.Controls.Add(userAccountHoverGrid);

            // In the designer neither columns nor data are added, so no account lookup happens at
            // design time.
            if (!DesignMode) {
                CreateDataFields(userAccountHoverGrid);
                userAccountHoverGrid.DataSource = UserAccountTable;
                userAccountHoverGrid.DataBind();
            }
        }

        /// <summary>
        /// Column order follows call order: account name, user id, validity, message.
        /// </summary>
        protected virtual void CreateDataFields(HoverGrid userAccountHoverGrid) {
            DiagnosticControlUtil.AppendBoundField(userAccountHoverGrid, "AccountName", DiagnosticResource.AccountName);
            DiagnosticControlUtil.AppendBoundField(userAccountHoverGrid, "UserId", DiagnosticResource.UserId);
            // The validity column is given empty header text, unlike the other three.
            DiagnosticControlUtil.AppendBoolImageField(userAccountHoverGrid, "IsValid", String.Empty);
            DiagnosticControlUtil.AppendBoundField(userAccountHoverGrid, "Message", DiagnosticResource.Message);
        }
        #endregion
    }
}
