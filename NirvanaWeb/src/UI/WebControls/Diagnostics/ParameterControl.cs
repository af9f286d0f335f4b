/*
 * Renders a diagnostics table listing configured database connections and configuration
 * parameters, each section shown only when its flag is set. Both flags and the fetched lists sit
 * in one serializable state object, which the page can save and restore as control state.
 * CreateChildControls builds the outer table and calls the section builders in a fixed order. Each
 * builder adds a header row and a grid row, then binds the grid outside design mode. The list
 * properties fetch their data from DiagnosticsManager on first read and keep it in the state
 * object.
 */
namespace Nirvana.Web.UI.WebControls.Diagnostics {
    using System;
    using Nirvana.Web.Resources;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using Nirvana.Core.Diagnostics;
    using Nirvana.Core;

    /// <summary>
    /// Control for displaying System-Wide Paramater information
    /// </summary>
    [ToolboxData("<{0}:ParameterControl runat=server></{0}:ParameterControl>")]
    public class ParameterControl : CompositeControl
    {
        /// <summary>
        /// Marked serializable because SaveControlState hands the whole instance to the page as
        /// control state, so the two cached lists are saved in the same payload as the flags.
        /// </summary>
        [Serializable]
        private class ParameterControlState
        {
            /// <summary>
            /// Parameter on whether to control should display connection databases
            /// </summary>
            public bool ViewDatabaseConnections { get; set; }

            /// <summary>
            /// Parameter on whether to control should display config parameters
            /// </summary>
            public bool ViewConfigParameters { get; set; }

            /// <summary>
            /// Stores connection database information
            /// </summary>
            public ICollection<IDatabaseInfo> ConfiguredConnections { get; set; }

            /// <summary>
            /// Stores Config Parameters information
            /// </summary>
            public ICollection<IConfigurationInfo> Parameters { get; set; }
        }

        /// <summary>
        /// Created up front so the flag setters and the lazy list getters work before any state is
        /// loaded; LoadControlState later replaces this instance rather than copying into it.
        /// </summary>
        private ParameterControlState _controlState = new ParameterControlState();

        #region Public Properties
        /// <summary>
        /// Parameter on whether to control should display connection databases
        /// </summary>
        public bool ViewDatabaseConnections
        {
            get { return _controlState.ViewDatabaseConnections; }
            set { _controlState.ViewDatabaseConnections = value; }
        }

        /// <summary>
        /// Parameter on whether to control should display config parameters
        /// </summary>
        public bool ViewConfigParameters
        {
            get { return _controlState.ViewConfigParameters; }
            set { _controlState.ViewConfigParameters = value; }
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// Property collection of configured connections 
        /// </summary>
        internal ICollection<IDatabaseInfo> ConfiguredConnections
        {
            get
            {
                // A null list means not yet fetched. Once fetched, the result is kept in the state
                // and reused on later reads, including after it is restored from saved state. An
                // empty list is non-null, so it is not fetched again.
                if (_controlState.ConfiguredConnections == null)
                {
                    _controlState.ConfiguredConnections = DiagnosticsManager.GetDatabaseInfoList();
                }

                return _controlState.ConfiguredConnections;
            }
        }

        internal object ConfigParameters
        {
            get
            {
                // Same lazy rule as ConfiguredConnections: fetched once, then served from the
                // state object. The property is typed object, which is all a grid data source
                // assignment needs.
                if (_controlState.Parameters == null)
                {
                    _controlState.Parameters = DiagnosticsManager.GetConfigurationParameters();
                }

                return _controlState.Parameters;
            }
        }
        #endregion

        #region ASP .Net Control Life Cycle Methods
        /// <summary>
        /// Creates the parameter controls
        /// </summary>
        protected override void CreateChildControls()
        {
            HtmlTable table = DiagnosticControlUtil.CreateGroupViewTable("ParameterControlTable");
            Controls.Add(table);


            // Section order is fixed. With both flags set, the table gets the connections header,
            // its grid and a line break, then the parameters header and grid. With neither set,
            // only the empty outer table is added.
            if (ViewDatabaseConnections)
            {
                CreateDatabaseConnectionsControls(table);
            }

            if (ViewConfigParameters)
            {
                CreateConfigParametersControls(table);
            }
        }

        protected virtual void CreateDatabaseConnectionsControls(HtmlTable table)
        {
            DiagnosticControlUtil.CreateGroupViewHeader(table, DiagnosticResource.ConfiguredConnections);

            // HoverGrid
            HtmlTableRow gridRow = new HtmlTableRow();
            table.Rows.Add(gridRow);
            HtmlTableCell gridCell = new HtmlTableCell();
            gridRow.Cells.Add(gridCell);
            HoverGrid databaseConnectionsHoverGrid = new HoverGrid();
            databaseConnectionsHoverGrid.ID = "DatabaseConnectionsHoverGrid";
            databaseConnectionsHoverGrid.AutoGenerateColumns = false;
            databaseConnectionsHoverGrid.EnableHoverHighlight = false;
            databaseConnectionsHoverGrid.EnableRowClick = false;
            // Width is a value copied when the grid is built, so a Width changed after child
            // controls exist does not reach the grid.
            databaseConnectionsHoverGrid.Width = Width;
            databaseConnectionsHoverGrid.CssClass = "gridview";
            gridCell.Controls.Add(databaseConnectionsHoverGrid);

            DiagnosticControlUtil.AppendBoundField(databaseConnectionsHoverGrid, "ConnectionName",
                                                   DiagnosticResource.ConnectionKey);
            DiagnosticControlUtil.AppendBoundField(databaseConnectionsHoverGrid, "DataSource",
                                                   DiagnosticResource.ConnectionString);


            DiagnosticControlUtil.CreateLineBreak(table);

            // In the designer no data is fetched, so the grid shows its two columns but no rows;
            // at run time, reading ConfiguredConnections here triggers the first fetch.
            if (!DesignMode)
            {
                databaseConnectionsHoverGrid.DataSource = ConfiguredConnections;
                databaseConnectionsHoverGrid.DataBind();
            }
        }

        protected virtual void CreateConfigParametersControls(HtmlTable table)
        {
            DiagnosticControlUtil.CreateGroupViewHeader(table, DiagnosticResource.ConfigurationParameters);

            // HoverGrid
            var gridRow = new HtmlTableRow();
            table.Rows.Add(gridRow);
            var gridCell = new HtmlTableCell();
            gridRow.Cells.Add(gridCell);
            var configParametersHoverGrid = new HoverGrid();
            configParametersHoverGrid.ID = "ConfigParametersHoverGrid";
            configParametersHoverGrid.AutoGenerateColumns = false;
            configParametersHoverGrid.EnableHoverHighlight = false;
            configParametersHoverGrid.EnableRowClick = false;
            configParametersHoverGrid.Width = Width;
            configParametersHoverGrid.CssClass = "gridview";
            gridCell.Controls.Add(configParametersHoverGrid);

            // Here the columns are added only at run time, through the overridable
            // CreateDataFields, so a subclass can change them before binding.
            if (!DesignMode)
            {
                CreateDataFields(configParametersHoverGrid);

                configParametersHoverGrid.DataSource = ConfigParameters;
                configParametersHoverGrid.DataBind();
            }
        }

        /// <summary>
        /// Appends three bound columns in call order: section, setting, then value. It is called
        /// once each time the grid is created.
        /// </summary>
        protected virtual void CreateDataFields(HoverGrid configParametersHoverGrid)
        {
            // This is shown only in configuration parameters.
            // cannot put into database parameters.
            DiagnosticControlUtil.AppendBoundField(configParametersHoverGrid, "SectionName", DiagnosticResource.Section);
            DiagnosticControlUtil.AppendBoundField(configParametersHoverGrid, "SettingName", DiagnosticResource.Setting);
            DiagnosticControlUtil.AppendBoundField(configParametersHoverGrid, "Value", DiagnosticResource.Value);
        }
        #endregion

        #region Base Class Implementation
        /// <summary>
        /// Load all saved state included the top level elements
        /// </summary>
        protected override void LoadControlState(object savedState)
        {
            // Replaces the whole state object, so flag values set in markup before this call give
            // way to the saved values.
            _controlState = (ParameterControlState)savedState;
        }

        /// <summary>
        /// Save all state including the top level elements
        /// </summary>
        protected override object SaveControlState()
        {
            // Returns the live state instance, so anything cached in it by the lazy getters is
            // saved along with the flags.
            return _controlState;
        }
        #endregion
    }
}
