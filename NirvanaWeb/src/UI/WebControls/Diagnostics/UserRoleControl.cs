/*
 * Lets a user pick a role from a drop-down and lists the identities in that role in a paged,
 * sortable grid. The selected role, the code type feeding the drop-down and the fetched identity
 * list live in one serializable object. OnInit registers it as control state so it survives
 * postbacks. The grid reads its rows through an ObjectDataSource whose select method is
 * LoadUserRoles on this same control instance. Clicking Filter stores the chosen role, refetches
 * the identities and rebinds the grid from its first page.
 */
namespace Nirvana.Web.UI.WebControls.Diagnostics {
    #region Using Clauses

    using System;
    using Nirvana.Web.Resources;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Nirvana.Core;
    using Nirvana.Core.Security.Principal;
    using Nirvana.Core.Diagnostics;
    using System.Collections.Generic;

    #endregion  

    /// <summary>
    /// Control for displaying User Role diagnostic.
    /// this control has notion of state containing in it since it relies upon its composite controls
    /// </summary>
    /// 
    [ToolboxData("<{0}:UserRoleControl runat=server></{0}:UserRoleControl>")]
    public class UserRoleControl : CompositeControl {
        /// <summary>
        /// Serialized as a whole by SaveControlState, so the cached identity list is written into
        /// control state with each response and restored on postback.
        /// </summary>
        [Serializable]
        private class UserRoleControlState {
            public string UserRoleCodeType { get; set; }
            public string SelectedRole { get; set; }

            public ICollection<IIdentity> UserRoleList { get; set; }
        }

        private UserRoleControlState _controlState = new UserRoleControlState();

        /// <summary>
        /// Set in CreateChildControls and used by the Filter click handler, so child controls must
        /// be built before the postback event is raised.
        /// </summary>
        protected HoverGrid UserRoleHoverGrid;
        protected Nirvana.Web.UI.WebControls.DropDownList RoleDropDownList;

        #region Public Properties
        /// <summary>
        /// CodeType value, which would be used to retrieve the user role codes for the dropdown list.
        /// </summary>
        public string UserRoleCodeType {
            get { return _controlState.UserRoleCodeType; }
            set { _controlState.UserRoleCodeType = value; }
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// User Role
        /// </summary>
        internal string SelectedRole {
            get { return _controlState.SelectedRole; }
            set { _controlState.SelectedRole = value; }
        }

        internal ICollection<IIdentity> UserRoleList {
            get {
                // Nothing is fetched until a role is selected: with a null or empty SelectedRole
                // this returns null. Once fetched, the list is reused until the Filter click
                // clears it.
                if (_controlState.UserRoleList == null && !String.IsNullOrEmpty(SelectedRole)) {
                    _controlState.UserRoleList = ServiceLocatorExtensions.Identity(NirvanaContainer.Default).GetIdentitiesByRole(SelectedRole);
                }

                return _controlState.UserRoleList;
            }
        }

        #endregion

        #region ASP .Net Control Life Cycle Methods

        /// <summary>
        /// Creates the User Role Filter and HoverGrid controls
        /// </summary>
        protected override void CreateChildControls() {

            // User Role Filter
            HtmlTable filterTable = DiagnosticControlUtil.CreateGroupViewTable("FilterCriteriaTable");
            Controls.Add(filterTable);
            DiagnosticControlUtil.CreateGroupViewHeader(filterTable, DiagnosticResource.FilterCriteria);

            CreateFilterRole(filterTable);
            CreateFilterButton(filterTable);
            DiagnosticControlUtil.CreateLineBreak(filterTable);

            HtmlTable gridTable = DiagnosticControlUtil.CreateGroupViewTable("FilterGridTable");
            Controls.Add(gridTable);

            CreateRoleGrid(gridTable);
        }

        protected virtual void CreateFilterRole(HtmlTable filterCriteriaTable) {
            var row = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(row);
            DiagnosticControlUtil.CreateLabel(row, "RoleLabel", DiagnosticResource.Role);
            var controlCell = new HtmlTableCell();
            row.Cells.Add(controlCell);

            RoleDropDownList = new Nirvana.Web.UI.WebControls.DropDownList();
            RoleDropDownList.ID = "RoleDropDownList";
            controlCell.Controls.Add(RoleDropDownList);
            // The drop-down is filled from UserRoleCodeType each time child controls are built, so
            // that property should be set before then.
            RoleDropDownList.DataBind(UserRoleCodeType, true);
        }

        protected virtual void CreateRoleGrid(HtmlTable roleGridTable) {
            DiagnosticControlUtil.CreateGroupViewHeader(roleGridTable, DiagnosticResource.UserRoles);

            // HoverGrid
            var rowGrid = new HtmlTableRow();
            roleGridTable.Rows.Add(rowGrid);
            var cellGrid = new HtmlTableCell();
            rowGrid.Cells.Add(cellGrid);

            UserRoleHoverGrid = new HoverGrid();
            UserRoleHoverGrid.ID = "UserRoleHoverGrid";
            UserRoleHoverGrid.CssClass = "gridview";
            UserRoleHoverGrid.AutoGenerateColumns = false;
            UserRoleHoverGrid.EnableHoverHighlight = false;
            UserRoleHoverGrid.EnableRowClick = false;
            // With PageSize 20, a role holding 45 identities pages as 20, 20 and 5. Each page
            // change selects again through the data source, which is why the rows come from
            // LoadUserRoles rather than a fixed DataSource.
            UserRoleHoverGrid.AllowPaging = true;
            UserRoleHoverGrid.PageSize = 20;
            UserRoleHoverGrid.Width = Width;
            UserRoleHoverGrid.AllowSorting = true;
            cellGrid.Controls.Add(UserRoleHoverGrid);

            
            // Define the object data source to use
            var userRoleDataSource = new ObjectDataSource();
            userRoleDataSource.ID = "UserRoleObjectDataSource";
            userRoleDataSource.TypeName = GetType().FullName;
            userRoleDataSource.SelectMethod = "LoadUserRoles";
            // TypeName alone would make the data source create a new instance of this control
            // type; handing it this instance makes LoadUserRoles read this control's state.
            userRoleDataSource.ObjectCreating += delegate(object sender, ObjectDataSourceEventArgs e)
                {
                    e.ObjectInstance = this;

                };
            // Cancelling disposal stops the data source from disposing the live control after each
            // select.
            userRoleDataSource.ObjectDisposing += delegate(object sender, ObjectDataSourceDisposingEventArgs e)
                {
                    e.Cancel = true;   
                };
            Controls.Add(userRoleDataSource);

            // Outside the designer the columns are appended and the grid is bound at build time.
            // It binds whatever LoadUserRoles returns, which is null until a role is chosen.
            if (!DesignMode) {
                CreateDataFields(null);
                UserRoleHoverGrid.DataSourceID = userRoleDataSource.ID;
                UserRoleHoverGrid.DataBind();
            }
        }

        protected virtual void CreateDataFields(ICollection<IIdentity> userRoleList) {
            DiagnosticControlUtil.AppendBoundField(UserRoleHoverGrid, "UserCode", DiagnosticResource.User);
            DiagnosticControlUtil.AppendBoundField(UserRoleHoverGrid, "LastName", DiagnosticResource.LastName);
            DiagnosticControlUtil.AppendBoundField(UserRoleHoverGrid, "FullName", DiagnosticResource.FullName);
        }

        /// <summary>
        /// Retrieves the list of users for a specified user role. This is done for paging and sorting for the Hovergrid
        /// </summary>
        public ICollection<IIdentity> LoadUserRoles() {
            // Public because the data source finds its select method by name through reflection;
            // it returns the lazily fetched list.
            return UserRoleList;
        }

        protected virtual void CreateFilterButton(HtmlTable filterCriteriaTable) {
            var row = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(row);

            var labelCell = new HtmlTableCell();
            row.Cells.Add(labelCell);

            var controlCell = new HtmlTableCell();
            row.Cells.Add(controlCell);

            var filterButton = new Button();
            filterButton.ID = "FilterButton";
            filterButton.Text = DiagnosticResource.Filter;
            // The handler is attached each time the button is rebuilt with the same ID, which lets
            // the postback be routed back to it.
            filterButton.Click += filterButton_Click;
            controlCell.Controls.Add(filterButton);
        }

        private void filterButton_Click(object sender, EventArgs e) {
            SelectedRole = RoleDropDownList.SelectedValue;
            // Clearing the cache first forces UserRoleList to fetch again for the new role instead
            // of returning the list kept for the previous one.
            _controlState.UserRoleList = null;
            _controlState.UserRoleList = LoadUserRoles();

            // Rebinding pulls the new list through the data source. The page index is then reset,
            // so a filter applied while on a later page starts again from the first page.
            UserRoleHoverGrid.DataBind();
            UserRoleHoverGrid.ResetPageIndex();
        }
        #endregion

        protected override void OnInit(EventArgs e) {
            // Registering here, during Init, is what makes the page call SaveControlState and
            // LoadControlState for this control.
            Page.RegisterRequiresControlState(this);
            base.OnInit(e);
        }

        #region Base Class Implementation
        /// <summary>
        /// Load all saved state included the top level elements
        /// </summary>
        protected override void LoadControlState(object savedState) {
            // Replaces the whole state, including the cached identity list, with what was saved on
            // the previous response.
            _controlState = (UserRoleControlState)savedState;
        }

        /// <summary>
        /// Save all state including the top level elements
        /// </summary>
        protected override object SaveControlState() {
            return _controlState;
        }
        #endregion
    }
}
