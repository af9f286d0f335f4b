/*
 * Shows a dialog that lists the server's projects and copies one filter into each project the user
 * selects. When the form is first shown, it loads the project ownership list into the grid, and
 * the Refresh button loads it again. The Copy button takes the type, name and both expressions
 * from the Filter passed to the constructor. It inserts one new filter for each selected row, with
 * the current Windows user as creator and the current time as last usage. A progress bar and a
 * label in the status strip report each step.
 */
using System;
using System.Windows.Forms;
using Norvotor.Epm.AddIns.Peregrine;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Entities.ProjectData;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;

namespace Norvotor.Epm.Addins.Peregrine
{
    public class FormCopyFilterIntoProject : Form
    {
        /// <summary>
        /// The source filter; this form only reads its properties and never changes it.
        /// </summary>
        private readonly Filter _filter;
        private DataGridView ProjectsGridView;
        private Button RefreshButton;
        private Button CopyButton;
        private Button CloseButton;
        private StatusStrip StatusBar;
        private ToolStripProgressBar ProgressBar;
        private ToolStripStatusLabel StatusLabel;
        private System.ComponentModel.IContainer components = null;

        public FormCopyFilterIntoProject(Filter filter)
        {
            _filter = filter;
            InitializeComponent();
            TranslateControls();
            // Loading waits for the Shown event, so the window can paint before the server call
            // blocks the UI thread.
            Shown += OnShown;
        }

        /// <summary>
        /// Method that fills the DataGrid with all projects
        /// </summary>
        private void FillDataGrid()
        {
            // The range is 0 to 30. The bar moves to 10 after the server call and to 20 after the
            // grid is set up, then resets to 0.
            ProgressBar.Minimum = 0;
            ProgressBar.Maximum = 30;
            ProgressBar.Value = 0;
            ProgressBar.Enabled = true;
            StatusLabel.Text = "Retrieving projectlist from server...";
            // Lets the status label repaint before the blocking server call.
            Application.DoEvents();
            try
            {
                ProjectOwnershipListDataTable pl = ProjectFacade.GetProjectOwnershipList(EpmApplication.InstanceUrl);
                ProgressBar.Value = 10;
                ProjectsGridView.DataSource = pl;
                ProjectsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // These names must match the data table's columns. The id columns are hidden, not
                // removed, because the copy reads PROJ_UID from each selected row.
                ProjectsGridView.Columns["PROJ_UID"].Visible = false;
                ProjectsGridView.Columns["WRES_UID"].Visible = false;
                ProjectsGridView.Columns["PROJ_NAME"].HeaderText = "Project";
                ProjectsGridView.Columns["RES_NAME"].HeaderText = "Project Owner";
                ProgressBar.Value = 20;
                StatusLabel.Text = "";
                ProgressBar.Enabled = false;
                ProgressBar.Value = 0;
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                StatusLabel.Text = "An error occured while retrieving the projects.";
                ProgressBar.Enabled = false;
                ProgressBar.Value = 0;
            }

        }

        /// <summary>
        /// Method that translates the used controls
        /// </summary>
        private void TranslateControls()
        {
            CloseButton.Text = PeregrineController.GetTranslation("BTN_close");
            RefreshButton.Text = PeregrineController.GetTranslation("BTN_refresh");
            CopyButton.Text = PeregrineController.GetTranslation("BTN_copyto");
        }

        /// <summary>
        /// Event that fires when the CopyButton is clicked.
        /// Loops all selected projects and copyes the choosen filter into the other project.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            ProgressBar.Minimum = 0;
            // One step per selected row, so selecting 3 projects gives 3 increments if every
            // insert succeeds.
            ProgressBar.Maximum = ProjectsGridView.SelectedRows.Count;
            ProgressBar.Enabled = true;
            StatusLabel.Text = @"Copying filters to the selected projects...";
            foreach (DataGridViewRow row in ProjectsGridView.SelectedRows)
            {
                try
                {
                    PeregrineFacade.InsertFilter(EpmApplication.InstanceUrl, (Guid)row.Cells["PROJ_UID"].Value, _filter.FilterType, _filter.FilterName, _filter.FilterExpressionSql,
                        _filter.FilterExpressionGrid, Environment.UserName, DateTime.Now);
                    ProgressBar.Value++;
                }
                catch (Exception)
                {
                    // The first failed insert stops the loop. Projects copied before it keep their
                    // new filter.
                    StatusLabel.Text = @"An error occured while copying the filter.";
                    ProgressBar.Enabled = false;
                    ProgressBar.Value = 0;
                    return;
                }
            }
            // Reports the selected row count, which matches the inserts done, because any failure
            // returns before this line.
            StatusLabel.Text = @"Copied " + ProgressBar.Maximum + @" filter(s)";
            ProgressBar.Enabled = false;
            ProgressBar.Value = 0;
        }

        /// <summary>
        /// Event that fires when the RefreshButton is clicked.
        /// Calls the FillDataGrid method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            FillDataGrid();
        }

        /// <summary>
        /// Event that fires when the CloseButton is clicked.
        /// Calls the Close method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Method that fires when the form is shown. Calls the FillDataGrid method.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            // Unsubscribing makes the automatic load run only the first time the form is shown.
            Shown -= OnShown;
            Application.DoEvents();
            FillDataGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid for full-row, multi-row selection with no user edits, and wires the
        /// three button Click handlers. TabIndex order starts with the Close button.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCopyFilterIntoProject));
            ProjectsGridView = new DataGridView();
            RefreshButton = new Button();
            CopyButton = new Button();
            CloseButton = new Button();
            StatusBar = new StatusStrip();
            ProgressBar = new ToolStripProgressBar();
            StatusLabel = new ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)ProjectsGridView).BeginInit();
            StatusBar.SuspendLayout();
            SuspendLayout();
            // 
            // ProjectsGridView
            // 
            ProjectsGridView.AllowUserToAddRows = false;
            ProjectsGridView.AllowUserToDeleteRows = false;
            ProjectsGridView.AllowUserToResizeColumns = false;
            ProjectsGridView.AllowUserToResizeRows = false;
            ProjectsGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ProjectsGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ProjectsGridView.Location = new System.Drawing.Point(0, 1);
            ProjectsGridView.Name = "ProjectsGridView";
            ProjectsGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ProjectsGridView.Size = new System.Drawing.Size(385, 343);
            ProjectsGridView.TabIndex = 0;
            // 
            // RefreshButton
            // 
            RefreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            RefreshButton.FlatStyle = FlatStyle.System;
            RefreshButton.Location = new System.Drawing.Point(136, 350);
            RefreshButton.Name = "RefreshButton";
            RefreshButton.Size = new System.Drawing.Size(75, 23);
            RefreshButton.TabIndex = 2;
            RefreshButton.Text = "Refresh";
            RefreshButton.UseVisualStyleBackColor = true;
            RefreshButton.Click += RefreshButton_Click;
            // 
            // CopyButton
            // 
            CopyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CopyButton.FlatStyle = FlatStyle.System;
            CopyButton.Location = new System.Drawing.Point(217, 350);
            CopyButton.Name = "CopyButton";
            CopyButton.Size = new System.Drawing.Size(75, 23);
            CopyButton.TabIndex = 1;
            CopyButton.Text = "Copy";
            CopyButton.UseVisualStyleBackColor = true;
            CopyButton.Click += CopyButton_Click;
            // 
            // CloseButton
            // 
            CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CloseButton.FlatStyle = FlatStyle.System;
            CloseButton.Location = new System.Drawing.Point(298, 350);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new System.Drawing.Size(75, 23);
            CloseButton.TabIndex = 0;
            CloseButton.Text = "Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += CloseButton_Click;
            // 
            // StatusBar
            // 
            StatusBar.Items.AddRange(new ToolStripItem[] { ProgressBar, StatusLabel });
            StatusBar.Location = new System.Drawing.Point(0, 380);
            StatusBar.Name = "StatusBar";
            StatusBar.Size = new System.Drawing.Size(385, 22);
            StatusBar.TabIndex = 3;
            StatusBar.Text = "statusStrip1";
            // 
            // ProgressBar
            // 
            ProgressBar.Name = "ProgressBar";
            ProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // StatusLabel
            // 
            StatusLabel.Name = "StatusLabel";
            StatusLabel.Size = new System.Drawing.Size(44, 17);
            StatusLabel.Text = "Loading";
            // 
            // FormCopyFilterIntoProject
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(385, 402);
            Controls.Add(CloseButton);
            Controls.Add(CopyButton);
            Controls.Add(RefreshButton);
            Controls.Add(StatusBar);
            Controls.Add(ProjectsGridView);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FormCopyFilterIntoProject";
            SizeGripStyle = SizeGripStyle.Show;
            Text = "Copy Filter into Project";
            ((System.ComponentModel.ISupportInitialize)ProjectsGridView).EndInit();
            StatusBar.ResumeLayout(false);
            StatusBar.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
