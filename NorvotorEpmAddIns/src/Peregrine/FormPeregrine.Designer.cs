#pragma warning disable 1591

namespace Norvotor.Epm.AddIns.Peregrine
{
	partial class FormPeregrine
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button BTN_filter;
		private System.Windows.Forms.ComboBox CB_filter;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label LBL_insertselected;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox CB_location;
		private System.Windows.Forms.CheckBox CHK_milestone;
		private System.Windows.Forms.DataGridView DG_peregrine;
		private System.Windows.Forms.Button BTN_advanced;
		private System.Windows.Forms.Button BTN_close;
		private System.Windows.Forms.RadioButton RBUT_after;
		private System.Windows.Forms.RadioButton RBUT_before;
		private System.Windows.Forms.ComboBox CB_locations2;
		private System.Windows.Forms.RadioButton RBUT_assginwithworkload;
		private System.Windows.Forms.CheckBox CHK_showimportedobjects;
		private System.Windows.Forms.CheckBox CHK_showhiddenobjects;
		private System.Windows.Forms.Button BTN_refresh;
		private System.Windows.Forms.Button BTN_deselectall;
		private System.Windows.Forms.Button BTN_hide;
		private System.Windows.Forms.Button BTN_selectall;
		private System.Windows.Forms.Button BTN_import;
		private System.Windows.Forms.RadioButton RBUT_assignwithoutworkload;
		private System.Windows.Forms.RadioButton RBUT_linkselectedobjects;
		private System.Windows.Forms.RadioButton RBUT_donotcreatedependencies;
		private System.Windows.Forms.RadioButton RBUT_donotassign;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label LBL_assignresources;
		private System.Windows.Forms.Label LBL_filter;
		private System.Windows.Forms.Label LBL_importlocation;
		private System.Diagnostics.Process process1;
		private System.Windows.Forms.Label LBL_top;
		private Services.WebServiceResource.UserDelegationDataSet userDelegationDataSet1;
		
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPeregrine));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LBL_filter = new System.Windows.Forms.Label();
            this.BTN_filter = new System.Windows.Forms.Button();
            this.CB_filter = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LBL_importlocation = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RBUT_donotcreatedependencies = new System.Windows.Forms.RadioButton();
            this.RBUT_linkselectedobjects = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.CB_locations2 = new System.Windows.Forms.ComboBox();
            this.CHK_milestone = new System.Windows.Forms.CheckBox();
            this.CB_location = new System.Windows.Forms.ComboBox();
            this.RBUT_after = new System.Windows.Forms.RadioButton();
            this.RBUT_before = new System.Windows.Forms.RadioButton();
            this.LBL_insertselected = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LBL_assignresources = new System.Windows.Forms.Label();
            this.RBUT_donotassign = new System.Windows.Forms.RadioButton();
            this.RBUT_assignwithoutworkload = new System.Windows.Forms.RadioButton();
            this.RBUT_assginwithworkload = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.LBL_top = new System.Windows.Forms.Label();
            this.CHK_showimportedobjects = new System.Windows.Forms.CheckBox();
            this.CHK_showhiddenobjects = new System.Windows.Forms.CheckBox();
            this.BTN_refresh = new System.Windows.Forms.Button();
            this.BTN_deselectall = new System.Windows.Forms.Button();
            this.BTN_hide = new System.Windows.Forms.Button();
            this.BTN_selectall = new System.Windows.Forms.Button();
            this.BTN_import = new System.Windows.Forms.Button();
            this.DG_peregrine = new System.Windows.Forms.DataGridView();
            this.BTN_advanced = new System.Windows.Forms.Button();
            this.BTN_close = new System.Windows.Forms.Button();
            this.process1 = new System.Diagnostics.Process();
            this.userDelegationDataSet1 = new Norvotor.Epm.Services.WebServiceResource.UserDelegationDataSet();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_peregrine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDelegationDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LBL_filter);
            this.groupBox1.Controls.Add(this.BTN_filter);
            this.groupBox1.Controls.Add(this.CB_filter);
            this.groupBox1.Location = new System.Drawing.Point(12, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(956, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // LBL_filter
            // 
            this.LBL_filter.AutoSize = true;
            this.LBL_filter.Location = new System.Drawing.Point(5, 0);
            this.LBL_filter.Name = "LBL_filter";
            this.LBL_filter.Size = new System.Drawing.Size(35, 13);
            this.LBL_filter.TabIndex = 2;
            this.LBL_filter.Text = "label1";
            // 
            // BTN_filter
            // 
            this.BTN_filter.Location = new System.Drawing.Point(875, 18);
            this.BTN_filter.Name = "BTN_filter";
            this.BTN_filter.Size = new System.Drawing.Size(75, 23);
            this.BTN_filter.TabIndex = 1;
            this.BTN_filter.Text = "button1";
            this.BTN_filter.UseVisualStyleBackColor = true;
            this.BTN_filter.Click += new System.EventHandler(this.BTN_filter_Click);
            // 
            // CB_filter
            // 
            this.CB_filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_filter.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_filter.FormattingEnabled = true;
            this.CB_filter.Location = new System.Drawing.Point(7, 20);
            this.CB_filter.Name = "CB_filter";
            this.CB_filter.Size = new System.Drawing.Size(818, 22);
            this.CB_filter.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.LBL_importlocation);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.CB_locations2);
            this.groupBox2.Controls.Add(this.CHK_milestone);
            this.groupBox2.Controls.Add(this.CB_location);
            this.groupBox2.Controls.Add(this.RBUT_after);
            this.groupBox2.Controls.Add(this.RBUT_before);
            this.groupBox2.Controls.Add(this.LBL_insertselected);
            this.groupBox2.Location = new System.Drawing.Point(12, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(956, 129);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.UseCompatibleTextRendering = true;
            // 
            // LBL_importlocation
            // 
            this.LBL_importlocation.AutoSize = true;
            this.LBL_importlocation.Location = new System.Drawing.Point(5, -1);
            this.LBL_importlocation.Name = "LBL_importlocation";
            this.LBL_importlocation.Size = new System.Drawing.Size(35, 13);
            this.LBL_importlocation.TabIndex = 10;
            this.LBL_importlocation.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RBUT_donotcreatedependencies);
            this.panel1.Controls.Add(this.RBUT_linkselectedobjects);
            this.panel1.Location = new System.Drawing.Point(10, 77);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(228, 45);
            this.panel1.TabIndex = 9;
            // 
            // RBUT_donotcreatedependencies
            // 
            this.RBUT_donotcreatedependencies.AutoSize = true;
            this.RBUT_donotcreatedependencies.Checked = true;
            this.RBUT_donotcreatedependencies.Location = new System.Drawing.Point(0, 3);
            this.RBUT_donotcreatedependencies.Name = "RBUT_donotcreatedependencies";
            this.RBUT_donotcreatedependencies.Size = new System.Drawing.Size(85, 17);
            this.RBUT_donotcreatedependencies.TabIndex = 5;
            this.RBUT_donotcreatedependencies.TabStop = true;
            this.RBUT_donotcreatedependencies.Text = "radioButton3";
            this.RBUT_donotcreatedependencies.UseVisualStyleBackColor = true;
            this.RBUT_donotcreatedependencies.CheckedChanged += new System.EventHandler(this.RBUT_donotcreatedependencies_CheckedChanged);
            // 
            // RBUT_linkselectedobjects
            // 
            this.RBUT_linkselectedobjects.AutoSize = true;
            this.RBUT_linkselectedobjects.Location = new System.Drawing.Point(0, 20);
            this.RBUT_linkselectedobjects.Name = "RBUT_linkselectedobjects";
            this.RBUT_linkselectedobjects.Size = new System.Drawing.Size(85, 17);
            this.RBUT_linkselectedobjects.TabIndex = 6;
            this.RBUT_linkselectedobjects.Text = "radioButton1";
            this.RBUT_linkselectedobjects.UseVisualStyleBackColor = true;
            this.RBUT_linkselectedobjects.CheckedChanged += new System.EventHandler(this.RBUT_linkselectedobjects_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(921, 57);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // CB_locations2
            // 
            this.CB_locations2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_locations2.Enabled = false;
            this.CB_locations2.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_locations2.FormattingEnabled = true;
            this.CB_locations2.Location = new System.Drawing.Point(244, 95);
            this.CB_locations2.Name = "CB_locations2";
            this.CB_locations2.Size = new System.Drawing.Size(706, 22);
            this.CB_locations2.TabIndex = 7;
            // 
            // CHK_milestone
            // 
            this.CHK_milestone.AutoSize = true;
            this.CHK_milestone.Location = new System.Drawing.Point(812, 12);
            this.CHK_milestone.Name = "CHK_milestone";
            this.CHK_milestone.Size = new System.Drawing.Size(80, 17);
            this.CHK_milestone.TabIndex = 4;
            this.CHK_milestone.Text = "checkBox1";
            this.CHK_milestone.UseVisualStyleBackColor = true;
            this.CHK_milestone.CheckedChanged += new System.EventHandler(this.CHK_milestone_CheckedChanged);
            // 
            // CB_location
            // 
            this.CB_location.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_location.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_location.FormattingEnabled = true;
            this.CB_location.Location = new System.Drawing.Point(244, 31);
            this.CB_location.Name = "CB_location";
            this.CB_location.Size = new System.Drawing.Size(706, 22);
            this.CB_location.TabIndex = 3;
            // 
            // RBUT_after
            // 
            this.RBUT_after.AutoSize = true;
            this.RBUT_after.Location = new System.Drawing.Point(156, 40);
            this.RBUT_after.Name = "RBUT_after";
            this.RBUT_after.Size = new System.Drawing.Size(85, 17);
            this.RBUT_after.TabIndex = 2;
            this.RBUT_after.Text = "radioButton2";
            this.RBUT_after.UseVisualStyleBackColor = true;
            // 
            // RBUT_before
            // 
            this.RBUT_before.AutoSize = true;
            this.RBUT_before.Checked = true;
            this.RBUT_before.Location = new System.Drawing.Point(156, 24);
            this.RBUT_before.Name = "RBUT_before";
            this.RBUT_before.Size = new System.Drawing.Size(85, 17);
            this.RBUT_before.TabIndex = 1;
            this.RBUT_before.TabStop = true;
            this.RBUT_before.Text = "radioButton1";
            this.RBUT_before.UseVisualStyleBackColor = true;
            // 
            // LBL_insertselected
            // 
            this.LBL_insertselected.AutoSize = true;
            this.LBL_insertselected.Location = new System.Drawing.Point(5, 34);
            this.LBL_insertselected.Name = "LBL_insertselected";
            this.LBL_insertselected.Size = new System.Drawing.Size(35, 13);
            this.LBL_insertselected.TabIndex = 0;
            this.LBL_insertselected.Text = "label1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.LBL_assignresources);
            this.groupBox3.Controls.Add(this.RBUT_donotassign);
            this.groupBox3.Controls.Add(this.RBUT_assignwithoutworkload);
            this.groupBox3.Controls.Add(this.RBUT_assginwithworkload);
            this.groupBox3.Location = new System.Drawing.Point(12, 187);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(956, 50);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // LBL_assignresources
            // 
            this.LBL_assignresources.AutoSize = true;
            this.LBL_assignresources.Location = new System.Drawing.Point(5, 0);
            this.LBL_assignresources.Name = "LBL_assignresources";
            this.LBL_assignresources.Size = new System.Drawing.Size(35, 13);
            this.LBL_assignresources.TabIndex = 3;
            this.LBL_assignresources.Text = "label1";
            // 
            // RBUT_donotassign
            // 
            this.RBUT_donotassign.AutoSize = true;
            this.RBUT_donotassign.Checked = true;
            this.RBUT_donotassign.Location = new System.Drawing.Point(725, 22);
            this.RBUT_donotassign.Name = "RBUT_donotassign";
            this.RBUT_donotassign.Size = new System.Drawing.Size(85, 17);
            this.RBUT_donotassign.TabIndex = 2;
            this.RBUT_donotassign.TabStop = true;
            this.RBUT_donotassign.Text = "radioButton3";
            this.RBUT_donotassign.UseVisualStyleBackColor = true;
            // 
            // RBUT_assignwithoutworkload
            // 
            this.RBUT_assignwithoutworkload.AutoSize = true;
            this.RBUT_assignwithoutworkload.Location = new System.Drawing.Point(375, 22);
            this.RBUT_assignwithoutworkload.Name = "RBUT_assignwithoutworkload";
            this.RBUT_assignwithoutworkload.Size = new System.Drawing.Size(85, 17);
            this.RBUT_assignwithoutworkload.TabIndex = 1;
            this.RBUT_assignwithoutworkload.Text = "radioButton2";
            this.RBUT_assignwithoutworkload.UseVisualStyleBackColor = true;
            // 
            // RBUT_assginwithworkload
            // 
            this.RBUT_assginwithworkload.AutoSize = true;
            this.RBUT_assginwithworkload.Location = new System.Drawing.Point(10, 22);
            this.RBUT_assginwithworkload.Name = "RBUT_assginwithworkload";
            this.RBUT_assginwithworkload.Size = new System.Drawing.Size(85, 17);
            this.RBUT_assginwithworkload.TabIndex = 0;
            this.RBUT_assginwithworkload.Text = "radioButton1";
            this.RBUT_assginwithworkload.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.LBL_top);
            this.groupBox4.Controls.Add(this.CHK_showimportedobjects);
            this.groupBox4.Controls.Add(this.CHK_showhiddenobjects);
            this.groupBox4.Controls.Add(this.BTN_refresh);
            this.groupBox4.Controls.Add(this.BTN_deselectall);
            this.groupBox4.Controls.Add(this.BTN_hide);
            this.groupBox4.Controls.Add(this.BTN_selectall);
            this.groupBox4.Controls.Add(this.BTN_import);
            this.groupBox4.Controls.Add(this.DG_peregrine);
            this.groupBox4.Location = new System.Drawing.Point(12, 237);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(956, 355);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            // 
            // LBL_top
            // 
            this.LBL_top.ForeColor = System.Drawing.Color.Blue;
            this.LBL_top.Location = new System.Drawing.Point(207, 305);
            this.LBL_top.Name = "LBL_top";
            this.LBL_top.Size = new System.Drawing.Size(549, 13);
            this.LBL_top.TabIndex = 8;
            this.LBL_top.Text = "label";
            this.LBL_top.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CHK_showimportedobjects
            // 
            this.CHK_showimportedobjects.AutoSize = true;
            this.CHK_showimportedobjects.Enabled = false;
            this.CHK_showimportedobjects.Location = new System.Drawing.Point(794, 327);
            this.CHK_showimportedobjects.Name = "CHK_showimportedobjects";
            this.CHK_showimportedobjects.Size = new System.Drawing.Size(80, 17);
            this.CHK_showimportedobjects.TabIndex = 7;
            this.CHK_showimportedobjects.Text = "checkBox2";
            this.CHK_showimportedobjects.UseVisualStyleBackColor = true;
            this.CHK_showimportedobjects.CheckedChanged += new System.EventHandler(this.CHK_showimportedobjects_CheckedChanged);
            // 
            // CHK_showhiddenobjects
            // 
            this.CHK_showhiddenobjects.AutoSize = true;
            this.CHK_showhiddenobjects.Enabled = false;
            this.CHK_showhiddenobjects.Location = new System.Drawing.Point(794, 304);
            this.CHK_showhiddenobjects.Name = "CHK_showhiddenobjects";
            this.CHK_showhiddenobjects.Size = new System.Drawing.Size(80, 17);
            this.CHK_showhiddenobjects.TabIndex = 6;
            this.CHK_showhiddenobjects.Text = "checkBox1";
            this.CHK_showhiddenobjects.UseVisualStyleBackColor = true;
            this.CHK_showhiddenobjects.CheckedChanged += new System.EventHandler(this.CHK_showhiddenobjects_CheckedChanged);
            // 
            // BTN_refresh
            // 
            this.BTN_refresh.Location = new System.Drawing.Point(402, 323);
            this.BTN_refresh.Name = "BTN_refresh";
            this.BTN_refresh.Size = new System.Drawing.Size(75, 23);
            this.BTN_refresh.TabIndex = 5;
            this.BTN_refresh.Text = "button5";
            this.BTN_refresh.UseVisualStyleBackColor = true;
            this.BTN_refresh.Visible = false;
            this.BTN_refresh.Click += new System.EventHandler(this.BTN_refresh_Click);
            // 
            // BTN_deselectall
            // 
            this.BTN_deselectall.Location = new System.Drawing.Point(85, 323);
            this.BTN_deselectall.Name = "BTN_deselectall";
            this.BTN_deselectall.Size = new System.Drawing.Size(75, 23);
            this.BTN_deselectall.TabIndex = 4;
            this.BTN_deselectall.Text = "button4";
            this.BTN_deselectall.UseVisualStyleBackColor = true;
            this.BTN_deselectall.Click += new System.EventHandler(this.BTN_deselectall_Click);
            // 
            // BTN_hide
            // 
            this.BTN_hide.Location = new System.Drawing.Point(10, 323);
            this.BTN_hide.Name = "BTN_hide";
            this.BTN_hide.Size = new System.Drawing.Size(75, 23);
            this.BTN_hide.TabIndex = 3;
            this.BTN_hide.Text = "button3";
            this.BTN_hide.UseVisualStyleBackColor = true;
            this.BTN_hide.Click += new System.EventHandler(this.BTN_hide_Click);
            // 
            // BTN_selectall
            // 
            this.BTN_selectall.Location = new System.Drawing.Point(85, 300);
            this.BTN_selectall.Name = "BTN_selectall";
            this.BTN_selectall.Size = new System.Drawing.Size(75, 23);
            this.BTN_selectall.TabIndex = 2;
            this.BTN_selectall.Text = "button2";
            this.BTN_selectall.UseVisualStyleBackColor = true;
            this.BTN_selectall.Click += new System.EventHandler(this.BTN_selectall_Click);
            // 
            // BTN_import
            // 
            this.BTN_import.Location = new System.Drawing.Point(10, 300);
            this.BTN_import.Name = "BTN_import";
            this.BTN_import.Size = new System.Drawing.Size(75, 23);
            this.BTN_import.TabIndex = 1;
            this.BTN_import.Text = "button1";
            this.BTN_import.UseVisualStyleBackColor = true;
            this.BTN_import.Click += new System.EventHandler(this.BTN_import_Click);
            // 
            // DG_peregrine
            // 
            this.DG_peregrine.AllowUserToAddRows = false;
            this.DG_peregrine.AllowUserToDeleteRows = false;
            this.DG_peregrine.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_peregrine.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_peregrine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_peregrine.DefaultCellStyle = dataGridViewCellStyle2;
            this.DG_peregrine.Location = new System.Drawing.Point(10, 12);
            this.DG_peregrine.Name = "DG_peregrine";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_peregrine.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DG_peregrine.RowHeadersWidth = 25;
            this.DG_peregrine.Size = new System.Drawing.Size(940, 282);
            this.DG_peregrine.TabIndex = 0;
            // 
            // BTN_advanced
            // 
            this.BTN_advanced.Location = new System.Drawing.Point(806, 598);
            this.BTN_advanced.Name = "BTN_advanced";
            this.BTN_advanced.Size = new System.Drawing.Size(75, 23);
            this.BTN_advanced.TabIndex = 4;
            this.BTN_advanced.Text = "button1";
            this.BTN_advanced.UseVisualStyleBackColor = true;
            this.BTN_advanced.Click += new System.EventHandler(this.BTN_advanced_Click);
            // 
            // BTN_close
            // 
            this.BTN_close.Location = new System.Drawing.Point(893, 598);
            this.BTN_close.Name = "BTN_close";
            this.BTN_close.Size = new System.Drawing.Size(75, 23);
            this.BTN_close.TabIndex = 5;
            this.BTN_close.Text = "button2";
            this.BTN_close.UseVisualStyleBackColor = true;
            this.BTN_close.Click += new System.EventHandler(this.BTN_close_Click);
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = global::Norvotor.Epm.Addins.Properties.Resources.quickAccessXml;
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = global::Norvotor.Epm.Addins.Properties.Resources.quickAccessXml;
            this.process1.SynchronizingObject = this;
            // 
            // userDelegationDataSet1
            // 
            this.userDelegationDataSet1.DataSetName = "UserDelegationDataSet";
            this.userDelegationDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FormPeregrine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 640);
            this.Controls.Add(this.BTN_close);
            this.Controls.Add(this.BTN_advanced);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(988, 667);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(988, 667);
            this.Name = "FormPeregrine";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import SM Objects";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.GetHelp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_peregrine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDelegationDataSet1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
	}
}

#pragma warning restore 1591
