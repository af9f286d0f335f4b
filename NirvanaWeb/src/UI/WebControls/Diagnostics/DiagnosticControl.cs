/*
 * Shows a row of tab buttons, one for each diagnostic enabled in the diagnostics configuration
 * section, followed by the view for the selected diagnostic. The selected tab and the button width
 * live in control state, saved and loaded as one serializable object, so the choice survives
 * postbacks even with view state off. Clicking a button posts back its type name as the command
 * argument; button_Command parses it into SelectedValue, whose setter rebuilds the children, so
 * the bold button and the shown view switch together. In the designer every enum value gets a
 * button and no view is built.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Web.Resources;
using DiagnosticConfigurationSection = Nirvana.Common.Configuration.Diagnostics.ConfigurationSection;

namespace Nirvana.Web.UI.WebControls.Diagnostics
{
    [ToolboxData(@"<{0}:DiagnosticControl runat=server TabButtonWidth=100px SelectedValue=Database Width=100%></{0}:DiagnosticControl>")]
    public class DiagnosticControl : CompositeControl
    {
        /// <summary>
        /// Marked serializable because the whole object is returned as control state.
        /// </summary>
        [Serializable]
        private class DiagnosticControlState
        {
            public Unit TabButtonWidth { get; set; }

            public DiagnosticControlType SelectedValue { get; set; }
        }

        /// <summary>
        /// Created up front so the properties work before any saved state is loaded;
        /// LoadControlState replaces the whole object.
        /// </summary>
        private DiagnosticControlState _controlState = new DiagnosticControlState();

        public Unit TabButtonWidth
        {
            get
            {
                return _controlState.TabButtonWidth;
            }
            set
            {
                _controlState.TabButtonWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the selected Diagnostic.</summary>
        /// <value>
        /// Returns the value associated with the selected DiagnosticTab.</value>
        [Category("Behavior"), DefaultValue(DiagnosticControlType.Database),
        Description("Which tab is selected by default")]
        public DiagnosticControlType SelectedValue
        {
            get
            {
                return _controlState.SelectedValue;
            }
            set
            {
                _controlState.SelectedValue = value;
                // Rebuilding only after the children exist avoids building them early; until then,
                // CreateChildControls reads the new value anyway.
                if (!DesignMode && ChildControlsCreated)
                {
                    RecreateChildControls();
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Without this call the page would not invoke SaveControlState and LoadControlState
            // for this control.
            Page.RegisterRequiresControlState(this);
            base.OnInit(e);
        }

        protected override void CreateChildControls()
        {
            if (!DesignMode)
            {
                Nirvana.Common.Configuration.Diagnostics.DiagnosticsElement diagCfg = DiagnosticConfigurationSection.Default.Diagnostics;

                // Buttons are added in this fixed order, each only when its configuration flag is
                // set.
                if (diagCfg.DiagnoseDatabase)
                {
                    AppendButton(DiagnosticResource.Database, DiagnosticControlType.Database);
                }

                if (diagCfg.DiagnoseUserAccounts)
                {
                    AppendButton(DiagnosticResource.UserAccounts, DiagnosticControlType.UserAccounts);
                }

                if (diagCfg.DiagnoseFileShareLocations)
                {
                    AppendButton(DiagnosticResource.FileShares, DiagnosticControlType.FileShareLocations);
                }

                if (diagCfg.DiagnoseWebUrls)
                {
                    AppendButton(DiagnosticResource.WebUrls, DiagnosticControlType.WebUrls);
                }

                if (diagCfg.DiagnoseReporting)
                {
                    AppendButton(DiagnosticResource.Reporting, DiagnosticControlType.Reporting);
                }

                if (diagCfg.DiagnoseEventLog)
                {
                    AppendButton(DiagnosticResource.EventLog, DiagnosticControlType.EventLog);
                }

                if (diagCfg.DiagnoseParameters)
                {
                    AppendButton(DiagnosticResource.Parameters, DiagnosticControlType.Parameters);
                }

                if(diagCfg.DiagnosePackage)
                {
                    AppendButton(DiagnosticResource.Package, DiagnosticControlType.Package);
                }
				
                if (diagCfg.DiagnoseUserRole)
                {
                    AppendButton(DiagnosticResource.UserRoles, DiagnosticControlType.UserRoles);
                }

                // The view is added after the buttons, so it renders below them; it is built from
                // SelectedValue without checking the configuration flags.
                CreateSpecificControl(this.SelectedValue);
            }
            else
            {
                // Add all possible diagnostic top buttons.
                foreach (DiagnosticControlType controlType in Enum.GetValues(typeof(DiagnosticControlType)))
                {
                    AppendButton(controlType.ToString(), controlType);
                }
            }

        }

        protected virtual void CreateSpecificControl(DiagnosticControlType controlType)
        {
            // Read here for the values some views need: event log limits, package name and label,
            // and the user role code type.
            Nirvana.Common.Configuration.Diagnostics.DiagnosticsElement diagCfg = DiagnosticConfigurationSection.Default.Diagnostics;

            // Any value without a case adds no view.
            switch (controlType)
            {
                case DiagnosticControlType.Database:
                    Controls.Add(new DatabaseControl());
                    break;
                case DiagnosticControlType.UserAccounts:
                    Controls.Add(new UserAccountControl());
                    break;
                case DiagnosticControlType.FileShareLocations:
                    Controls.Add(new FileShareLocationControl());
                    break;
                case DiagnosticControlType.WebUrls:
                    Controls.Add(new WebUrlControl());
                    break;
                case DiagnosticControlType.EventLog:
                    Controls.Add(new EventLogControl()
                    {
                        MaxErrorMessageTextLength = diagCfg.EventLogMaxErrorMessageTextLength,
                        MaxRecordCount = diagCfg.EventLogMaxRecordCount
                    });
                    break;
                case DiagnosticControlType.Parameters:
                    ParameterControl parameterControl = new ParameterControl();
                    parameterControl.ViewDatabaseConnections = true;
                    parameterControl.ViewConfigParameters = true;
                    Controls.Add(parameterControl);
                    break;
                case DiagnosticControlType.Package:
                    PackageInformationControl packageInfoCtrl = new PackageInformationControl();
                    packageInfoCtrl.PackageName = diagCfg.PackageName;
                    packageInfoCtrl.PackageLabel = diagCfg.PackageLabel;
                    Controls.Add(packageInfoCtrl);
                    break;
                case DiagnosticControlType.UserRoles:
                    Controls.Add(new UserRoleControl()
                    {
                        UserRoleCodeType = diagCfg.UserRoleCodeType
                    });
                    break;
                case DiagnosticControlType.Reporting:
                    Controls.Add(new ReportingControl());
                    break;
            }
        }

        protected virtual void AppendButton(string text, DiagnosticControlType controlType)
        {
            Button diagnosticControlButton = new Button();
            diagnosticControlButton.Text = text;
            // The enum name becomes the command argument, which button_Command parses back; for
            // example, Database becomes "Database".
            diagnosticControlButton.CommandArgument = controlType.ToString();
            // All buttons share the width kept in control state.
            diagnosticControlButton.Width = TabButtonWidth;

            if (controlType == this.SelectedValue)
            {
                diagnosticControlButton.Font.Bold = true;
            }

            // Hover styling is left to the client functions HandleOver and HandleOut.
            diagnosticControlButton.Attributes.Add("onmouseover", "HandleOver(this);");
            diagnosticControlButton.Attributes.Add("onmouseout", "HandleOut(this);");

            // The handler is attached each time the buttons are rebuilt, so recreated buttons
            // still raise commands.
            diagnosticControlButton.Command += new CommandEventHandler(button_Command);

            Controls.Add(diagnosticControlButton);
        }

        private void button_Command(object sender, CommandEventArgs e)
        {
            // Setting SelectedValue triggers RecreateChildControls through its setter.
            this.SelectedValue = (DiagnosticControlType)Enum.Parse(typeof(DiagnosticControlType), e.CommandArgument.ToString());
        }

        protected override void LoadControlState(object savedState)
        {
            // Replaces the state object with the one saved on the previous request.
            _controlState = (DiagnosticControlState)savedState;
        }

        protected override object SaveControlState()
        {
            return _controlState;
        }
    }
}
