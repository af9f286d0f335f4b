namespace Norvotor.Epm.AddIns.Peregrine
{
    partial class FormAdvanced
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Norvotor.Epm.AddIns.Peregrine.FormAdvanced));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BTN_SaveGridLayout = new System.Windows.Forms.Button();
            this.LBL_import = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.RBUT_assalways = new System.Windows.Forms.RadioButton();
            this.RBUT_assnever = new System.Windows.Forms.RadioButton();
            this.RBTU_assnoworkload = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.RBUT_linkobjects = new System.Windows.Forms.RadioButton();
            this.RBUT_donotcreate = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RBUT_insbefore = new System.Windows.Forms.RadioButton();
            this.RBUT_insafter = new System.Windows.Forms.RadioButton();
            this.LBL_beforeafter = new System.Windows.Forms.Label();
            this.CHK_milestonesonly = new System.Windows.Forms.CheckBox();
            this.CB_filter = new System.Windows.Forms.ComboBox();
            this.LBL_assignresources = new System.Windows.Forms.Label();
            this.LBL_dependencies = new System.Windows.Forms.Label();
            this.LBL_InsertPosition = new System.Windows.Forms.Label();
            this.LBL_defaultfilter = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LBL_update = new System.Windows.Forms.Label();
            this.BTN_updatenow = new System.Windows.Forms.Button();
            this.RBUT_missnever = new System.Windows.Forms.RadioButton();
            this.RBUT_missonly = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.RBUT_upconfirmation = new System.Windows.Forms.RadioButton();
            this.RBUT_upalways = new System.Windows.Forms.RadioButton();
            this.RBUT_upnever = new System.Windows.Forms.RadioButton();
            this.LBL_explenation = new System.Windows.Forms.Label();
            this.LBL_assignmissing = new System.Windows.Forms.Label();
            this.LBL_autoupdate = new System.Windows.Forms.Label();
            this.BTN_adcancel = new System.Windows.Forms.Button();
            this.BTN_ok = new System.Windows.Forms.Button();
            this.process1 = new System.Diagnostics.Process();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.BTN_SaveGridLayout);
            this.groupBox1.Controls.Add(this.LBL_import);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.LBL_beforeafter);
            this.groupBox1.Controls.Add(this.CHK_milestonesonly);
            this.groupBox1.Controls.Add(this.CB_filter);
            this.groupBox1.Controls.Add(this.LBL_assignresources);
            this.groupBox1.Controls.Add(this.LBL_dependencies);
            this.groupBox1.Controls.Add(this.LBL_InsertPosition);
            this.groupBox1.Controls.Add(this.LBL_defaultfilter);
            this.groupBox1.Location = new System.Drawing.Point(12, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(718, 342);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // BTN_SaveGridLayout
            // 
            this.BTN_SaveGridLayout.Location = new System.Drawing.Point(562, 313);
            this.BTN_SaveGridLayout.Name = "BTN_SaveGridLayout";
            this.BTN_SaveGridLayout.Size = new System.Drawing.Size(150, 23);
            this.BTN_SaveGridLayout.TabIndex = 18;
            this.BTN_SaveGridLayout.Text = "button1";
            this.BTN_SaveGridLayout.UseVisualStyleBackColor = true;
            // 
            // LBL_import
            // 
            this.LBL_import.AutoSize = true;
            this.LBL_import.Location = new System.Drawing.Point(5, 0);
            this.LBL_import.Name = "LBL_import";
            this.LBL_import.Size = new System.Drawing.Size(35, 13);
            this.LBL_import.TabIndex = 17;
            this.LBL_import.Text = "label1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.RBUT_assalways);
            this.panel3.Controls.Add(this.RBUT_assnever);
            this.panel3.Controls.Add(this.RBTU_assnoworkload);
            this.panel3.Location = new System.Drawing.Point(25, 263);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(219, 66);
            this.panel3.TabIndex = 16;
            // 
            // RBUT_assalways
            // 
            this.RBUT_assalways.AutoSize = true;
            this.RBUT_assalways.Checked = true;
            this.RBUT_assalways.Location = new System.Drawing.Point(3, 3);
            this.RBUT_assalways.Name = "RBUT_assalways";
            this.RBUT_assalways.Size = new System.Drawing.Size(58, 17);
            this.RBUT_assalways.TabIndex = 13;
            this.RBUT_assalways.TabStop = true;
            this.RBUT_assalways.Text = "Always";
            this.RBUT_assalways.UseVisualStyleBackColor = true;
            // 
            // RBUT_assnever
            // 
            this.RBUT_assnever.AutoSize = true;
            this.RBUT_assnever.Location = new System.Drawing.Point(3, 44);
            this.RBUT_assnever.Name = "RBUT_assnever";
            this.RBUT_assnever.Size = new System.Drawing.Size(54, 17);
            this.RBUT_assnever.TabIndex = 15;
            this.RBUT_assnever.Text = "Never";
            this.RBUT_assnever.UseVisualStyleBackColor = true;
            // 
            // RBTU_assnoworkload
            // 
            this.RBTU_assnoworkload.AutoSize = true;
            this.RBTU_assnoworkload.Location = new System.Drawing.Point(3, 24);
            this.RBTU_assnoworkload.Name = "RBTU_assnoworkload";
            this.RBTU_assnoworkload.Size = new System.Drawing.Size(207, 17);
            this.RBTU_assnoworkload.TabIndex = 14;
            this.RBTU_assnoworkload.Text = "Always, but without assigned workload";
            this.RBTU_assnoworkload.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RBUT_linkobjects);
            this.panel2.Controls.Add(this.RBUT_donotcreate);
            this.panel2.Location = new System.Drawing.Point(25, 200);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(687, 35);
            this.panel2.TabIndex = 12;
            // 
            // RBUT_linkobjects
            // 
            this.RBUT_linkobjects.AutoSize = true;
            this.RBUT_linkobjects.Location = new System.Drawing.Point(3, 19);
            this.RBUT_linkobjects.Name = "RBUT_linkobjects";
            this.RBUT_linkobjects.Size = new System.Drawing.Size(162, 17);
            this.RBUT_linkobjects.TabIndex = 11;
            this.RBUT_linkobjects.Text = "Link objects as predecessors";
            this.RBUT_linkobjects.UseVisualStyleBackColor = true;
            // 
            // RBUT_donotcreate
            // 
            this.RBUT_donotcreate.AutoSize = true;
            this.RBUT_donotcreate.Checked = true;
            this.RBUT_donotcreate.Location = new System.Drawing.Point(3, 2);
            this.RBUT_donotcreate.Name = "RBUT_donotcreate";
            this.RBUT_donotcreate.Size = new System.Drawing.Size(160, 17);
            this.RBUT_donotcreate.TabIndex = 10;
            this.RBUT_donotcreate.TabStop = true;
            this.RBUT_donotcreate.Text = "Do not create dependencies";
            this.RBUT_donotcreate.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RBUT_insbefore);
            this.panel1.Controls.Add(this.RBUT_insafter);
            this.panel1.Location = new System.Drawing.Point(45, 136);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(622, 36);
            this.panel1.TabIndex = 9;
            // 
            // RBUT_insbefore
            // 
            this.RBUT_insbefore.AutoSize = true;
            this.RBUT_insbefore.Checked = true;
            this.RBUT_insbefore.Location = new System.Drawing.Point(3, 3);
            this.RBUT_insbefore.Name = "RBUT_insbefore";
            this.RBUT_insbefore.Size = new System.Drawing.Size(56, 17);
            this.RBUT_insbefore.TabIndex = 7;
            this.RBUT_insbefore.TabStop = true;
            this.RBUT_insbefore.Text = "Before";
            this.RBUT_insbefore.UseVisualStyleBackColor = true;
            // 
            // RBUT_insafter
            // 
            this.RBUT_insafter.AutoSize = true;
            this.RBUT_insafter.Location = new System.Drawing.Point(3, 20);
            this.RBUT_insafter.Name = "RBUT_insafter";
            this.RBUT_insafter.Size = new System.Drawing.Size(47, 17);
            this.RBUT_insafter.TabIndex = 8;
            this.RBUT_insafter.Text = "After";
            this.RBUT_insafter.UseVisualStyleBackColor = true;
            // 
            // LBL_beforeafter
            // 
            this.LBL_beforeafter.AutoSize = true;
            this.LBL_beforeafter.Location = new System.Drawing.Point(25, 118);
            this.LBL_beforeafter.Name = "LBL_beforeafter";
            this.LBL_beforeafter.Size = new System.Drawing.Size(400, 13);
            this.LBL_beforeafter.TabIndex = 6;
            this.LBL_beforeafter.Text = "Insert position for selected Service Center Objects towards selected  task/milesto" +
    "ne";
            // 
            // CHK_milestonesonly
            // 
            this.CHK_milestonesonly.AutoSize = true;
            this.CHK_milestonesonly.Location = new System.Drawing.Point(25, 96);
            this.CHK_milestonesonly.Name = "CHK_milestonesonly";
            this.CHK_milestonesonly.Size = new System.Drawing.Size(130, 17);
            this.CHK_milestonesonly.TabIndex = 5;
            this.CHK_milestonesonly.Text = "Show Milestones Only";
            this.CHK_milestonesonly.UseVisualStyleBackColor = true;
            // 
            // CB_filter
            // 
            this.CB_filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_filter.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_filter.FormattingEnabled = true;
            this.CB_filter.Location = new System.Drawing.Point(20, 46);
            this.CB_filter.Name = "CB_filter";
            this.CB_filter.Size = new System.Drawing.Size(633, 22);
            this.CB_filter.TabIndex = 4;
            // 
            // LBL_assignresources
            // 
            this.LBL_assignresources.AutoSize = true;
            this.LBL_assignresources.Location = new System.Drawing.Point(5, 245);
            this.LBL_assignresources.Name = "LBL_assignresources";
            this.LBL_assignresources.Size = new System.Drawing.Size(92, 13);
            this.LBL_assignresources.TabIndex = 3;
            this.LBL_assignresources.Text = "Assign Resources";
            // 
            // LBL_dependencies
            // 
            this.LBL_dependencies.AutoSize = true;
            this.LBL_dependencies.Location = new System.Drawing.Point(5, 182);
            this.LBL_dependencies.Name = "LBL_dependencies";
            this.LBL_dependencies.Size = new System.Drawing.Size(76, 13);
            this.LBL_dependencies.TabIndex = 2;
            this.LBL_dependencies.Text = "Dependencies";
            // 
            // LBL_InsertPosition
            // 
            this.LBL_InsertPosition.AutoSize = true;
            this.LBL_InsertPosition.Location = new System.Drawing.Point(5, 78);
            this.LBL_InsertPosition.Name = "LBL_InsertPosition";
            this.LBL_InsertPosition.Size = new System.Drawing.Size(73, 13);
            this.LBL_InsertPosition.TabIndex = 1;
            this.LBL_InsertPosition.Text = "Insert Position";
            // 
            // LBL_defaultfilter
            // 
            this.LBL_defaultfilter.AutoSize = true;
            this.LBL_defaultfilter.Location = new System.Drawing.Point(5, 23);
            this.LBL_defaultfilter.Name = "LBL_defaultfilter";
            this.LBL_defaultfilter.Size = new System.Drawing.Size(66, 13);
            this.LBL_defaultfilter.TabIndex = 0;
            this.LBL_defaultfilter.Text = "Default Filter";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.LBL_update);
            this.groupBox2.Controls.Add(this.BTN_updatenow);
            this.groupBox2.Controls.Add(this.RBUT_missnever);
            this.groupBox2.Controls.Add(this.RBUT_missonly);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Controls.Add(this.LBL_explenation);
            this.groupBox2.Controls.Add(this.LBL_assignmissing);
            this.groupBox2.Controls.Add(this.LBL_autoupdate);
            this.groupBox2.Location = new System.Drawing.Point(12, 362);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(718, 209);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // LBL_update
            // 
            this.LBL_update.AutoSize = true;
            this.LBL_update.Location = new System.Drawing.Point(5, 0);
            this.LBL_update.Name = "LBL_update";
            this.LBL_update.Size = new System.Drawing.Size(35, 13);
            this.LBL_update.TabIndex = 18;
            this.LBL_update.Text = "label1";
            // 
            // BTN_updatenow
            // 
            this.BTN_updatenow.Location = new System.Drawing.Point(562, 180);
            this.BTN_updatenow.Name = "BTN_updatenow";
            this.BTN_updatenow.Size = new System.Drawing.Size(150, 23);
            this.BTN_updatenow.TabIndex = 13;
            this.BTN_updatenow.Text = "Update Now";
            this.BTN_updatenow.UseVisualStyleBackColor = true;
            this.BTN_updatenow.Click += new System.EventHandler(this.BTN_updatenow_Click);
            // 
            // RBUT_missnever
            // 
            this.RBUT_missnever.AutoSize = true;
            this.RBUT_missnever.Location = new System.Drawing.Point(25, 158);
            this.RBUT_missnever.Name = "RBUT_missnever";
            this.RBUT_missnever.Size = new System.Drawing.Size(54, 17);
            this.RBUT_missnever.TabIndex = 12;
            this.RBUT_missnever.Text = "Never";
            this.RBUT_missnever.UseVisualStyleBackColor = true;
            // 
            // RBUT_missonly
            // 
            this.RBUT_missonly.AutoSize = true;
            this.RBUT_missonly.Checked = true;
            this.RBUT_missonly.Location = new System.Drawing.Point(25, 127);
            this.RBUT_missonly.Name = "RBUT_missonly";
            this.RBUT_missonly.Size = new System.Drawing.Size(201, 17);
            this.RBUT_missonly.TabIndex = 11;
            this.RBUT_missonly.TabStop = true;
            this.RBUT_missonly.Text = "Only when no resources assigned yet";
            this.RBUT_missonly.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.RBUT_upconfirmation);
            this.panel4.Controls.Add(this.RBUT_upalways);
            this.panel4.Controls.Add(this.RBUT_upnever);
            this.panel4.Location = new System.Drawing.Point(25, 41);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(687, 58);
            this.panel4.TabIndex = 10;
            // 
            // RBUT_upconfirmation
            // 
            this.RBUT_upconfirmation.AutoSize = true;
            this.RBUT_upconfirmation.Location = new System.Drawing.Point(3, 18);
            this.RBUT_upconfirmation.Name = "RBUT_upconfirmation";
            this.RBUT_upconfirmation.Size = new System.Drawing.Size(104, 17);
            this.RBUT_upconfirmation.TabIndex = 8;
            this.RBUT_upconfirmation.Text = "Ask Confirmation";
            this.RBUT_upconfirmation.UseVisualStyleBackColor = true;
            // 
            // RBUT_upalways
            // 
            this.RBUT_upalways.AutoSize = true;
            this.RBUT_upalways.Checked = true;
            this.RBUT_upalways.Location = new System.Drawing.Point(3, 0);
            this.RBUT_upalways.Name = "RBUT_upalways";
            this.RBUT_upalways.Size = new System.Drawing.Size(58, 17);
            this.RBUT_upalways.TabIndex = 7;
            this.RBUT_upalways.TabStop = true;
            this.RBUT_upalways.Text = "Always";
            this.RBUT_upalways.UseVisualStyleBackColor = true;
            // 
            // RBUT_upnever
            // 
            this.RBUT_upnever.AutoSize = true;
            this.RBUT_upnever.Location = new System.Drawing.Point(3, 38);
            this.RBUT_upnever.Name = "RBUT_upnever";
            this.RBUT_upnever.Size = new System.Drawing.Size(54, 17);
            this.RBUT_upnever.TabIndex = 9;
            this.RBUT_upnever.Text = "Never";
            this.RBUT_upnever.UseVisualStyleBackColor = true;
            // 
            // LBL_explenation
            // 
            this.LBL_explenation.AutoSize = true;
            this.LBL_explenation.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.LBL_explenation.Location = new System.Drawing.Point(41, 145);
            this.LBL_explenation.Name = "LBL_explenation";
            this.LBL_explenation.Size = new System.Drawing.Size(433, 13);
            this.LBL_explenation.TabIndex = 6;
            this.LBL_explenation.Text = "(workload will be based on most recent SC value as long as standard work equals S" +
    "C-work)";
            // 
            // LBL_assignmissing
            // 
            this.LBL_assignmissing.AutoSize = true;
            this.LBL_assignmissing.Location = new System.Drawing.Point(5, 109);
            this.LBL_assignmissing.Name = "LBL_assignmissing";
            this.LBL_assignmissing.Size = new System.Drawing.Size(293, 13);
            this.LBL_assignmissing.TabIndex = 5;
            this.LBL_assignmissing.Text = "Assign missing execution / assignment users while updating?";
            // 
            // LBL_autoupdate
            // 
            this.LBL_autoupdate.AutoSize = true;
            this.LBL_autoupdate.Location = new System.Drawing.Point(5, 21);
            this.LBL_autoupdate.Name = "LBL_autoupdate";
            this.LBL_autoupdate.Size = new System.Drawing.Size(312, 13);
            this.LBL_autoupdate.TabIndex = 4;
            this.LBL_autoupdate.Text = "Automatically update existing objects when opening this planning";
            // 
            // BTN_adcancel
            // 
            this.BTN_adcancel.Location = new System.Drawing.Point(655, 577);
            this.BTN_adcancel.Name = "BTN_adcancel";
            this.BTN_adcancel.Size = new System.Drawing.Size(75, 23);
            this.BTN_adcancel.TabIndex = 2;
            this.BTN_adcancel.Text = "Cancel";
            this.BTN_adcancel.UseVisualStyleBackColor = true;
            this.BTN_adcancel.Click += new System.EventHandler(this.BTN_cancel_Click);
            // 
            // BTN_ok
            // 
            this.BTN_ok.Location = new System.Drawing.Point(574, 577);
            this.BTN_ok.Name = "BTN_ok";
            this.BTN_ok.Size = new System.Drawing.Size(75, 23);
            this.BTN_ok.TabIndex = 3;
            this.BTN_ok.Text = "OK";
            this.BTN_ok.UseVisualStyleBackColor = true;
            this.BTN_ok.Click += new System.EventHandler(this.BTN_ok_Click);
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // FormAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 614);
            this.Controls.Add(this.BTN_ok);
            this.Controls.Add(this.BTN_adcancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(750, 641);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(750, 641);
            this.Name = "FormAdvanced";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Advanced";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.GetHelp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label LBL_assignresources;
        private System.Windows.Forms.Label LBL_dependencies;
        private System.Windows.Forms.Label LBL_InsertPosition;
        private System.Windows.Forms.Label LBL_defaultfilter;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label LBL_explenation;
        private System.Windows.Forms.Label LBL_assignmissing;
        private System.Windows.Forms.Label LBL_autoupdate;
        private System.Windows.Forms.CheckBox CHK_milestonesonly;
        private System.Windows.Forms.ComboBox CB_filter;
        private System.Windows.Forms.Label LBL_beforeafter;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton RBUT_insbefore;
        private System.Windows.Forms.RadioButton RBUT_insafter;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton RBUT_linkobjects;
        private System.Windows.Forms.RadioButton RBUT_donotcreate;
        private System.Windows.Forms.RadioButton RBTU_assnoworkload;
        private System.Windows.Forms.RadioButton RBUT_assalways;
        private System.Windows.Forms.RadioButton RBUT_assnever;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton RBUT_upnever;
        private System.Windows.Forms.RadioButton RBUT_upconfirmation;
        private System.Windows.Forms.RadioButton RBUT_upalways;
        private System.Windows.Forms.RadioButton RBUT_missnever;
        private System.Windows.Forms.RadioButton RBUT_missonly;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.Button BTN_updatenow;
        private System.Windows.Forms.Button BTN_adcancel;
        private System.Windows.Forms.Button BTN_ok;
        private System.Windows.Forms.Label LBL_update;
        private System.Windows.Forms.Label LBL_import;
        private System.Diagnostics.Process process1;
        public System.Windows.Forms.Button BTN_SaveGridLayout;
    }
}
