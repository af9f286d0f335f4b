/*
 * Lists external objects in a grid, loaded through a saved or ad-hoc SQL filter, and imports the
 * rows the user checks as new tasks in the active Microsoft Project plan. The constructor runs
 * Main, which loads the project's recorded objects and team resources, translates and binds the
 * controls, applies stored settings and builds the grid columns; OnShown then loads the grid.
 * Importing inserts each checked row at an offset from the chosen location task, fills its custom
 * fields and assignments, records it through ObjectsInProject, and can chain the new tasks as
 * predecessors of a milestone. Task lookups go through _tasksInProjectView, which
 * CreateComboboxDataSource rebuilds, so the location combos must be bound before any position
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Entities.Peregrine;
using System.Data;
using Norvotor.Epm.Services.WebServiceResource;
using Norvotor.Epm.Services.PwaDataSetTableAdapters;
using Norvotor.Epm.Services.WebServiceQueue;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.BusinessEntities;
using System.Reflection;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common;
using Norvotor.Epm.Addins.Peregrine;

namespace Norvotor.Epm.AddIns.Peregrine
{
    public partial class FormPeregrine : Form
    {
        /// <summary>
        /// Number of rows inserted so far in the current import run. GetRowIndexToInsert adds it to
        /// the location position so that each new task lands after the previous one.
        /// BTN_import_Click increments it on each success, uses it to decide whether to show the
        /// message center, and resets it to 0 at the end.
        /// </summary>
        private int _cntImport;
        /// <summary>
        /// Semicolon-terminated list of the UniqueIDs of tasks inserted in the current run, filled
        /// only while linking is chosen. LinkTasks trims the last ';' and appends the list to the
        /// target task's predecessors. It is reset at the start of each import.
        /// </summary>
        private string _predecessors;
        /// <summary>
        /// SQL text handed over by the filter dialog's Apply. When it is non-empty, BindGrid loads
        /// with it instead of the saved filter's expression. Selecting a filter in CB_filter or
        /// opening the filter dialog clears it.
        /// </summary>
        private string _tempSqlString;
        /// <summary>
        /// View of the project's enterprise team members (name and resource ID), built once in
        /// GetResourcesFromTeam. ResourceInResourceTeam searches it by name.
        /// </summary>
        private DataView _resourceTeamView;
        /// <summary>
        /// Lookup of every non-null task's UniqueID, Index and ID (the ID is kept in the "Pos"
        /// column). Each call to CreateComboboxDataSource replaces it.
        /// InsertPeregrineObjectInProject appends rows for new tasks, so those tasks can be found
        /// before the next rebind.
        /// </summary>
        private DataView _tasksInProjectView;
        /// <summary>
        /// UniqueID passed by the caller. BindCB_Location tries to preselect it as the import
        /// location.
        /// </summary>
        private int _selectedTaskUid;

        /// <summary>
        /// Filter dialog, created once in Main and reused. Its OnApply and FormClosed events drive
        /// the reload of the grid and of the filter list.
        /// </summary>
        private FormFilter _frmFilter;
        /// <summary>
        /// Collects the success and warning lines of a single import. BTN_import_Click creates a
        /// fresh one before each run, and the per-row methods add to it.
        /// </summary>
        private FormMessageCenter _frmMessage;
        /// <summary>
        /// Saved-filter source for CB_filter. CreateCBfiterDataSource replaces it on every rebind,
        /// and BindGrid reads its FilterExpressionSql.
        /// </summary>
        private Norvotor.Epm.Addins.Peregrine.Filter _filter;
        private GridLayout _gridLayout;
        /// <summary>
        /// Holds the grid's data view and row counts for the last load; BindGrid reloads it.
        /// </summary>
        private PeregrineObjects _peregrineObject;
        /// <summary>
        /// Per-project record of imported and hidden objects. BindGrid reads the hidden flags from
        /// it, and the import and hide handlers write through it.
        /// </summary>
        private ObjectsInProject _objectsInProject;
        private Gridselection _gridSelected;
                        
        /// <summary>
        /// Setup errors are written to the event log rather than rethrown, so the form can still be
        /// shown.
        /// </summary>
        public FormPeregrine(int selectedTaskUid)
        {
            try
            {
                InitializeComponent();
                _selectedTaskUid = selectedTaskUid;
                Main();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);               
            }
            // The Shown handler is attached even when setup failed.
            Shown += OnShown;
        }
        
        /// <summary>
        /// Runs the filter-selection handler once the window is visible. By then CreateGrid has
        /// built the columns and attached DataBindingComplete, so the grid loads for whatever
        /// filter SetControls selected.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            CB_filter_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// The order of the steps matters. _objectsInProject must be loaded before any BindGrid
        /// call, because BindGrid reads hidden flags from it. BindControls also creates _filter and
        /// the task lookup before SetControls picks the default filter. _gridLayout must be
        /// configured before CreateGrid reads the column settings from it.
        /// </summary>
        private void Main()
        {
            string messageCenterTitle = string.Empty;
            try
            {
                // A load failure is only logged, so the grid can still show rows when the
                // project's recorded objects could not be read.
                _objectsInProject = new ObjectsInProject();
                _objectsInProject.LoadPeregrineObjectsByProjectId(Norvotor.Epm.Addins.Common.EpmApplication.ActiveProjectGuid);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);               
            }
            GetResourcesFromTeam();            
            TranslateForm();
            BindControls();
            _peregrineObject = new PeregrineObjects();
            _gridSelected = new Gridselection();
            // The handler is attached after BindControls, so binding the filter list does not
            // trigger a load. It is attached before SetControls, so selecting the stored default
            // filter does load the grid.
            CB_filter.SelectedIndexChanged += CB_filter_SelectedIndexChanged;
            SetControls();
            _gridLayout = new GridLayout();
            // GridLayout needs the project, the personalized flag and the grid name before
            // CreateGrid asks it for each column's label, width, order and visibility.
            _gridLayout.ProjectId = Norvotor.Epm.Addins.Common.EpmApplication.ActiveProjectGuid;
            _gridLayout.ConnectToPersonnalizedGrid = true;
            _gridLayout.GridName = "PEREGRINE";
            SetReadWritePolicy();
            CreateGrid();
            // Starts the import offset at zero before the first import.
            _cntImport = 0;
            _frmFilter = new FormFilter();
            _frmFilter.FormClosed += FormFilterClosed;
            _frmFilter.OnApply += FormFilterOnApply;
            // Builds "Major.Minor" from the assembly version; for example, version 3.7 gives
            // "3.7". The next line appends it after the translated title set in TranslateForm.
            messageCenterTitle = string.Format("{0}.{1}", Assembly.GetAssembly(GetType()).GetName().Version.Major.ToString(), Assembly.GetAssembly(GetType()).GetName().Version.Minor.ToString());
            Text += string.Format(" {0}", messageCenterTitle);
            // Passing 0 hides the row-limit label until a real load reports its count, unless the
            // configured Top is 0 or less.
            SetToppedMessage(0);
        }       

        /// <summary>
        /// Replaces the placeholder texts set in the designer with translations looked up by
        /// control name. The window title is set last, and Main then appends the version to it.
        /// </summary>
        private void TranslateForm()
        {
            BTN_advanced.Text = PeregrineController.GetTranslation("BTN_advanced");
            BTN_close.Text = PeregrineController.GetTranslation("BTN_close");
            BTN_deselectall.Text = PeregrineController.GetTranslation("BTN_deselectall");
            BTN_filter.Text = PeregrineController.GetTranslation("BTN_filter");
            BTN_hide.Text = PeregrineController.GetTranslation("BTN_hide");
            BTN_import.Text = PeregrineController.GetTranslation("BTN_import");
            BTN_refresh.Text = PeregrineController.GetTranslation("BTN_refresh");
            BTN_selectall.Text = PeregrineController.GetTranslation("BTN_selectall");
            CHK_milestone.Text = PeregrineController.GetTranslation("CHK_milestone");
            CHK_showhiddenobjects.Text = PeregrineController.GetTranslation("CHK_showhiddenobjects");
            CHK_showimportedobjects.Text = PeregrineController.GetTranslation("CHK_showimportedobjects");            
            LBL_filter.Text = PeregrineController.GetTranslation("LBL_filter");
            LBL_importlocation.Text = PeregrineController.GetTranslation("LBL_importlocation");
            LBL_insertselected.Text = PeregrineController.GetTranslation("LBL_insertselected");
            LBL_assignresources.Text = PeregrineController.GetTranslation("LBL_assignresources");
            RBUT_after.Text = PeregrineController.GetTranslation("RBUT_after");
            RBUT_assginwithworkload.Text = PeregrineController.GetTranslation("RBUT_assginwithworkload");
            RBUT_assignwithoutworkload.Text = PeregrineController.GetTranslation("RBUT_assignwithoutworkload");
            RBUT_before.Text = PeregrineController.GetTranslation("RBUT_before");
            RBUT_donotassign.Text = PeregrineController.GetTranslation("RBUT_donotassign");
            RBUT_donotcreatedependencies.Text = PeregrineController.GetTranslation("RBUT_donotcreatedependencies");
            RBUT_linkselectedobjects.Text = PeregrineController.GetTranslation("RBUT_linkselectedobjects");
            string toplabel = PeregrineController.GetTranslation("LBL_top");
            // Stored translations use square brackets for placeholders, so they are turned into
            // braces for String.Format. For example, "Only the first [0] rows" with Top 100
            // becomes "Only the first 100 rows".
            toplabel = String.Format(toplabel.Replace('[', '{').Replace(']', '}'), PeregrineController.GeneralSetting.Top.ToString());
            LBL_top.Text = toplabel;
            Text = PeregrineController.GetTranslation("TextFormPeregrineMain");
        }

        /// <summary>
        /// For a read-only plan, only the hide and import buttons are disabled; filtering and
        /// selection stay available.
        /// </summary>
        private void SetReadWritePolicy()
        {
            if (Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.ReadOnly)
            {                
                BTN_hide.Enabled = false;
                BTN_import.Enabled = false;
            }
        }

        /// <summary>
        /// Builds every column by hand with AutoGenerateColumns off, so only the listed properties
        /// of the data view are shown. For each column, _gridLayout.ColumnName is set first,
        /// because ColumnLabel, ColumnVisible, Columnorder and ColumnWidth are read for whatever
        /// name is current. Column names are the keys used by Cells[...] elsewhere in this class.
        /// </summary>
        public void CreateGrid() 
        { 
            DG_peregrine.AutoGenerateColumns = false; 
            //DataGridView Select checkbox
            DataGridViewCheckBoxColumn dgvcb = new DataGridViewCheckBoxColumn(); 
            // The Select column is the only editable one; import, hide and select-all read its
            // value. Its display order is set later, in ApplySorting.
            dgvcb.Name = "Select";
            _gridLayout.ColumnName = "Select";
            dgvcb.HeaderText = _gridLayout.ColumnLabel;
            dgvcb.Width = _gridLayout.ColumnWidth;
            dgvcb.Visible = _gridLayout.ColumnVisible;
            dgvcb.ReadOnly = false;
            dgvcb.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvcb.DataPropertyName= "Selected";
            DG_peregrine.Columns.Add(dgvcb);
            // One light gray style marks the read-only flag columns, Imported and Hidden, so they
            // look different from the editable Select column.
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.BackColor = System.Drawing.Color.LightGray;
            DataGridViewCheckBoxColumn dgvcb2 = new DataGridViewCheckBoxColumn();
            dgvcb2.DefaultCellStyle = dataGridViewCellStyle;
            // Imported is bound to the data and drives ApplyFilter and the imported-object
            // checkbox.
            dgvcb2.Name = "Imported";            
            dgvcb2.DataPropertyName = "Imported";
            _gridLayout.ColumnName = "Imported";
            dgvcb2.ReadOnly = true;
            dgvcb2.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvcb2.HeaderText = _gridLayout.ColumnLabel;
            dgvcb2.Visible = _gridLayout.ColumnVisible;
            dgvcb2.DisplayIndex = _gridLayout.Columnorder;
            dgvcb2.Width = _gridLayout.ColumnWidth;
            dgvcb2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            DG_peregrine.Columns.Add(dgvcb2);
            DataGridViewCheckBoxColumn dgvcb3 = new DataGridViewCheckBoxColumn();
            // Hidden is overwritten per row in BindGrid from _objectsInProject and toggled by
            // BTN_hide_Click.
            dgvcb3.Name = "Hidden"; 
            dgvcb3.DefaultCellStyle = dataGridViewCellStyle;
            dgvcb3.ReadOnly = true;
            dgvcb3.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvcb3.DataPropertyName = "Hidden";
            _gridLayout.ColumnName = "Hidden";
            dgvcb3.HeaderText = _gridLayout.ColumnLabel;
            dgvcb3.Visible = _gridLayout.ColumnVisible;
            dgvcb3.DisplayIndex = _gridLayout.Columnorder;
            dgvcb3.Width = _gridLayout.ColumnWidth;            
            DG_peregrine.Columns.Add(dgvcb3);

            DataGridViewTextBoxColumn dgvtb1 = new DataGridViewTextBoxColumn();
            dgvtb1.ReadOnly = true;
            dgvtb1.Name = "PeregrineObjectsObjectType";
            dgvtb1.DataPropertyName = "PeregrineObjectsObjectType";
            _gridLayout.ColumnName = "PeregrineObjectsObjectType";
            dgvtb1.HeaderText = _gridLayout.ColumnLabel;
            dgvtb1.Visible = _gridLayout.ColumnVisible;
            dgvtb1.DisplayIndex = _gridLayout.Columnorder;
            dgvtb1.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb1);

            DataGridViewTextBoxColumn dgvtb2 = new DataGridViewTextBoxColumn();
            dgvtb2.ReadOnly = true;
            dgvtb2.Name = "PeregrineObjectsNumber";
            dgvtb2.DataPropertyName = "PeregrineObjectsNumber";
            _gridLayout.ColumnName = "PeregrineObjectsNumber";
            dgvtb2.HeaderText = _gridLayout.ColumnLabel;
            dgvtb2.Visible = _gridLayout.ColumnVisible;
            dgvtb2.DisplayIndex = _gridLayout.Columnorder;
            dgvtb2.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb2);

            DataGridViewTextBoxColumn dgvtb3= new DataGridViewTextBoxColumn();
            dgvtb3.ReadOnly = true;
            dgvtb3.Name = "Description";
            dgvtb3.DataPropertyName = "Description";
            _gridLayout.ColumnName = "Description";
            dgvtb3.HeaderText = _gridLayout.ColumnLabel;
            dgvtb3.Visible = _gridLayout.ColumnVisible;
            dgvtb3.DisplayIndex = _gridLayout.Columnorder;
            dgvtb3.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb3);

            DataGridViewTextBoxColumn dgvtb4 = new DataGridViewTextBoxColumn();
            dgvtb4.ReadOnly = true;
            dgvtb4.Name = "Status";
            dgvtb4.DataPropertyName = "Status";
            _gridLayout.ColumnName = "Status";
            dgvtb4.HeaderText = _gridLayout.ColumnLabel;
            dgvtb4.Visible = _gridLayout.ColumnVisible;
            dgvtb4.DisplayIndex = _gridLayout.Columnorder;
            dgvtb4.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb4);

            DataGridViewTextBoxColumn dgvtb5 = new DataGridViewTextBoxColumn();
            dgvtb5.ReadOnly = true;
            dgvtb5.Name = "RequestDate";
            dgvtb5.DataPropertyName = "RequestDate";
            _gridLayout.ColumnName = "RequestDate";
            dgvtb5.HeaderText = _gridLayout.ColumnLabel;
            dgvtb5.Visible = _gridLayout.ColumnVisible;
            dgvtb5.DisplayIndex = _gridLayout.Columnorder;
            dgvtb5.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb5);

            DataGridViewTextBoxColumn dgvtb6 = new DataGridViewTextBoxColumn();
            dgvtb6.ReadOnly = true;
            dgvtb6.Name = "CoordinationTeam";
            dgvtb6.DataPropertyName = "CoordinationTeam";
            _gridLayout.ColumnName = "CoordinationTeam";
            dgvtb6.HeaderText = _gridLayout.ColumnLabel;
            dgvtb6.Visible = _gridLayout.ColumnVisible;
            dgvtb6.DisplayIndex = _gridLayout.Columnorder;
            dgvtb6.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb6);

            DataGridViewTextBoxColumn dgvtb7 = new DataGridViewTextBoxColumn();
            dgvtb7.ReadOnly = true;
            dgvtb7.Name = "CoordinationWorkEntity";
            dgvtb7.DataPropertyName = "CoordinationWorkEntity";
            _gridLayout.ColumnName = "CoordinationWorkEntity";
            dgvtb7.HeaderText = _gridLayout.ColumnLabel;
            dgvtb7.Visible = _gridLayout.ColumnVisible;
            dgvtb7.DisplayIndex = _gridLayout.Columnorder;
            dgvtb7.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb7);

            DataGridViewTextBoxColumn dgvtb8 = new DataGridViewTextBoxColumn();
            dgvtb8.ReadOnly = true;
            dgvtb8.Name = "CoordinationWorkEntityDescription";
            dgvtb8.DataPropertyName = "CoordinationWorkEntityDescription";
            _gridLayout.ColumnName = "CoordinationWorkEntityDescription";
            dgvtb8.HeaderText = _gridLayout.ColumnLabel;
            dgvtb8.Visible = _gridLayout.ColumnVisible;
            dgvtb8.DisplayIndex = _gridLayout.Columnorder;
            dgvtb8.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb8);

            DataGridViewTextBoxColumn dgvtb9 = new DataGridViewTextBoxColumn();
            dgvtb9.ReadOnly = true;
            dgvtb9.Name = "RelationType";
            dgvtb9.DataPropertyName = "RelationType";
            _gridLayout.ColumnName = "RelationType";
            dgvtb9.HeaderText = _gridLayout.ColumnLabel;
            dgvtb9.Visible = _gridLayout.ColumnVisible;
            dgvtb9.DisplayIndex = _gridLayout.Columnorder;
            dgvtb9.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb9);

            DataGridViewTextBoxColumn dgvtb10 = new DataGridViewTextBoxColumn();
            dgvtb10.ReadOnly = true;
            dgvtb10.Name = "Priority";
            dgvtb10.DataPropertyName = "Priority";
            _gridLayout.ColumnName = "Priority";
            dgvtb10.HeaderText = _gridLayout.ColumnLabel;
            dgvtb10.Visible = _gridLayout.ColumnVisible;
            dgvtb10.DisplayIndex = _gridLayout.Columnorder;
            dgvtb10.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb10);

            DataGridViewTextBoxColumn dgvtb13 = new DataGridViewTextBoxColumn();
            dgvtb13.ReadOnly = true;
            dgvtb13.Name = "ImplementationDate";
            dgvtb13.DataPropertyName = "ImplementationDate";
            _gridLayout.ColumnName = "ImplementationDate";
            dgvtb13.HeaderText = _gridLayout.ColumnLabel;
            dgvtb13.Visible = _gridLayout.ColumnVisible;
            dgvtb13.DisplayIndex = _gridLayout.Columnorder;
            dgvtb13.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb13);

            DataGridViewTextBoxColumn dgvtb13_ = new DataGridViewTextBoxColumn();
            dgvtb13_.ReadOnly = true;
            dgvtb13_.Name = "coordinatorName";
            dgvtb13_.DataPropertyName = "coordinatorName";
            _gridLayout.ColumnName = "coordinatorName";
            dgvtb13_.HeaderText = _gridLayout.ColumnLabel;
            dgvtb13_.Visible = _gridLayout.ColumnVisible;
            dgvtb13_.DisplayIndex = _gridLayout.Columnorder;
            dgvtb13_.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb13_);

            DataGridViewTextBoxColumn dgvtb14 = new DataGridViewTextBoxColumn();
            dgvtb14.ReadOnly = true;
            dgvtb14.Name = "TimeStampLastUpdate";
            dgvtb14.DataPropertyName = "TimeStampLastUpdate";
            _gridLayout.ColumnName = "TimeStampLastUpdate";
            dgvtb14.HeaderText = _gridLayout.ColumnLabel;
            dgvtb14.Visible = _gridLayout.ColumnVisible;
            dgvtb14.DisplayIndex = _gridLayout.Columnorder;
            dgvtb14.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb14);

            DataGridViewTextBoxColumn dgvtb15 = new DataGridViewTextBoxColumn();
            dgvtb15.ReadOnly = true;
            dgvtb15.Name = "StrategicFileID";
            dgvtb15.DataPropertyName = "StrategicFileID";
            _gridLayout.ColumnName = "StrategicFileID";
            dgvtb15.HeaderText = _gridLayout.ColumnLabel;
            dgvtb15.Visible = _gridLayout.ColumnVisible;
            dgvtb15.DisplayIndex = _gridLayout.Columnorder;
            dgvtb15.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb15);

            DataGridViewTextBoxColumn dgvtb16 = new DataGridViewTextBoxColumn();
            dgvtb16.ReadOnly = true;
            dgvtb16.Name = "TacticalFileID";
            dgvtb16.DataPropertyName = "TacticalFileID";
            _gridLayout.ColumnName = "TacticalFileID";
            dgvtb16.HeaderText = _gridLayout.ColumnLabel;
            dgvtb16.Visible = _gridLayout.ColumnVisible;
            dgvtb16.DisplayIndex = _gridLayout.Columnorder;
            dgvtb16.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb16);

            DataGridViewTextBoxColumn dgvtb17 = new DataGridViewTextBoxColumn();
            dgvtb17.ReadOnly = true;
            dgvtb17.Name = "TacticalActivityCode";
            dgvtb17.DataPropertyName = "TacticalActivityCode";
            _gridLayout.ColumnName = "TacticalActivityCode";
            dgvtb17.HeaderText = _gridLayout.ColumnLabel;
            dgvtb17.Visible = _gridLayout.ColumnVisible;
            dgvtb17.DisplayIndex = _gridLayout.Columnorder;
            dgvtb17.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb17);

            DataGridViewTextBoxColumn dgvtb18 = new DataGridViewTextBoxColumn();
            dgvtb18.ReadOnly = true;
            dgvtb18.Name = "Domain";
            dgvtb18.DataPropertyName = "Domain";
            _gridLayout.ColumnName = "Domain";
            dgvtb18.HeaderText = _gridLayout.ColumnLabel;
            dgvtb18.Visible = _gridLayout.ColumnVisible;
            dgvtb18.DisplayIndex = _gridLayout.Columnorder;
            dgvtb18.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb18);

            DataGridViewTextBoxColumn dgvtb19 = new DataGridViewTextBoxColumn();
            dgvtb19.ReadOnly = true;
            dgvtb19.Name = "System";
            dgvtb19.DataPropertyName = "System";
            _gridLayout.ColumnName = "System";
            dgvtb19.HeaderText = _gridLayout.ColumnLabel;
            dgvtb19.Visible = _gridLayout.ColumnVisible;
            dgvtb19.DisplayIndex = _gridLayout.Columnorder;
            dgvtb19.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb19);

            DataGridViewTextBoxColumn dgvtb20 = new DataGridViewTextBoxColumn();
            dgvtb20.ReadOnly = true;
            dgvtb20.Name = "SubSystem";
            dgvtb20.DataPropertyName = "SubSystem";
            _gridLayout.ColumnName = "SubSystem";
            dgvtb20.HeaderText = _gridLayout.ColumnLabel;
            dgvtb20.Visible = _gridLayout.ColumnVisible;
            dgvtb20.DisplayIndex = _gridLayout.Columnorder;
            dgvtb20.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb20);

            DataGridViewTextBoxColumn dgvtb22 = new DataGridViewTextBoxColumn();
            dgvtb22.ReadOnly = true;
            dgvtb22.Name = "EstimatedWorkLoad";
            dgvtb22.DataPropertyName = "EstimatedWorkLoad";
            _gridLayout.ColumnName = "EstimatedWorkLoad";
            dgvtb22.HeaderText = _gridLayout.ColumnLabel;
            dgvtb22.Visible = _gridLayout.ColumnVisible;
            dgvtb22.DisplayIndex = _gridLayout.Columnorder;
            dgvtb22.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb22);

            DataGridViewTextBoxColumn dgvtb23 = new DataGridViewTextBoxColumn();
            dgvtb23.ReadOnly = true;
            dgvtb23.Name = "SteeringCommitteeDescription";
            dgvtb23.DataPropertyName = "SteeringCommitteeDescription";
            _gridLayout.ColumnName = "SteeringCommitteeDescription";
            dgvtb23.HeaderText = _gridLayout.ColumnLabel;
            dgvtb23.Visible = _gridLayout.ColumnVisible;
            dgvtb23.DisplayIndex = _gridLayout.Columnorder;
            dgvtb23.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb23);

            DataGridViewTextBoxColumn dgvtb24 = new DataGridViewTextBoxColumn();
            dgvtb24.ReadOnly = true;
            dgvtb24.Name = "DecidedOn";
            dgvtb24.DataPropertyName = "DecidedOn";
            _gridLayout.ColumnName = "DecidedOn";
            dgvtb24.HeaderText = _gridLayout.ColumnLabel;
            dgvtb24.Visible = _gridLayout.ColumnVisible;
            dgvtb24.DisplayIndex = _gridLayout.Columnorder;
            dgvtb24.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb24);

            DataGridViewTextBoxColumn dgvtb25 = new DataGridViewTextBoxColumn();
            dgvtb25.ReadOnly = true;
            dgvtb25.Name = "ExecutionTeam";
            dgvtb25.DataPropertyName = "ExecutionTeam";
            _gridLayout.ColumnName = "ExecutionTeam";
            dgvtb25.HeaderText = _gridLayout.ColumnLabel;
            dgvtb25.Visible = _gridLayout.ColumnVisible;
            dgvtb25.DisplayIndex = _gridLayout.Columnorder;
            dgvtb25.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb25);

            DataGridViewTextBoxColumn dgvtb26 = new DataGridViewTextBoxColumn();
            dgvtb26.ReadOnly = true;
            dgvtb26.Name = "ExectutionWorkEntity";
            dgvtb26.DataPropertyName = "ExectutionWorkEntity";
            _gridLayout.ColumnName = "ExectutionWorkEntity";
            dgvtb26.HeaderText = _gridLayout.ColumnLabel;
            dgvtb26.Visible = _gridLayout.ColumnVisible;
            dgvtb26.DisplayIndex = _gridLayout.Columnorder;
            dgvtb26.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb26);

            DataGridViewTextBoxColumn dgvtb27 = new DataGridViewTextBoxColumn();
            dgvtb27.ReadOnly = true;
            dgvtb27.Name = "ExecutionWorkEntityDescription";
            dgvtb27.DataPropertyName = "ExecutionWorkEntityDescription";
            _gridLayout.ColumnName = "ExecutionWorkEntityDescription";
            dgvtb27.HeaderText = _gridLayout.ColumnLabel;
            dgvtb27.Visible = _gridLayout.ColumnVisible;
            dgvtb27.DisplayIndex = _gridLayout.Columnorder;
            dgvtb27.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb27);

            DataGridViewTextBoxColumn dgvtb28 = new DataGridViewTextBoxColumn();
            dgvtb28.ReadOnly = true;
            dgvtb28.Name = "ExecutionUserName";
            dgvtb28.DataPropertyName = "ExecutionUserName";
            _gridLayout.ColumnName = "ExecutionUserName";
            dgvtb28.HeaderText = _gridLayout.ColumnLabel;
            dgvtb28.Visible = _gridLayout.ColumnVisible;
            dgvtb28.DisplayIndex = _gridLayout.Columnorder;
            dgvtb28.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb28);

            DataGridViewTextBoxColumn dgvtb29 = new DataGridViewTextBoxColumn();
            dgvtb29.ReadOnly = true;
            // The column is named "Release" but is bound to the ReleaseIdSubscription property, so
            // EditTaskValues reads the value through Cells["Release"].
            dgvtb29.Name = "Release";
            dgvtb29.DataPropertyName = "ReleaseIdSubscription";
            _gridLayout.ColumnName = "Release";
            dgvtb29.HeaderText = _gridLayout.ColumnLabel;
            dgvtb29.Visible = _gridLayout.ColumnVisible;
            dgvtb29.DisplayIndex = _gridLayout.Columnorder;
            dgvtb29.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb29);

            DataGridViewTextBoxColumn dgvtb31 = new DataGridViewTextBoxColumn();
            dgvtb31.ReadOnly = true;
            // No display order is set here; ApplySorting assigns it with the other columns.
            dgvtb31.Name = "RequiredByDate";
            dgvtb31.DataPropertyName = "RequiredByDate";
            _gridLayout.ColumnName = "RequiredByDate";
            dgvtb31.HeaderText = _gridLayout.ColumnLabel;
            dgvtb31.Visible = _gridLayout.ColumnVisible;
            dgvtb31.Width  = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb31);

            DataGridViewTextBoxColumn dgvtb32 = new DataGridViewTextBoxColumn();
            dgvtb32.ReadOnly = true;
            dgvtb32.Name = "UOC";
            dgvtb32.DataPropertyName = "UOC";
            _gridLayout.ColumnName = "UOC";
            dgvtb32.HeaderText = _gridLayout.ColumnLabel;
            dgvtb32.Visible = _gridLayout.ColumnVisible;
            dgvtb32.DisplayIndex = _gridLayout.Columnorder;
            dgvtb32.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb32);

            DataGridViewTextBoxColumn dgvtb33 = new DataGridViewTextBoxColumn();
            dgvtb33.ReadOnly = true;
            dgvtb33.Name = "ParentNumber";
            dgvtb33.DataPropertyName = "ParentNumber";
            _gridLayout.ColumnName = "ParentNumber";            
            dgvtb33.HeaderText = _gridLayout.ColumnLabel;
            dgvtb33.Visible = _gridLayout.ColumnVisible;
            dgvtb33.DisplayIndex = _gridLayout.Columnorder;
            dgvtb33.Width = _gridLayout.ColumnWidth;
            DG_peregrine.Columns.Add(dgvtb33);

            // Hidden holder for the UniqueID of the task created from the row.
            // InsertPeregrineObjectInProject writes it, and BTN_import_Click reads it back to
            // record the import.
            DataGridViewTextBoxColumn dgvtb34 = new DataGridViewTextBoxColumn();
            dgvtb34.Visible = false;
            dgvtb34.Name = "ProjectTaskUniqueId";
            dgvtb34.DataPropertyName = "ProjectTaskUniqueId";
            dgvtb34.DisplayIndex = _gridLayout.Columnorder;            
            DG_peregrine.Columns.Add(dgvtb34);
            DG_peregrine.Columns["ProjectTaskUniqueId"].Visible = false;                        

            // The row-limit label is refreshed each time the grid finishes binding.
            DG_peregrine.DataBindingComplete += DG_peregrine_DataBindingComplete;            
            try
            {
                // ApplySorting is wrapped because a missing layout entry would otherwise abort
                // form setup; failures are only logged.
                ApplySorting();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);               
            }
        }        

        /// <summary>
        /// CommitEdit pushes the checkbox change into the cell first. During a content click the
        /// cell still holds the old value, so reading it earlier would add or remove the wrong
        /// entry. The row is keyed in _gridSelected by object type and number.
        /// </summary>
        private void DG_peregrine_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (DG_peregrine.Columns[e.ColumnIndex].Name == "Select")
            {
                DG_peregrine.CommitEdit(DataGridViewDataErrorContexts.Commit);
                if ((bool)DG_peregrine.Rows[e.RowIndex].Cells["Select"].Value)
                {
                    _gridSelected.AddSelected((string)DG_peregrine.Rows[e.RowIndex].Cells["PeregrineObjectsObjectType"].Value,
                    (string)DG_peregrine.Rows[e.RowIndex].Cells["PeregrineObjectsNumber"].Value);
                }
                else
                {
                    _gridSelected.RemoveSelected((string)DG_peregrine.Rows[e.RowIndex].Cells["PeregrineObjectsObjectType"].Value,
                    (string)DG_peregrine.Rows[e.RowIndex].Cells["PeregrineObjectsNumber"].Value);
                }
            }
        }

        /// <summary>
        /// Reapplies the stored display order to every visible data column. Setting DisplayIndex
        /// shifts the other columns, so later assignments win and this fixed order decides ties.
        /// The hidden ProjectTaskUniqueId column is not repositioned here.
        /// </summary>
        private void ApplySorting()
        {
            _gridLayout.ColumnName = "Select";
            DG_peregrine.Columns["Select"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "Imported";
            DG_peregrine.Columns["Imported"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "Hidden";
            DG_peregrine.Columns["Hidden"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "PeregrineObjectsObjectType";
            DG_peregrine.Columns["PeregrineObjectsObjectType"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "PeregrineObjectsNumber";
            DG_peregrine.Columns["PeregrineObjectsNumber"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "Description";
            DG_peregrine.Columns["Description"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "Status";
            DG_peregrine.Columns["Status"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "RequestDate";
            DG_peregrine.Columns["RequestDate"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "CoordinationTeam";
            DG_peregrine.Columns["CoordinationTeam"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "CoordinationWorkEntity";
            DG_peregrine.Columns["CoordinationWorkEntity"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "CoordinationWorkEntityDescription";
            DG_peregrine.Columns["CoordinationWorkEntityDescription"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "RelationType";
            DG_peregrine.Columns["RelationType"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "Priority";
            DG_peregrine.Columns["Priority"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "StrategicFileID";
            DG_peregrine.Columns["StrategicFileID"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "TacticalFileID";
            DG_peregrine.Columns["TacticalFileID"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "TacticalActivityCode";
            DG_peregrine.Columns["TacticalActivityCode"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "Domain";
            DG_peregrine.Columns["Domain"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "System";
            DG_peregrine.Columns["System"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "SubSystem";
            DG_peregrine.Columns["SubSystem"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "EstimatedWorkLoad";
            DG_peregrine.Columns["EstimatedWorkLoad"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "SteeringCommitteeDescription";
            DG_peregrine.Columns["SteeringCommitteeDescription"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "DecidedOn";
            DG_peregrine.Columns["DecidedOn"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "ExecutionTeam";
            DG_peregrine.Columns["ExecutionTeam"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "ExectutionWorkEntity";
            DG_peregrine.Columns["ExectutionWorkEntity"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "ExecutionWorkEntityDescription";
            DG_peregrine.Columns["ExecutionWorkEntityDescription"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "ExecutionUserName";
            DG_peregrine.Columns["ExecutionUserName"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "Release";
            DG_peregrine.Columns["Release"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "RequiredByDate";
            DG_peregrine.Columns["RequiredByDate"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "UOC";
            DG_peregrine.Columns["UOC"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "ParentNumber";
            DG_peregrine.Columns["ParentNumber"].DisplayIndex = _gridLayout.Columnorder;            
            _gridLayout.ColumnName = "ImplementationDate";
            DG_peregrine.Columns["ImplementationDate"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "coordinatorName";
            DG_peregrine.Columns["coordinatorName"].DisplayIndex = _gridLayout.Columnorder;
            _gridLayout.ColumnName = "TimeStampLastUpdate";
            DG_peregrine.Columns["TimeStampLastUpdate"].DisplayIndex = _gridLayout.Columnorder;
        }   

        /// <summary>
        /// Bound to the save button of the advanced form. Width and display index are stored for
        /// each column, hidden ones included. A failure on one column is logged and the loop moves
        /// on, so the success message appears whenever the loop completes. Only an error outside
        /// the loop shows the not-saved message.
        /// </summary>
        private void SavePersonnalGridLayout(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewColumn item in DG_peregrine.Columns)
                {
                    try
                    {
                        _gridLayout.SavePersonnalGridLayout(Norvotor.Epm.Addins.Common.EpmApplication.ActiveProjectGuid, item.Name, item.Width, item.DisplayIndex);
                    }
                    catch (Exception ex)
                    {
                        Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);
                    }
                }
                Miscellaneous.ShowMsg(string.Format(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.PersonalLayoutIsSaved, Addins.Common.EpmApplication.LcId), Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.Name));
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory,ex);
                Miscellaneous.ShowMsg(string.Format(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.PersonnalLayoutIsNotSaved, Addins.Common.EpmApplication.LcId)));
            }
        }

        /// <summary>
        /// Creates one task for a grid row at the current insert position and fills it. The name is
        /// number + space + description; for example "4711" and "Upgrade" give "4711 Upgrade". Any
        /// exception, including a cast on a null Description, is logged and returns false, so the
        /// caller skips recording that row.
        /// </summary>
        private bool InsertPeregrineObjectInProject(DataGridViewRow dgvr,int parentTaskLevelOrder)
        {
            try
            {
                //New task in project
                Microsoft.Office.Interop.MSProject.Task tsk = Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.Tasks.Add(((string)dgvr.Cells["PeregrineObjectsNumber"].Value + " " + (string)dgvr.Cells["Description"].Value), GetRowIndexToInsert());
                // The fields must be set before the assignments, because CreateAssignments may
                // overwrite the Work value set here.
                EditTaskValues(tsk, dgvr, parentTaskLevelOrder);
                CreateAssignments(dgvr, tsk);
                // Stores the new UniqueID in the hidden column so that BTN_import_Click can record
                // it.
                dgvr.Cells["ProjectTaskUniqueId"].Value = (decimal)tsk.UniqueID;
                // The new task is added to the lookup with its UniqueID, Index and ID, so later
                // lookups in this run can find it.
                _tasksInProjectView.Table.Rows.Add(new object[] { tsk.UniqueID, tsk.Index, tsk.ID });                
                // Collects the UniqueID only when linking is chosen; LinkTasks consumes the list
                // after all rows are inserted.
                if (RBUT_linkselectedobjects.Checked)
                                        _predecessors += tsk.UniqueID + ";";                
                return true;
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory,ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the row's attributes into the task's custom fields, sets the budget code and team
        /// with warnings taken from the combination check, and sets Work from the assignment mode.
        /// The validation flag is raised here and cleared at the end. The budget-code block also
        /// clears it after its own write, so the fields written after that block run with the flag
        /// cleared.
        /// </summary>
        private void EditTaskValues(Microsoft.Office.Interop.MSProject.Task tsk,DataGridViewRow dgvr,int parentTaskLevelOrder)
        {
            Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = true;
            // New task is created as Fixed Work
            tsk.Type = PjTaskFixedType.pjFixedWork;           
            // Object type and number are trimmed before they are stored. The messages below read
            // them back with GetField.
            tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectType, ((string)dgvr.Cells["PeregrineObjectsObjectType"].Value).Trim());
            tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectNumber, ((string)dgvr.Cells["PeregrineObjectsNumber"].Value).Trim());
            // The new task takes the level order of the location task, as read by
            // GetParrentTaskLevelOrder.
            tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.MmLevelOrder, parentTaskLevelOrder.ToString());

            // Creating / Importing attributes.
            if (!DGVCellContainsNull(dgvr, "Status")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScStatus, ((string)dgvr.Cells["Status"].Value));
            if (!DGVCellContainsNull(dgvr, "RelationType")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScRelationType, (string)dgvr.Cells["RelationType"].Value);
            if (!DGVCellContainsNull(dgvr, "Priority")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScPriority, (string)dgvr.Cells["Priority"].Value);
            if (!DGVCellContainsNull(dgvr, "SteeringCommitteeDescription")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScSteeringCommittee, (string)dgvr.Cells["SteeringCommitteeDescription"].Value);
            if (!DGVCellContainsNull(dgvr, "ExectutionWorkEntity")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScExecutionWorkEntity, (string)dgvr.Cells["ExectutionWorkEntity"].Value);
            if (!DGVCellContainsNull(dgvr, "ExecutionUserName")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScExecutionUsers, Miscellaneous.StripScExecutionUsers((string)dgvr.Cells["ExecutionUserName"].Value, 252));
            if (!DGVCellContainsNull(dgvr, "Release")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScRelease, (string)dgvr.Cells["Release"].Value);
            if (!DGVCellContainsNull(dgvr, "RequiredByDate")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScRequiredByDate, Convert.ToDateTime(dgvr.Cells["RequiredByDate"].Value).ToString());
            if (!DGVCellContainsNull(dgvr, "EstimatedWorkLoad")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScEstimatedWorkload, Convert.ToDouble(dgvr.Cells["EstimatedWorkLoad"].Value).ToString());
            try
            {
                if (!DGVCellContainsNull(dgvr, "Implementationdate")) tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScImplementationDate, Convert.ToDateTime(dgvr.Cells["Implementationdate"].Value).ToString());
            }
            catch(Exception) { };//If there is an exception because the date is not correct format then there is no need to set the ScImplementationDate custom field

            // Only the exact, case-sensitive setting "No" writes "No"; any other value, such as
            // "no", writes "Yes".
            tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.PwaShowOnTimesheet, PeregrineController.GeneralSetting.ShowOnTimeSheet.Equals("No", StringComparison.Ordinal) ? "No" : "Yes");

            // A null team becomes an empty string, which turns off the team-related warnings
            // below.
            string team = DGVCellContainsNull(dgvr,"ExecutionTeam")?string.Empty: (string)dgvr.Cells["ExecutionTeam"].Value;
            // The combination may be empty when its parts are too short; see CreateSta.
            string sta = CreateSta(dgvr);
            // One check covers both the budget code and the team; its flags drive both blocks
            // below.
            BusinessEntities.BtawFlags.Results checkResults = Norvotor.Epm.Addins.Common.EpmApplication.Btaw.CheckBcAndObs(tsk, sta, team);

            // The raw combination is always stored, even when it is not accepted as a budget code.
            tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScStaCombination, sta);
            // BC            
            if (!(checkResults.NewBudgetCodeResults.CheckBcExistsFailed || (checkResults.NewObsResults.CheckObsHasRelationWithBcFailed && !string.IsNullOrEmpty(team))) || string.IsNullOrEmpty(sta))
            {
                try
                {
                    Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = true;
                    tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.BudgetCode, sta);
                    Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;
                }
                catch (Exception ex)
                {
                    // The flag is cleared here too, so a failed write does not leave validation
                    // off.
                    Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;
                    Norvotor.Epm.Common.Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);
                    string notFormated = MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.BCNotFoundOrDeactivated, Addins.Common.EpmApplication.LcId);
                    _frmMessage.AddMessage(string.Format(notFormated, sta, tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectNumber),
                        tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectType)),FormMessageCenter.Status.Warning);                    
                }
            }
            else
            {
                string notFormated = MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.BCNotFoundOrDeactivated, Addins.Common.EpmApplication.LcId);
                _frmMessage.AddMessage(string.Format(notFormated, sta, tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectNumber),
                        tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectType)), FormMessageCenter.Status.Warning);                    
            }

            // OBS
            tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.ScExecutionTeam, team);
            // Warns only for a non-empty team, when that team is unknown or has no relation to a
            // non-empty combination.
            if ((checkResults.NewObsResults.CheckObsExistsFailed || (checkResults.NewObsResults.CheckObsHasRelationWithBcFailed && !string.IsNullOrEmpty(sta))) && !string.IsNullOrEmpty(team))
            {
                string newOBSNotFormated = MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.OBSNotFoundOrNotRelatedToBC, Addins.Common.EpmApplication.LcId);
                _frmMessage.AddMessage(string.Format(newOBSNotFormated, team, tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectNumber),
                tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectType)),FormMessageCenter.Status.Warning);
                                
            }

            // Task Setting
            tsk.Milestone = false; 
            // Failure to write the Meta field is logged and reported as a warning; the import of
            // the row continues.
            string meta = CreateMeta(dgvr);
            try
            {
                tsk.SetField(Norvotor.Epm.Addins.Common.CustomFields.Meta, meta);
            }
            catch(Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);
                _frmMessage.AddMessage(string.Format(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.MetaNotCreated, Addins.Common.EpmApplication.LcId), meta, tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectNumber),
                        tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectType)),FormMessageCenter.Status.Warning);               
            }
                
            // In the with-workload and no-assignment modes, Work is the estimate times the
            // recalculation factor when that product is positive, and 0 otherwise. For example, an
            // estimate of 2 with a factor of 60 gives Work 120, and a DBNull estimate gives 0.
            if (RBUT_assginwithworkload.Checked || RBUT_donotassign.Checked)
            {
                if (!DGVCellContainsNull(dgvr, "EstimatedWorkLoad") && Convert.ToDouble(dgvr.Cells["EstimatedWorkLoad"].Value)* PeregrineController.GeneralSetting.Scworkrecalcfactor > 0)
                {
                    tsk.Work = (Convert.ToDouble(dgvr.Cells["EstimatedWorkLoad"].Value)*PeregrineController.GeneralSetting.Scworkrecalcfactor);
                    tsk.Milestone = false;
                }
                else
                {
                    tsk.Work = 0;
                    tsk.Milestone = false;
                }
            }
            // Without-workload mode always starts at zero work.
            if (RBUT_assignwithoutworkload.Checked)
            {
                tsk.Work = 0;
                tsk.Milestone = false;
            }

            try
            {
                // The success line uses the trimmed number and type read back from the task. A
                // failure while building it is only logged.
                _frmMessage.AddMessage(
                    string.Format(
                        MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory,
                            OfflineMessages.ScObjectNumberHasBeenAdded,
                            Addins.Common.EpmApplication.LcId),
                        tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectNumber),
                        tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.ScObjectType)),
                        FormMessageCenter.Status.Succes);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);

            }
            // Re-enables validation for later edits of the plan.
            Norvotor.Epm.Addins.Btaw.Btaw.noTaskValidation = false;
        }

        /// <summary>
        /// Scales a value by the project's default work unit. Minute and hour both multiply by
        /// HoursPerDay × 60; day multiplies by 60; week and month multiply by 60 × HoursPerDay. Any
        /// other unit returns 0. For example, 2 in days gives 120, and 2 in hours with an 8-hour
        /// day gives 960.
        /// </summary>
        private double AddWork(double peregrineWork)
        {
            double work = 0;
            switch ((int)Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.DefaultWorkUnits)
            {
                case (int)PjWorkUnits.pjMinute:
                    {
                        work = peregrineWork * Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.HoursPerDay * 60;
                        break;
                    }
                case (int)PjWorkUnits.pjHour:
                    {
                        work = peregrineWork * Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.HoursPerDay * 60;
                        break;
                    }
                case (int)PjWorkUnits.pjDay:
                    {
                        work = peregrineWork * 60;
                        break;
                    }
                case (int)PjWorkUnits.pjWeek:
                    {
                        work = peregrineWork * 60 * Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.HoursPerDay;
                        break;
                    }
                case (int)PjWorkUnits.pjMonthUnit:
                    {
                        work = peregrineWork * 60 * Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.HoursPerDay;
                        break;
                    }
            }
            return work;
        }

        /// <summary>
        /// Adds the collected UniqueIDs as predecessors of the task selected in CB_locations2. It
        /// must run after the combos are rebound in BTN_import_Click, because the inserts shift
        /// task IDs and only the rebuilt lookup gives the target's current position. Errors are
        /// logged and not shown.
        /// </summary>
        private void LinkTasks()
        {            
            try
            {
                // The position is the task ID kept in the lookup's "Pos" column, and it is used as
                // the index into Tasks.
                int index=GetTaskPositionByUniqueID((int)CB_locations2.SelectedValue);
                Microsoft.Office.Interop.MSProject.Task tsk = null;
                if (RBUT_before.Checked)
                {
                    tsk = Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.Tasks[index];
                }
                else
                {
                    tsk = Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.Tasks[index];
                }
                //Cut off the ; at the end of a string
                if (_predecessors.EndsWith(";"))
                {
                    // For example, "40;41;" becomes "40;41".
                    _predecessors = _predecessors.Remove(_predecessors.Length - 1);
                }
                // Existing predecessors are kept: "12" plus "40;41" gives "12;40;41".
                if (string.IsNullOrEmpty(tsk.UniqueIDPredecessors))
                {
                    tsk.UniqueIDPredecessors = _predecessors;
                }
                else
                {
                    tsk.UniqueIDPredecessors += ";" + _predecessors;
                }
                                
            }
            catch (Exception ex)
            {
                Norvotor.Epm.Common.Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);                
            }
        }
             
        /// <summary>
        /// The lookup still holds the location task's ID from before this run, so the import count
        /// is added to place each new task after the previous one. For example, with location ID
        /// 10, "before" gives 10, 11, 12 for three rows; "after" gives 11, 12, 13.
        /// </summary>
        private int GetRowIndexToInsert()
        {
            int insertat = GetTaskPositionByUniqueID((int)CB_location.SelectedValue);
            if (RBUT_before.Checked)
            {
                insertat += _cntImport;
            }
            else
            {
                //+1 inserts after the selected task
                insertat += _cntImport + 1;
            }
            return insertat;
        }

        /// <summary>
        /// Returns the location task's pre-import ID from the lookup; it is used to read the level
        /// order.
        /// </summary>
        private int GetParentTaskIndex()
        {
            int insertat = GetTaskPositionByUniqueID((int)CB_location.SelectedValue);
            return insertat;
        }

        /// <summary>
        /// Parses the location task's level-order field. An empty or non-numeric value throws;
        /// BTN_import_Click catches this per row and skips that row.
        /// </summary>
        private int GetParrentTaskLevelOrder()
        {
            Microsoft.Office.Interop.MSProject.Task tsk = Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.Tasks[GetParentTaskIndex()];
            return int.Parse(tsk.GetField(Norvotor.Epm.Addins.Common.CustomFields.MmLevelOrder));            
        }

        /// <summary>
        /// Only DBNull counts as empty; a cell holding a C# null returns false.
        /// </summary>
        private bool DGVCellContainsNull(DataGridViewRow dgvr, string columnName)
        {            
            return dgvr.Cells[columnName].Value == System.DBNull.Value;
        }

        /// <summary>
        /// Joins the strategic, tactical and activity parts with dots and drops results of three
        /// characters or fewer. For example, "S1.T2.A3" is kept, ".." (all parts empty) gives "",
        /// and "A.." also gives "" because its length is exactly 3.
        /// </summary>
        private string CreateSta(DataGridViewRow dgvr)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if(!DGVCellContainsNull(dgvr,"StrategicFileID")) sb.Append((string)dgvr.Cells["StrategicFileID"].Value);
            sb.Append(".");
            if(!DGVCellContainsNull(dgvr,"TacticalFileID")) sb.Append((string)dgvr.Cells["TacticalFileID"].Value);
            sb.Append(".");
            if(!DGVCellContainsNull(dgvr,"TacticalActivityCode")) sb.Append((string)dgvr.Cells["TacticalActivityCode"].Value);
            string sta = sb.ToString();
            return (sta.Length > 3) ? sta : "";
        }

        /// <summary>
        /// Same rule as CreateSta, for domain, system and subsystem: "D.S.SS" is kept, and "D.."
        /// (length 3) becomes "".
        /// </summary>
        private string CreateMeta(DataGridViewRow dgvr)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if(!DGVCellContainsNull(dgvr,"Domain")) sb.Append((string)dgvr.Cells["Domain"].Value);
            sb.Append(".");
            if(!DGVCellContainsNull(dgvr,"System")) sb.Append((string)dgvr.Cells["System"].Value);
            sb.Append(".");
            if (!DGVCellContainsNull(dgvr, "SubSystem")) sb.Append((string)dgvr.Cells["SubSystem"].Value);
            string meta = sb.ToString();            
            return (meta.Length > 3) ? meta : ""; 
        }
        
        /// <summary>
        /// Replaces _filter on every rebind. The filter chosen afterwards must be loaded into this
        /// new instance, which CB_filter_SelectedIndexChanged does before BindGrid.
        /// </summary>
        private FilterListDataTable CreateCBfiterDataSource()
        {
            _filter = new Norvotor.Epm.Addins.Peregrine.Filter();
            return _filter.GetSourceForCBBox(100);
        }
       
        /// <summary>
        /// Returns the rows for a location combo, limited to milestones when requested. As a side
        /// effect, it rebuilds _tasksInProjectView from all tasks, whatever the milestone choice.
        /// Null entries in Tasks (blank rows) are skipped.
        /// </summary>
        private DataView CreateComboboxDataSource(bool onlyMilestones)
        {           
            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("TaskUID", typeof(int));
            dataSource.Columns.Add("TaskName", typeof(string));
            dataSource.Columns.Add("Index", typeof(int));
            dataSource.Columns.Add("ID", typeof(int));

            DataTable tasksInProject = new DataTable();
            tasksInProject.Columns.Add("TaskUID", typeof(int));
            tasksInProject.Columns.Add("Index", typeof(int));
            tasksInProject.Columns.Add("Pos", typeof(int));
            // Replaced on every call; every caller that rebinds a combo also refreshes the
            // UniqueID lookup.
            _tasksInProjectView = new DataView(tasksInProject);
            
            foreach (Microsoft.Office.Interop.MSProject.Task tsk in Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.Tasks)
            {
                if (tsk != null)
                {
                    object[] dataRow = new object[4];
                    dataRow.SetValue(tsk.UniqueID, 0);
                    // The display text is a fixed-width line built by CreateTaskLocationsFullName,
                    // meant for the Courier New combos.
                    dataRow.SetValue(CreateTaskLocationsFullName(tsk.ID.ToString(), tsk.Name, Convert.ToDateTime(tsk.Start), Convert.ToDateTime(tsk.Finish)), 1);
                    dataRow.SetValue(tsk.Index, 2);
                    dataRow.SetValue(tsk.ID, 3);
                    //Table for search tasks based on uniqueId
                    DataRow newRow = _tasksInProjectView.Table.NewRow();
                    newRow["TaskUID"] = dataRow.GetValue(0);                    
                    newRow["Index"] = dataRow.GetValue(2);
                    // DataRow access by column name ignores case, so "pos" fills the "Pos" column.
                    newRow["pos"] = dataRow.GetValue(3);
                    _tasksInProjectView.Table.Rows.Add(newRow);
                    //Table for combobox filter
                    if (onlyMilestones)
                    {
                        if (tsk.Milestone)
                        {
                            DataRow newRow_ = dataSource.NewRow();
                            newRow_["TaskUID"] = dataRow.GetValue(0);
                            newRow_["TaskName"] = dataRow.GetValue(1);
                            newRow_["Index"] = dataRow.GetValue(2);
                            newRow_["ID"] = dataRow.GetValue(3);
                            dataSource.Rows.Add(newRow_);
                        }
                    }
                    else
                    {
                        DataRow newRow_ = dataSource.NewRow();
                        newRow_["TaskUID"] = dataRow.GetValue(0);
                        newRow_["TaskName"] = dataRow.GetValue(1);
                        newRow_["Index"] = dataRow.GetValue(2);
                        newRow_["ID"] = dataRow.GetValue(3);
                        dataSource.Rows.Add(newRow_);
                    }
                    
                }                
            }
            DataView dv = new DataView(dataSource);            
            return dv;
        }

        /// <summary>
        /// Reloads the grid from the ad-hoc SQL when present, otherwise from the saved filter. It
        /// then overlays the hidden flags, enables the view checkboxes when the filter matched
        /// anything, and reapplies row visibility. The data source is detached first, so an early
        /// return leaves the grid empty.
        /// </summary>
        private void BindGrid()
        {
            DG_peregrine.DataSource = null;
            DG_peregrine.AutoGenerateColumns = false;
            if (!string.IsNullOrEmpty(_tempSqlString))
            {               
                // Errors on the ad-hoc path are not caught here; FormFilterOnApply catches them
                // and reopens the dialog.
                _peregrineObject.Load(_tempSqlString, new Guid(Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.GetServerProjectGuid()));
            }
            else
            {
                try
                {
                    _peregrineObject.Load(_filter.FilterExpressionSql, new Guid(Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.GetServerProjectGuid()));
                }
                catch (Exception ex)
                {                
                    Norvotor.Epm.Common.Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);
                    // Only an SQL error stops the load with a warning. Other errors are logged and
                    // the grid is bound to whatever the view already holds.
                    if (ex.GetType() == typeof(System.Data.SqlClient.SqlException))
                    {
                        Norvotor.Epm.Common.Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.InvalidFilterGridCannotBeLoaded, Addins.Common.EpmApplication.LcId));
                        return;
                    }                    
                }                                
            }                        
            foreach (ObjectsInProjectRow row in _peregrineObject.Dv)
            {
                // The hidden flag comes from the project's records and not from the query, so
                // BTN_hide_Click changes show up on the next load.
                row["Hidden"] = _objectsInProject.PeregrineTaskHidden(row.PeregrineObjectsNumber, row.PeregrineObjectsObjectType);                
            }
            DG_peregrine.DataSource = _peregrineObject.Dv;
            if (_peregrineObject.PeregrineObjectsInFilter > 0)
            {
                CHK_showhiddenobjects.Enabled = true;
                CHK_showimportedobjects.Enabled = true;                
            }
            else
            {
                CHK_showhiddenobjects.Enabled = false;
                CHK_showimportedobjects.Enabled = false;                
            }
            // Rebinding makes every row visible again, so the view checkboxes are reapplied.
            ApplyFilter();
        }

        /// <summary>
        /// Each local variable is true when its box is unchecked. A row stays visible unless it is
        /// hidden while "show hidden" is unchecked, or imported while "show imported" is unchecked.
        /// For example, with both boxes unchecked, an imported row is hidden; checking "show
        /// imported" brings it back.
        /// </summary>
        private void ApplyFilter()
        {
            bool showHiddenObjects = !CHK_showhiddenobjects.Checked;
            bool showImportedObjects = !CHK_showimportedobjects.Checked;            
            // The current cell is cleared first, because DataGridView refuses to hide the row that
            // holds the current cell.
            DG_peregrine.CurrentCell = null;
            foreach (DataGridViewRow dgvr in DG_peregrine.Rows)
            {
                dgvr.Visible = ((showHiddenObjects == false || (bool)dgvr.Cells["Hidden"].Value == false) && (showImportedObjects == false || (bool)dgvr.Cells["Imported"].Value == false));
            }
        }

        /// <summary>
        /// Builds a fixed-width label: the ID, a space, the name, five spaces, the start date,
        /// three spaces and the finish date. IDs of up to six characters are padded to at least
        /// five, and longer IDs are cut to their first five. Trimmed names longer than 59
        /// characters are cut to 60, and shorter ones are padded to 60. The "/" in the date format
        /// is replaced by the culture's date separator.
        /// </summary>
        private string CreateTaskLocationsFullName(string id, string name, DateTime startDate, DateTime finishDate)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (id.Length > 6) //id field lenght in special form is 6
            {
                id = id.Substring(0, 5);
            }
            else
            {
                id = id.PadRight(5);
            }
            name = name.Trim();
            if (name.Length > 59) //name field lenght in special form is 60
            {
                name = name.Substring(0, 60);
            }
            else
            {
                name = name.PadRight(60);
            }
            sb.Append(id);
            sb.Append(" ");
            sb.Append(name);
            sb.Append("     ");
            sb.Append(startDate.ToString("dd/MM/yyyy").PadRight(5));
            sb.Append("   ");
            sb.Append(finishDate.ToString("dd/MM/yyyy"));
            return sb.ToString();
        }              

        #region Form Events

        private void DG_peregrine_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The count comes from the loaded object set and not from the visible rows, so rows
            // hidden by ApplyFilter still count.
            SetToppedMessage(_peregrineObject.RowCount);
        }

        /// <summary>
        /// Shows the row-limit notice when the count reaches the configured Top; for example, with
        /// Top 100, exactly 100 rows show it and 99 do not. Activate brings this form back to the
        /// front after a dialog.
        /// </summary>
        private void SetToppedMessage(int rowCount)
        {
            Activate();
            if (rowCount >= PeregrineController.GeneralSetting.Top)
            {
                LBL_top.Visible = true;
            }
            else
            {
                LBL_top.Visible = false;
            }
        }

        #region Controls Binding

        /// <summary>
        /// All three combos are bound here. The two location binds also rebuild the task lookup,
        /// and the filter bind creates _filter.
        /// </summary>
        private void BindControls()
        {
            BindCB_filter();
            BindCB_Location();
            BindB_Locations2();
        }

        private void BindCB_filter()
        {
            try
            {
                // Display and value members are set before DataSource so the combo binds to the
                // right columns. The selection is then cleared, so nothing loads until a filter is
                // chosen.
                CB_filter.DisplayMember = "TBSTRING";
                CB_filter.ValueMember = "FilterListID";
                CB_filter.DataSource = CreateCBfiterDataSource();
                CB_filter.SelectedIndex = -1;
            }
            catch (Exception ex)
            {                
                Norvotor.Epm.Common.Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);
            }
        }

        private void BindCB_Location()
        {
            // Rebuilds the location list and the task lookup.
            CB_location.DataSource = CreateComboboxDataSource(CHK_milestone.Checked);
            CB_location.DisplayMember = "TaskName";
            CB_location.ValueMember = "TaskUID";
            // Tries the caller's task. If it is not in the list (for example, a non-milestone task
            // while milestones-only is on), the first entry is used. An empty list stays
            // unselected, and the import then refuses to run.
            CB_location.SelectedValue = _selectedTaskUid;            
            if (CB_location.SelectedValue == null && CB_location.Items.Count>0)
            {
                CB_location.SelectedIndex = 0;
            }
        }      

        private void BindB_Locations2()
        {
            // The link target list always holds milestones only, and no entry is preselected.
            CB_locations2.DataSource = CreateComboboxDataSource(true);
            CB_locations2.DisplayMember = "TaskName";
            CB_locations2.ValueMember = "TaskUID";            
        }
        #endregion

        #region Form Controls Changed

        /// <summary>
        /// Choosing a saved filter drops any ad-hoc SQL, loads that filter into _filter and
        /// reloads. Index -1 means nothing is chosen, and the grid is left as it is. Load errors
        /// are only logged.
        /// </summary>
        private void CB_filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            _tempSqlString = string.Empty;
            if (CB_filter.SelectedIndex != -1)
            {
                try
                {
                    // FilterListID values come through as decimal, so the selected value is
                    // unboxed as decimal.
                    _filter.GetFilterByFilterId((decimal)CB_filter.SelectedValue);
                    BindGrid();
                }
                catch (Exception ex)
                {
                    Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);                    
                }
            }
        }

        private void BTN_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// CheckedChanged fires on both radio buttons when the choice moves, so each handler acts
        /// only when its own button became checked.
        /// </summary>
        private void RBUT_donotcreatedependencies_CheckedChanged(object sender, EventArgs e)
        {
            if (RBUT_donotcreatedependencies.Checked)
            {
                CB_locations2.Enabled = false;
            }
        }

        private void RBUT_linkselectedobjects_CheckedChanged(object sender, EventArgs e)
        {
            if (RBUT_linkselectedobjects.Checked)
            {
                CB_locations2.Enabled = true;
            }
        }

        /// <summary>
        /// Rebinding replaces the list, so the selection falls back to the combo's default and not
        /// to the caller's task. It also rebuilds the task lookup.
        /// </summary>
        private void CHK_milestone_CheckedChanged(object sender, EventArgs e)
        {
            CB_location.DataSource = CreateComboboxDataSource(CHK_milestone.Checked);
        }

        /// <summary>
        /// Preselects the current filter in the dialog, then opens it modally. Apply and close are
        /// handled through the events wired in Main.
        /// </summary>
        private void BTN_filter_Click(object sender, EventArgs e)
        {
            try
            {
                _tempSqlString = string.Empty;
                if (CB_filter.SelectedIndex != -1)
                {
                    _frmFilter.SetSelectedFitler(CB_filter.SelectedIndex);
                }
                _frmFilter.ShowDialog();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);               
            }
        }

        /// <summary>
        /// The selection handler is detached while the filter list is rebound and reselected.
        /// Otherwise the selection change would reload from the saved filter and clear the ad-hoc
        /// SQL set below. It is reattached at the end, also after a failed load.
        /// </summary>
        private void FormFilterOnApply(string sqlstring, object selectedfilter)
        {
            CB_filter.SelectedIndexChanged -= CB_filter_SelectedIndexChanged;
            BindCB_filter();
            _frmFilter.Visible = false;       
            Activate();
            if (selectedfilter == null)
            {
                // A null selected filter means the SQL is not a saved filter, so the combo is left
                // empty.
                CB_filter.SelectedIndex = -1;
            }
            else
            {
                CB_filter.SelectedValue = selectedfilter;
            }
            _tempSqlString = sqlstring;
            try
            {   
                BindGrid();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);
                Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.InvalidFilterGridCannotBeLoaded, Addins.Common.EpmApplication.LcId));
                // On a failed load the dialog is shown again so the user can correct the filter.
                _frmFilter.Visible = true;
            }
            CB_filter.SelectedIndexChanged += CB_filter_SelectedIndexChanged;
        }

        /// <summary>
        /// The filter list is rebound only when the dialog reports a change; rebinding clears the
        /// current selection.
        /// </summary>
        private void FormFilterClosed(object sender, FormClosedEventArgs e)
        {
            if (_frmFilter.FilterChanged)
            {
                BindCB_filter();
            }
        }
        
        /// <summary>
        /// Reloads with the same source, ad-hoc SQL or saved filter, as the last load.
        /// </summary>
        private void BTN_refresh_Click(object sender, EventArgs e)
        {
            BindGrid();
        }

        /// <summary>
        /// A cell's Visible is true only when both its row and its column are visible. So rows
        /// currently shown get checked and filtered-out rows get unchecked. Clearing the current
        /// cell first keeps a pending edit from overriding the new values.
        /// </summary>
        private void BTN_selectall_Click(object sender, EventArgs e)
        {
            DG_peregrine.CurrentCell = null;
            foreach (DataGridViewRow dgvr in DG_peregrine.Rows)
            {
                dgvr.Cells["Select"].Value = dgvr.Cells["Select"].Visible;
            }
            ApplyFilter();
        }

        /// <summary>
        /// Clears every row, including rows hidden by the view filter.
        /// </summary>
        private void BTN_deselectall_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dgvr in DG_peregrine.Rows)
            {
                dgvr.Cells["Select"].Value = false;
            }
            ApplyFilter();
        }
        
        #endregion

        #region Form Events
    
        private void CHK_showhiddenobjects_CheckedChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }      

        private void CHK_showimportedobjects_CheckedChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }       

        /// <summary>
        /// Inserts every checked row, hidden rows included, as a task; records each success;
        /// refreshes the location lists and the lookup; optionally links the new tasks; then
        /// reloads the grid. Both location checks use the same warning, and the second applies only
        /// when linking is chosen.
        /// </summary>
        private void BTN_import_Click(object sender, EventArgs e)
        {
            if (CB_location.SelectedValue == null)
            {
                Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.PleaseSelectATaskInTaskLocation, Addins.Common.EpmApplication.LcId));
                return;
            }

            if (CB_locations2.SelectedValue == null && RBUT_linkselectedobjects.Checked)
            {
                Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.PleaseSelectATaskInTaskLocation, Addins.Common.EpmApplication.LcId));
                return;
            }            

            // Per-run state is reset before the loop, so predecessors and messages never carry
            // over from an earlier import.
            _predecessors = "";
            _frmMessage = new FormMessageCenter();            
            foreach (DataGridViewRow dgvr in DG_peregrine.Rows)
            {
                //All peregrine objects with CHECK selected
                if (dgvr.Cells["select"].Value != null && (bool)dgvr.Cells["Select"].Value)                 
                {
                    try
                    {
                        // The level order is read for every row, and a parse failure skips the row
                        // through the catch below. A row whose insert fails is not recorded and
                        // does not advance the insert offset.
                        if (!InsertPeregrineObjectInProject(dgvr, GetParrentTaskLevelOrder()))
                            continue;
                        _objectsInProject.Init();
                        // The import is recorded under the server project GUID together with the
                        // new task's UniqueID.
                        _objectsInProject.ProjectID = new Guid(Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.GetServerProjectGuid());
                        _objectsInProject.PeregrineID = (string)dgvr.Cells["PeregrineObjectsNumber"].Value;
                        _objectsInProject.ObjectType = (string)dgvr.Cells["PeregrineObjectsObjectType"].Value;
                        _objectsInProject.Hidden = (bool)dgvr.Cells["Hidden"].Value;
                        _objectsInProject.Imported = true;
                        _objectsInProject.ProjectTaskUniqueID = Convert.ToInt32(dgvr.Cells["ProjectTaskUniqueId"].Value);
                        _objectsInProject.Insert();
                        // The offset grows only after a recorded success, so the next row is
                        // placed below this one.
                        _cntImport++;
                    }
                    catch (Exception ex)
                    {
                        Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);                                                
                    }
                }
            }

            // reset the CB_locations tasks to sinchronize with local Tasks in MSProject 
            if (CB_locations2.Items.Count > 0)
            {
                // The combos are rebound because the inserts changed task IDs. Their selections
                // are restored by UniqueID, and the rebind also rebuilds the lookup that LinkTasks
                // depends on.
                object previous = CB_locations2.SelectedValue;
                BindB_Locations2();
                CB_locations2.SelectedValue = previous;
            }
            // CB_location is always rebound, which rebuilds the lookup even when the link list is
            // empty.
            object previous2 = CB_location.SelectedValue;
            BindCB_Location();
            CB_location.SelectedValue = previous2;
            // Link Predecessors and Successor if the wish is to link the imported tasks
            if (RBUT_linkselectedobjects.Checked)
            {
                LinkTasks();
            }
            // Rebind Grid
            BindGrid();
            // The message center is shown only when at least one row was imported; warnings from a
            // run with no successes are not displayed.
            if (_cntImport > 0)
            {
                _frmMessage.Show();
            }
            _cntImport = 0;
        }

        /// <summary>
        /// Toggles the hidden flag of every checked row, so a checked hidden row becomes visible
        /// again. It clears the check, stores the new flag for the project, then synchronizes the
        /// records and reapplies the view filter.
        /// </summary>
        private void BTN_hide_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dgvr in DG_peregrine.Rows)
            {
                if (dgvr.Cells["Select"].Value != null && (bool)dgvr.Cells["Select"].Value)
                {
                    dgvr.Cells["Hidden"].Value = !(bool)dgvr.Cells["Hidden"].Value;
                    dgvr.Cells["Select"].Value = false;
                    _objectsInProject.Init();
                    _objectsInProject.ProjectID = Norvotor.Epm.Addins.Common.EpmApplication.ActiveProjectGuid;
                    _objectsInProject.PeregrineID = (string)dgvr.Cells["PeregrineObjectsNumber"].Value;
                    _objectsInProject.ObjectType = (string)dgvr.Cells["PeregrineObjectsObjectType"].Value;
                    _objectsInProject.Hidden = (bool)dgvr.Cells["Hidden"].Value;
                    _objectsInProject.UpdateHiddenObject();
                }
            }
            _objectsInProject.SyncronizePeregrineObjects();
            ApplyFilter();
        }

        /// <summary>
        /// Opens the advanced dialog modally and routes its save-layout and update buttons to this
        /// form's handlers.
        /// </summary>
        private void BTN_advanced_Click(object sender, EventArgs e)
        {
            FormAdvanced frm = new FormAdvanced();
            frm.BTN_SaveGridLayout.Click += SavePersonnalGridLayout;
            frm.OnCustomFormClosing += frm_OnCustomFormClosing;
            frm.BTN_updatenow.Click += BTN_updatenow_Click;
            frm.ShowDialog();
        }
        
        /// <summary>
        /// Reloads the grid with the current source when the advanced dialog asks for it.
        /// </summary>
        private void BTN_updatenow_Click(object sender, EventArgs e)
        {
            BindGrid();
        }

        /// <summary>
        /// Unless the dialog was cancelled, the stored settings are reapplied. Through SetCBfilter
        /// this reselects the default filter, which reloads the grid.
        /// </summary>
        void frm_OnCustomFormClosing(object sender, CustomFormClosedEventArgs e)
        {
            Activate();
            if (!e.OperationWasCanceled)
            {
                SetControls();
            }
        }

        #endregion

        #endregion

        #region Resource Assignment

        /// <summary>
        /// Collects only the enterprise team members of the active project, keyed by their resource
        /// ID, which CreateAssignments passes to Assignments.Add. Null entries are skipped.
        /// </summary>
        private void GetResourcesFromTeam()
        {
            DataTable projectTeamResources = CreateDataTableProjectTeam();
            foreach (Microsoft.Office.Interop.MSProject.Resource rsc in Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject.Resources)
            {
                if (rsc != null)
                {
                    if (rsc.EnterpriseTeamMember(Norvotor.Epm.Addins.Common.EpmApplication.ActiveProject)) 
                    {
                        DataRow newRow = projectTeamResources.NewRow();
                        newRow["ResourceUID"] = rsc.ID;
                        newRow["ResourceName"] = rsc.Name;
                        projectTeamResources.Rows.Add(newRow);
                    }                   
                }
            }            
            _resourceTeamView = new DataView(projectTeamResources);                  
        }

        /// <summary>
        /// Sorting by name is required before Find. When the name is missing, the out value is 0
        /// and the method returns false. With duplicate names, Find returns one match.
        /// </summary>
        private bool ResourceInResourceTeam(string name, out int resourceUid)
        {
            _resourceTeamView.Sort = "ResourceName";
            int foundindex = _resourceTeamView.Find((object)name);
            if (foundindex == -1)
            {
                resourceUid = 0;
                return false;
            }
            else
            {
                resourceUid = (int)_resourceTeamView[foundindex]["ResourceUID"];
                return true;
            }

        }

        private DataTable CreateDataTableProjectTeam()
        {
            DataTable projectTeam = new DataTable("ProjectTeam");
            projectTeam.Columns.Add("ResourceUID", typeof(int));
            projectTeam.Columns.Add("ResourceName", typeof(string));
            return projectTeam;
        }

        /// <summary>
        /// Assigns each comma-separated name in ExecutionUserName that is on the project team. It
        /// returns at once in no-assignment mode, or when the name cell cannot be read as a string
        /// (for example, DBNull).
        /// </summary>
        private void CreateAssignments(DataGridViewRow dgvr, Microsoft.Office.Interop.MSProject.Task tsk)
        {
            int resourceUid=0;
            if (RBUT_donotassign.Checked)
            {
                return;
            }
           
            string[] resources;
            try
            {
                resources = ((string)dgvr.Cells["ExecutionUserName"].Value).Split(',');
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);                
                return;
            }
            foreach (string item in resources)
            {
                // Names of one character or less after trimming are skipped. For example, "Ann,
                // ,B" assigns only "Ann".
                string resourceName = item.Trim();
                if (resourceName.Length > 1)
                {                    
                    if (!ResourceInResourceTeam(resourceName,out resourceUid))
                    {
                        _frmMessage.AddMessage(string.Format(MessageReaders.OfflineMessageReader
                            (Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.InvalidResourceName,
                            Addins.Common.EpmApplication.LcId), resourceName), FormMessageCenter.Status.Warning);
                        continue;
                    }
                    try
                    {                     
                        // Without workload, the assignment has 0 units and the task keeps 0 work.
                        if (RBUT_assignwithoutworkload.Checked)
                        {
                            tsk.Assignments.Add(tsk.ID, resourceUid, 0);
                            tsk.Work = 0;
                            tsk.Milestone = false;
                            _frmMessage.AddMessage(string.Format(MessageReaders.OfflineMessageReader
                                (Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.ResourceAddedTotaskWithOutwork
                                , Addins.Common.EpmApplication.LcId), resourceName), FormMessageCenter.Status.Succes);
                        }
                        if (RBUT_assginwithworkload.Checked)
                        {
                            // With workload, a positive estimate gives an assignment at 1 unit,
                            // and Work is reset to estimate × factor after the assignment is
                            // added. Otherwise the assignment has 0 units and the task keeps 0
                            // work.
                            if (Convert.ToDouble(dgvr.Cells["EstimatedWorkLoad"].Value) > 0)
                            {
                                tsk.Assignments.Add(tsk.ID, resourceUid, 1);
                                _frmMessage.AddMessage(string.Format(MessageReaders.OfflineMessageReader
                                    (Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.ResourceAddedTotaskWithOutwork
                                    , Addins.Common.EpmApplication.LcId), resourceName), FormMessageCenter.Status.Succes);
                                tsk.Work = (Convert.ToDouble(dgvr.Cells["EstimatedWorkLoad"].Value) * PeregrineController.GeneralSetting.Scworkrecalcfactor);                                tsk.Milestone = false;
                            }
                            else
                            {
                                tsk.Assignments.Add(tsk.ID, resourceUid, 0);
                                tsk.Work = 0;
                                tsk.Milestone = false;
                                _frmMessage.AddMessage(string.Format(MessageReaders.OfflineMessageReader
                                    (Addins.Common.EpmApplication.LocalDirectory, OfflineMessages.ResourceAddedTotaskWithOutwork
                                    , Addins.Common.EpmApplication.LcId), resourceName), FormMessageCenter.Status.Succes);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed assignment is logged. The warning lists the task's current
                        // resource names, not the failing name.
                        Miscellaneous.WriteToEventLog(Addins.Common.EpmApplication.LocalDirectory, ex);
                        _frmMessage.AddMessage(string.Format(MessageReaders.OfflineMessageReader(Addins.Common.EpmApplication. LocalDirectory, OfflineMessages.InvalidResourceName, Addins.Common.EpmApplication.LcId), tsk.ResourceNames), FormMessageCenter.Status.Warning);  
                    }
                }
            }
        }
       

        #endregion
                
        /// <summary>
        /// Applies stored user preferences only when settings were loaded; otherwise the designer
        /// defaults stay. Selecting the default filter reloads the grid once the selection handler
        /// is attached.
        /// </summary>
        private void SetControls()
        {
            if (PeregrineController.PeregrineSettings != null)
            {
                SetOnlyMileStone();
                SetCBfilter();
                SetBeforeAfter();                
                SetDependencies();
                SetAssignWorkLoad();
            }
        }

        private void SetOnlyMileStone()
        {
            CHK_milestone.Checked = PeregrineController.PeregrineSettings.MileStonesOnly;
        }

        private void SetCBfilter()
        {
            // The selection is cleared first, so a default filter that is not in the list leaves
            // nothing selected.
            CB_filter.SelectedIndex = -1;
            CB_filter.SelectedValue = PeregrineController.PeregrineSettings.DefFilterID;
        }

        private void SetBeforeAfter()
        {
            // 0 means insert before the location task; any other value means after.
            if (PeregrineController.PeregrineSettings.InsertPosition == 0)
            {
                RBUT_before.Checked = true;
            }
            else
            {
                RBUT_after.Checked = true;
            }
        }
        
        private void SetDependencies()
        {
            if (PeregrineController.PeregrineSettings.CreateDependencies)
            {
                RBUT_linkselectedobjects.Checked = true;
            }
            else
            {
                RBUT_donotcreatedependencies.Checked = true;
            }
        }

        private void SetAssignWorkLoad()
        {
            // 0 means assign with workload, 1 without workload, and 2 no assignment; any other
            // value leaves the current choice.
            switch (PeregrineController.PeregrineSettings.ImportUsers)
            {
                case 0: RBUT_assginwithworkload.Checked = true; break;
                case 1: RBUT_assignwithoutworkload.Checked = true; break;
                case 2: RBUT_donotassign.Checked = true; break;
            }
        }

        /// <summary>
        /// Setting Sort rebuilds the view's index on every call. Find returns -1 for a missing key,
        /// and indexing the view with it throws.
        /// </summary>
        private int GetTaskUniqueIDByIndex(int taskindex)
        {
            _tasksInProjectView.Sort = "index";
            int dv = _tasksInProjectView.Find(taskindex);
            return (int)_tasksInProjectView[dv]["taskUID"];
        }

        private int GetTaskIndexByUniqueID(int taskuniqueid)
        {
            _tasksInProjectView.Sort = "taskUID";
            int dv = _tasksInProjectView.Find(taskuniqueid);
            return (int)_tasksInProjectView[dv]["index"];
        }

        /// <summary>
        /// Returns the task ID kept in "Pos" for a UniqueID. Because the lookup may date from
        /// before the latest inserts, callers either add the import offset or rebind first. An
        /// unknown UniqueID throws.
        /// </summary>
        private int GetTaskPositionByUniqueID(int taskuniqueid)
        {
            _tasksInProjectView.Sort = "taskUID";
            int dv = _tasksInProjectView.Find(taskuniqueid);
            return (int)_tasksInProjectView[dv]["pos"];
        }

        #region help file

        /// <summary>
        /// Opens the help file from the local add-in directory. WaitForExit blocks this form's
        /// thread until the help viewer closes.
        /// </summary>
        private void GetHelp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string URL = Norvotor.Epm.Addins.Common.EpmApplication.LocalDirectory + "EPMhelp.chm";
            process1.StartInfo.FileName = URL;
            process1.Start();
            process1.WaitForExit();
        }

        #endregion
    }

}
