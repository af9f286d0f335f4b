namespace Norvotor.Epm.Addins.BudgetCodeSearch
{
    partial class SearchSTA
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpResult = new System.Windows.Forms.GroupBox();
            this.cbOpen = new System.Windows.Forms.CheckBox();
            this.btnCopyIntoSelected = new System.Windows.Forms.Button();
            this.btnCopyToClipboard = new System.Windows.Forms.Button();
            this.dgResult = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.slStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.userDelegationDataSet1 = new Norvotor.Epm.Services.WebServiceResource.UserDelegationDataSet();
            this.grpDirectFilter = new System.Windows.Forms.GroupBox();
            this.lblStaCombination = new System.Windows.Forms.Label();
            this.inpStaCombination = new System.Windows.Forms.TextBox();
            this.btnReload = new System.Windows.Forms.Button();
            this.grpStrategicFile = new System.Windows.Forms.GroupBox();
            this.lblResponsiblePlanner = new System.Windows.Forms.Label();
            this.inpResponsiblePlanner = new System.Windows.Forms.TextBox();
            this.lblDescriptionStrategic = new System.Windows.Forms.Label();
            this.inpDescriptionStrategic = new System.Windows.Forms.TextBox();
            this.inpNameStrategic = new System.Windows.Forms.TextBox();
            this.lblNameStrategic = new System.Windows.Forms.Label();
            this.grpTacticalFile = new System.Windows.Forms.GroupBox();
            this.lblActivityCode = new System.Windows.Forms.Label();
            this.lblResponsiblePerson = new System.Windows.Forms.Label();
            this.lblDescriptionTactical = new System.Windows.Forms.Label();
            this.lblNameTactical = new System.Windows.Forms.Label();
            this.inpActivityCode = new System.Windows.Forms.TextBox();
            this.inpResponsiblePerson = new System.Windows.Forms.TextBox();
            this.inpDescriptionTactical = new System.Windows.Forms.TextBox();
            this.inpNameTactical = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.grpSearchCriteria = new System.Windows.Forms.GroupBox();
            this.timesheetListDataSet1 = new Microsoft.SDK.Project.Samples.Impersonation.TimesheetListDataSet();
            this.grpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResult)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userDelegationDataSet1)).BeginInit();
            this.grpDirectFilter.SuspendLayout();
            this.grpStrategicFile.SuspendLayout();
            this.grpTacticalFile.SuspendLayout();
            this.grpSearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timesheetListDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpResult
            // 
            this.grpResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpResult.Controls.Add(this.cbOpen);
            this.grpResult.Controls.Add(this.btnCopyIntoSelected);
            this.grpResult.Controls.Add(this.btnCopyToClipboard);
            this.grpResult.Controls.Add(this.dgResult);
            this.grpResult.ForeColor = System.Drawing.SystemColors.Desktop;
            this.grpResult.Location = new System.Drawing.Point(12, 336);
            this.grpResult.Name = "grpResult";
            this.grpResult.Size = new System.Drawing.Size(862, 254);
            this.grpResult.TabIndex = 1;
            this.grpResult.TabStop = false;
            this.grpResult.Text = "Result";
            // 
            // cbOpen
            // 
            this.cbOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbOpen.AutoSize = true;
            this.cbOpen.Checked = true;
            this.cbOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbOpen.Location = new System.Drawing.Point(605, 226);
            this.cbOpen.Name = "cbOpen";
            this.cbOpen.Size = new System.Drawing.Size(228, 17);
            this.cbOpen.TabIndex = 5;
            this.cbOpen.Text = "Only show tasks Time Reg. status \"Open\".";
            this.cbOpen.UseVisualStyleBackColor = true;
            // 
            // btnCopyIntoSelected
            // 
            this.btnCopyIntoSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCopyIntoSelected.Enabled = false;
            this.btnCopyIntoSelected.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCopyIntoSelected.Location = new System.Drawing.Point(6, 222);
            this.btnCopyIntoSelected.Name = "btnCopyIntoSelected";
            this.btnCopyIntoSelected.Size = new System.Drawing.Size(135, 23);
            this.btnCopyIntoSelected.TabIndex = 0;
            this.btnCopyIntoSelected.Text = "Copy into selected Task";
            this.btnCopyIntoSelected.UseVisualStyleBackColor = true;
            // 
            // btnCopyToClipboard
            // 
            this.btnCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCopyToClipboard.Enabled = false;
            this.btnCopyToClipboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCopyToClipboard.Location = new System.Drawing.Point(147, 222);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new System.Drawing.Size(135, 23);
            this.btnCopyToClipboard.TabIndex = 1;
            this.btnCopyToClipboard.Text = "Copy to Clipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Visible = false;
            // 
            // dgResult
            // 
            this.dgResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResult.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgResult.Location = new System.Drawing.Point(6, 20);
            this.dgResult.MultiSelect = false;
            this.dgResult.Name = "dgResult";
            this.dgResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgResult.Size = new System.Drawing.Size(850, 196);
            this.dgResult.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 593);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(887, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // slStatusLabel
            // 
            this.slStatusLabel.Name = "slStatusLabel";
            this.slStatusLabel.Size = new System.Drawing.Size(118, 17);
            this.slStatusLabel.Text = "toolStripStatusLabel1";
            // 
            // userDelegationDataSet1
            // 
            this.userDelegationDataSet1.DataSetName = "UserDelegationDataSet";
            this.userDelegationDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grpDirectFilter
            // 
            this.grpDirectFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDirectFilter.Controls.Add(this.lblStaCombination);
            this.grpDirectFilter.Controls.Add(this.inpStaCombination);
            this.grpDirectFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpDirectFilter.Location = new System.Drawing.Point(7, 19);
            this.grpDirectFilter.Name = "grpDirectFilter";
            this.grpDirectFilter.Size = new System.Drawing.Size(767, 47);
            this.grpDirectFilter.TabIndex = 0;
            this.grpDirectFilter.TabStop = false;
            this.grpDirectFilter.Text = "Direct Filter";
            // 
            // lblStaCombination
            // 
            this.lblStaCombination.AutoSize = true;
            this.lblStaCombination.Location = new System.Drawing.Point(6, 22);
            this.lblStaCombination.Name = "lblStaCombination";
            this.lblStaCombination.Size = new System.Drawing.Size(89, 13);
            this.lblStaCombination.TabIndex = 1001;
            this.lblStaCombination.Text = "STA Combination";
            // 
            // inpStaCombination
            // 
            this.inpStaCombination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpStaCombination.Location = new System.Drawing.Point(116, 19);
            this.inpStaCombination.MaxLength = 250;
            this.inpStaCombination.Name = "inpStaCombination";
            this.inpStaCombination.Size = new System.Drawing.Size(641, 20);
            this.inpStaCombination.TabIndex = 0;
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReload.Location = new System.Drawing.Point(780, 54);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(75, 23);
            this.btnReload.TabIndex = 3;
            this.btnReload.Text = "Reload";
            this.btnReload.UseVisualStyleBackColor = true;
            // 
            // grpStrategicFile
            // 
            this.grpStrategicFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpStrategicFile.Controls.Add(this.lblResponsiblePlanner);
            this.grpStrategicFile.Controls.Add(this.inpResponsiblePlanner);
            this.grpStrategicFile.Controls.Add(this.lblDescriptionStrategic);
            this.grpStrategicFile.Controls.Add(this.inpDescriptionStrategic);
            this.grpStrategicFile.Controls.Add(this.inpNameStrategic);
            this.grpStrategicFile.Controls.Add(this.lblNameStrategic);
            this.grpStrategicFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpStrategicFile.Location = new System.Drawing.Point(7, 72);
            this.grpStrategicFile.Name = "grpStrategicFile";
            this.grpStrategicFile.Size = new System.Drawing.Size(767, 99);
            this.grpStrategicFile.TabIndex = 1;
            this.grpStrategicFile.TabStop = false;
            this.grpStrategicFile.Text = "Strategic File";
            // 
            // lblResponsiblePlanner
            // 
            this.lblResponsiblePlanner.AutoSize = true;
            this.lblResponsiblePlanner.Location = new System.Drawing.Point(6, 74);
            this.lblResponsiblePlanner.Name = "lblResponsiblePlanner";
            this.lblResponsiblePlanner.Size = new System.Drawing.Size(104, 13);
            this.lblResponsiblePlanner.TabIndex = 1005;
            this.lblResponsiblePlanner.Text = "Responsible Planner";
            // 
            // inpResponsiblePlanner
            // 
            this.inpResponsiblePlanner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpResponsiblePlanner.Location = new System.Drawing.Point(116, 71);
            this.inpResponsiblePlanner.MaxLength = 250;
            this.inpResponsiblePlanner.Name = "inpResponsiblePlanner";
            this.inpResponsiblePlanner.Size = new System.Drawing.Size(641, 20);
            this.inpResponsiblePlanner.TabIndex = 2;
            // 
            // lblDescriptionStrategic
            // 
            this.lblDescriptionStrategic.AutoSize = true;
            this.lblDescriptionStrategic.Location = new System.Drawing.Point(7, 48);
            this.lblDescriptionStrategic.Name = "lblDescriptionStrategic";
            this.lblDescriptionStrategic.Size = new System.Drawing.Size(60, 13);
            this.lblDescriptionStrategic.TabIndex = 1003;
            this.lblDescriptionStrategic.Text = "Description";
            // 
            // inpDescriptionStrategic
            // 
            this.inpDescriptionStrategic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpDescriptionStrategic.Location = new System.Drawing.Point(116, 45);
            this.inpDescriptionStrategic.MaxLength = 250;
            this.inpDescriptionStrategic.Name = "inpDescriptionStrategic";
            this.inpDescriptionStrategic.Size = new System.Drawing.Size(641, 20);
            this.inpDescriptionStrategic.TabIndex = 1;
            // 
            // inpNameStrategic
            // 
            this.inpNameStrategic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpNameStrategic.Location = new System.Drawing.Point(116, 19);
            this.inpNameStrategic.MaxLength = 250;
            this.inpNameStrategic.Name = "inpNameStrategic";
            this.inpNameStrategic.Size = new System.Drawing.Size(641, 20);
            this.inpNameStrategic.TabIndex = 0;
            // 
            // lblNameStrategic
            // 
            this.lblNameStrategic.AutoSize = true;
            this.lblNameStrategic.Location = new System.Drawing.Point(6, 22);
            this.lblNameStrategic.Name = "lblNameStrategic";
            this.lblNameStrategic.Size = new System.Drawing.Size(51, 13);
            this.lblNameStrategic.TabIndex = 1002;
            this.lblNameStrategic.Text = "Name (S)";
            // 
            // grpTacticalFile
            // 
            this.grpTacticalFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTacticalFile.Controls.Add(this.lblActivityCode);
            this.grpTacticalFile.Controls.Add(this.lblResponsiblePerson);
            this.grpTacticalFile.Controls.Add(this.lblDescriptionTactical);
            this.grpTacticalFile.Controls.Add(this.lblNameTactical);
            this.grpTacticalFile.Controls.Add(this.inpActivityCode);
            this.grpTacticalFile.Controls.Add(this.inpResponsiblePerson);
            this.grpTacticalFile.Controls.Add(this.inpDescriptionTactical);
            this.grpTacticalFile.Controls.Add(this.inpNameTactical);
            this.grpTacticalFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpTacticalFile.Location = new System.Drawing.Point(7, 177);
            this.grpTacticalFile.Name = "grpTacticalFile";
            this.grpTacticalFile.Size = new System.Drawing.Size(767, 130);
            this.grpTacticalFile.TabIndex = 2;
            this.grpTacticalFile.TabStop = false;
            this.grpTacticalFile.Text = "Tactical File";
            // 
            // lblActivityCode
            // 
            this.lblActivityCode.AutoSize = true;
            this.lblActivityCode.Location = new System.Drawing.Point(7, 104);
            this.lblActivityCode.Name = "lblActivityCode";
            this.lblActivityCode.Size = new System.Drawing.Size(85, 13);
            this.lblActivityCode.TabIndex = 1007;
            this.lblActivityCode.Text = "Activity Code (A)";
            // 
            // lblResponsiblePerson
            // 
            this.lblResponsiblePerson.AutoSize = true;
            this.lblResponsiblePerson.Location = new System.Drawing.Point(7, 77);
            this.lblResponsiblePerson.Name = "lblResponsiblePerson";
            this.lblResponsiblePerson.Size = new System.Drawing.Size(101, 13);
            this.lblResponsiblePerson.TabIndex = 1006;
            this.lblResponsiblePerson.Text = "Responsible Person";
            // 
            // lblDescriptionTactical
            // 
            this.lblDescriptionTactical.AutoSize = true;
            this.lblDescriptionTactical.Location = new System.Drawing.Point(7, 50);
            this.lblDescriptionTactical.Name = "lblDescriptionTactical";
            this.lblDescriptionTactical.Size = new System.Drawing.Size(60, 13);
            this.lblDescriptionTactical.TabIndex = 1005;
            this.lblDescriptionTactical.Text = "Description";
            // 
            // lblNameTactical
            // 
            this.lblNameTactical.AutoSize = true;
            this.lblNameTactical.Location = new System.Drawing.Point(7, 23);
            this.lblNameTactical.Name = "lblNameTactical";
            this.lblNameTactical.Size = new System.Drawing.Size(51, 13);
            this.lblNameTactical.TabIndex = 1004;
            this.lblNameTactical.Text = "Name (T)";
            // 
            // inpActivityCode
            // 
            this.inpActivityCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpActivityCode.Location = new System.Drawing.Point(116, 101);
            this.inpActivityCode.MaxLength = 250;
            this.inpActivityCode.Name = "inpActivityCode";
            this.inpActivityCode.Size = new System.Drawing.Size(641, 20);
            this.inpActivityCode.TabIndex = 3;
            // 
            // inpResponsiblePerson
            // 
            this.inpResponsiblePerson.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpResponsiblePerson.Location = new System.Drawing.Point(116, 74);
            this.inpResponsiblePerson.MaxLength = 250;
            this.inpResponsiblePerson.Name = "inpResponsiblePerson";
            this.inpResponsiblePerson.Size = new System.Drawing.Size(641, 20);
            this.inpResponsiblePerson.TabIndex = 2;
            // 
            // inpDescriptionTactical
            // 
            this.inpDescriptionTactical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpDescriptionTactical.Location = new System.Drawing.Point(116, 47);
            this.inpDescriptionTactical.MaxLength = 250;
            this.inpDescriptionTactical.Name = "inpDescriptionTactical";
            this.inpDescriptionTactical.Size = new System.Drawing.Size(641, 20);
            this.inpDescriptionTactical.TabIndex = 1;
            // 
            // inpNameTactical
            // 
            this.inpNameTactical.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inpNameTactical.Location = new System.Drawing.Point(116, 20);
            this.inpNameTactical.MaxLength = 250;
            this.inpNameTactical.Name = "inpNameTactical";
            this.inpNameTactical.Size = new System.Drawing.Size(641, 20);
            this.inpNameTactical.TabIndex = 0;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClear.Location = new System.Drawing.Point(780, 83);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Location = new System.Drawing.Point(780, 112);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSearch.Location = new System.Drawing.Point(780, 25);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // grpSearchCriteria
            // 
            this.grpSearchCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSearchCriteria.Controls.Add(this.btnSearch);
            this.grpSearchCriteria.Controls.Add(this.btnClose);
            this.grpSearchCriteria.Controls.Add(this.btnClear);
            this.grpSearchCriteria.Controls.Add(this.grpTacticalFile);
            this.grpSearchCriteria.Controls.Add(this.grpStrategicFile);
            this.grpSearchCriteria.Controls.Add(this.btnReload);
            this.grpSearchCriteria.Controls.Add(this.grpDirectFilter);
            this.grpSearchCriteria.ForeColor = System.Drawing.SystemColors.Desktop;
            this.grpSearchCriteria.Location = new System.Drawing.Point(13, 12);
            this.grpSearchCriteria.Name = "grpSearchCriteria";
            this.grpSearchCriteria.Size = new System.Drawing.Size(862, 318);
            this.grpSearchCriteria.TabIndex = 0;
            this.grpSearchCriteria.TabStop = false;
            this.grpSearchCriteria.Text = "Search criteria";
            // 
            // timesheetListDataSet1
            // 
            this.timesheetListDataSet1.DataSetName = "TimesheetListDataSet";
            this.timesheetListDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SearchSTA
            // 
            this.ClientSize = new System.Drawing.Size(887, 615);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.grpResult);
            this.Controls.Add(this.grpSearchCriteria);
            this.Name = "SearchSTA";
            this.Text = "Search STA";
            this.Load += new System.EventHandler(this.SearchSTA_Load);
            this.grpResult.ResumeLayout(false);
            this.grpResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResult)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userDelegationDataSet1)).EndInit();
            this.grpDirectFilter.ResumeLayout(false);
            this.grpDirectFilter.PerformLayout();
            this.grpStrategicFile.ResumeLayout(false);
            this.grpStrategicFile.PerformLayout();
            this.grpTacticalFile.ResumeLayout(false);
            this.grpTacticalFile.PerformLayout();
            this.grpSearchCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timesheetListDataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpResult;
        private System.Windows.Forms.DataGridView dgResult;
        private System.Windows.Forms.Button btnCopyIntoSelected;
        private System.Windows.Forms.Button btnCopyToClipboard;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel slStatusLabel;
        private System.Windows.Forms.CheckBox cbOpen;
        private Norvotor.Epm.Services.WebServiceResource.UserDelegationDataSet userDelegationDataSet1;
        private System.Windows.Forms.GroupBox grpDirectFilter;
        private System.Windows.Forms.Label lblStaCombination;
        private System.Windows.Forms.TextBox inpStaCombination;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.GroupBox grpStrategicFile;
        private System.Windows.Forms.Label lblResponsiblePlanner;
        private System.Windows.Forms.TextBox inpResponsiblePlanner;
        private System.Windows.Forms.Label lblDescriptionStrategic;
        private System.Windows.Forms.TextBox inpDescriptionStrategic;
        private System.Windows.Forms.TextBox inpNameStrategic;
        private System.Windows.Forms.Label lblNameStrategic;
        private System.Windows.Forms.GroupBox grpTacticalFile;
        private System.Windows.Forms.Label lblActivityCode;
        private System.Windows.Forms.Label lblResponsiblePerson;
        private System.Windows.Forms.Label lblDescriptionTactical;
        private System.Windows.Forms.Label lblNameTactical;
        private System.Windows.Forms.TextBox inpActivityCode;
        private System.Windows.Forms.TextBox inpResponsiblePerson;
        private System.Windows.Forms.TextBox inpDescriptionTactical;
        private System.Windows.Forms.TextBox inpNameTactical;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox grpSearchCriteria;
        private Microsoft.SDK.Project.Samples.Impersonation.TimesheetListDataSet timesheetListDataSet1;
    }
}
