/*
 * Shows a read-only table of task changes in a grid whose sixteen columns are defined in code
 * rather than generated from the data. SetDetails drives the flow. CreateGrid first builds the
 * columns, taking header text, visibility, display order and width from a GridLayout configured
 * for the active project and the grid name DETAIL. DeleteHidden then drops from the DataTable
 * every column whose grid column is hidden, and the trimmed table is bound last. Data reaches the
 * screen only through columns whose DataPropertyName matches a DataTable column name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Norvotor.Epm.AddIns.Peregrine;

namespace Norvotor.Epm.Addins.Peregrine
{
    public partial class FormUpdateDetails : Form
    {
        /// <summary>
        /// Translate runs after InitializeComponent so the translated title replaces the designer's
        /// Update Details text.
        /// </summary>
        public FormUpdateDetails()
        {
            InitializeComponent();
            Translate();
        }
        private void Translate()
        {
            Text = PeregrineController.GetTranslation("TextFormUpdateDetails");
        }
        /// <summary>
        /// The order matters: DeleteHidden reads the Visible flags of the grid columns, so
        /// CreateGrid must run first, and binding comes last so the grid never receives the removed
        /// columns. The caller's table is changed in place, so its hidden columns are gone for
        /// anyone else holding the same object.
        /// </summary>
        public void SetDetails(DataTable dtDetails)
        {
            // Grid layout
            CreateGrid();
            // remove unused columns
            DeleteHidden(ref dtDetails);
            // Source DataTable
            dgvDetail.DataSource = dtDetails;
        }

        public void DeleteHidden(ref DataTable dt)
        {
            // An empty table keeps all its columns, so hidden columns are stripped only when there
            // is at least one row. dt must not be null, since its Rows are read here.
            if (dt.Rows.Count > 0)
            {
                foreach (DataGridViewColumn column in dgvDetail.Columns)
                {
                    if (!column.Visible)
                    {
                        // The indexer returns null for a missing name, so a column that was
                        // already removed by an earlier call, or never existed, is skipped instead
                        // of making Remove throw.
                        if (dt.Columns[column.DataPropertyName] != null)
                        {
                            dt.Columns.Remove(column.DataPropertyName);
                        }
                    }
                }
                // Commits pending row changes, so every row is in the Unchanged state before the
                // table is bound.
                dt.AcceptChanges();
            }
        }

        /// <summary>
        /// Builds the sixteen bound columns in one fixed pattern. Each is a read-only text column
        /// whose DataPropertyName and Name are the DataTable column name. grid.ColumnName is set to
        /// that column's layout key, and then ColumnLabel, ColumnVisible, Columnorder and
        /// ColumnWidth are copied into header text, visibility, display index and width. Only the
        /// cell style and the sort mode vary between columns.
        /// </summary>
        private void CreateGrid()
        {
            // One GridLayout object serves all sixteen columns, and each column reads its label,
            // visibility, order and width from it just after setting ColumnName to that column's
            // key.
            GridLayout grid = new GridLayout();
            grid.ConnectToPersonnalizedGrid = false;
            // Ties the layout to the active project GUID taken from Common.EpmApplication at the
            // moment the grid is built.
            grid.ProjectId = Common.EpmApplication.ActiveProjectGuid;
            grid.GridName = "DETAIL";

            // Without this, binding would add a column for every DataTable column. With it, only
            // the sixteen columns defined below are shown, matched by DataPropertyName.
            dgvDetail.AutoGenerateColumns = false;
            dgvDetail.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDetail.RowHeadersWidth = 25;

            // A single style object shared by reference among eleven columns: STA, ExecTeam,
            // RelationType, EstimWorkload, Release, RequiredByDate, Priority, ExecUsers,
            // SteeringCommittee, WorkEntity and ImplementDate. Changing it after creation changes
            // all eleven at once. Its bold font is derived from the form's Font.
            DataGridViewCellStyle dataGridStyle = new DataGridViewCellStyle();
            dataGridStyle.Font = new Font(Font, FontStyle.Bold);
            dataGridStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // TaskID keeps the column's own centred default style rather than the shared one, and
            // it sets no SortMode, so it keeps the text column default.
            DataGridViewTextBoxColumn dt_taskID = new DataGridViewTextBoxColumn();
            dt_taskID.DataPropertyName = "TaskID";
            dt_taskID.Name = "TaskID";
            dt_taskID.ReadOnly = true;
            // Layout key for this column. Every key here is DT_ followed by the data column name,
            // except SteeringCommittee, whose key is DT_SteerCommittee.
            grid.ColumnName = "DT_TaskID";
            dt_taskID.HeaderText = grid.ColumnLabel;
            dt_taskID.Visible = grid.ColumnVisible;
            dt_taskID.DisplayIndex = grid.Columnorder;
            dt_taskID.Width = grid.ColumnWidth;
            dt_taskID.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvDetail.Columns.Add(dt_taskID);

            // ObjType, ObjNr and TaskName each set their own left-aligned style with a regular
            // font built from the form's Font, so changes to the shared bold style do not reach
            // them.
            DataGridViewTextBoxColumn dt_objType = new DataGridViewTextBoxColumn();
            dt_objType.DataPropertyName = "ObjType";
            dt_objType.Name = "ObjType";
            dt_objType.ReadOnly = true;
            grid.ColumnName = "DT_ObjType";
            dt_objType.HeaderText = grid.ColumnLabel;
            dt_objType.Visible = grid.ColumnVisible;
            dt_objType.DisplayIndex = grid.Columnorder;
            dt_objType.Width = grid.ColumnWidth;
            dt_objType.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_objType.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dt_objType.DefaultCellStyle.Font = new Font(Font, FontStyle.Regular);
            dgvDetail.Columns.Add(dt_objType);

            DataGridViewTextBoxColumn dt_objNr = new DataGridViewTextBoxColumn();
            dt_objNr.DataPropertyName = "ObjNr";
            dt_objNr.Name = "ObjNr";
            dt_objNr.ReadOnly = true;
            grid.ColumnName = "DT_ObjNr";
            dt_objNr.HeaderText = grid.ColumnLabel;
            dt_objNr.Visible = grid.ColumnVisible;
            dt_objNr.DisplayIndex = grid.Columnorder;
            dt_objNr.Width = grid.ColumnWidth;
            dt_objNr.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_objNr.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dt_objNr.DefaultCellStyle.Font = new Font(Font, FontStyle.Regular);
            dgvDetail.Columns.Add(dt_objNr);

            DataGridViewTextBoxColumn dt_taskName = new DataGridViewTextBoxColumn();
            dt_taskName.DataPropertyName = "TaskName";
            dt_taskName.Name = "TaskName";
            dt_taskName.ReadOnly = true;
            grid.ColumnName = "DT_TaskName";
            dt_taskName.HeaderText = grid.ColumnLabel;
            dt_taskName.Visible = grid.ColumnVisible;
            dt_taskName.DisplayIndex = grid.Columnorder;
            dt_taskName.Width = grid.ColumnWidth;
            dt_taskName.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_taskName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dt_taskName.DefaultCellStyle.Font = new Font(Font, FontStyle.Regular);
            dgvDetail.Columns.Add(dt_taskName);

            // From here on, each column's own default style is replaced by the shared bold,
            // centred dataGridStyle, except for Status below.
            DataGridViewTextBoxColumn dt_STA = new DataGridViewTextBoxColumn();
            dt_STA.DataPropertyName = "STA";
            dt_STA.Name = "STA";
            dt_STA.ReadOnly = true;
            grid.ColumnName = "DT_STA";
            dt_STA.HeaderText = grid.ColumnLabel;
            dt_STA.Visible = grid.ColumnVisible;
            dt_STA.DisplayIndex = grid.Columnorder;
            dt_STA.Width = grid.ColumnWidth;
            dt_STA.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_STA.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_STA);

            DataGridViewTextBoxColumn dt_execTeam = new DataGridViewTextBoxColumn();
            dt_execTeam.DataPropertyName = "ExecTeam";
            dt_execTeam.Name = "ExecTeam";
            dt_execTeam.ReadOnly = true;
            grid.ColumnName = "DT_ExecTeam";
            dt_execTeam.HeaderText = grid.ColumnLabel;
            dt_execTeam.Visible = grid.ColumnVisible;
            dt_execTeam.DisplayIndex = grid.Columnorder;
            dt_execTeam.Width = grid.ColumnWidth;
            dt_execTeam.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_execTeam.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_execTeam);

            // Status looks like the shared style, bold and centred, but it sets properties on its
            // own DefaultCellStyle, so later changes to dataGridStyle do not reach it.
            DataGridViewTextBoxColumn dt_status = new DataGridViewTextBoxColumn();
            dt_status.DataPropertyName = "Status";
            dt_status.Name = "Status";
            dt_status.ReadOnly = true;
            grid.ColumnName = "DT_Status";
            dt_status.HeaderText = grid.ColumnLabel;
            dt_status.Visible = grid.ColumnVisible;
            dt_status.DisplayIndex = grid.Columnorder;
            dt_status.Width = grid.ColumnWidth;
            dt_status.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_status.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dt_status.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            dgvDetail.Columns.Add(dt_status);

            DataGridViewTextBoxColumn dt_relType = new DataGridViewTextBoxColumn();
            dt_relType.DataPropertyName = "RelationType";
            dt_relType.Name = "RelationType";
            dt_relType.ReadOnly = true;
            grid.ColumnName = "DT_RelationType";
            dt_relType.HeaderText = grid.ColumnLabel;
            dt_relType.Visible = grid.ColumnVisible;
            dt_relType.DisplayIndex = grid.Columnorder;
            dt_relType.Width = grid.ColumnWidth;
            dt_relType.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_relType.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_relType);

            DataGridViewTextBoxColumn dt_estimWL = new DataGridViewTextBoxColumn();
            dt_estimWL.DataPropertyName = "EstimWorkload";
            dt_estimWL.Name = "EstimWorkload";
            dt_estimWL.ReadOnly = true;
            grid.ColumnName = "DT_EstimWorkload";
            dt_estimWL.HeaderText = grid.ColumnLabel;
            dt_estimWL.Visible = grid.ColumnVisible;
            dt_estimWL.DisplayIndex = grid.Columnorder;
            dt_estimWL.Width = grid.ColumnWidth;
            dt_estimWL.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_estimWL.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_estimWL);

            DataGridViewTextBoxColumn dt_release = new DataGridViewTextBoxColumn();
            dt_release.DataPropertyName = "Release";
            dt_release.Name = "Release";
            dt_release.ReadOnly = true;
            grid.ColumnName = "DT_Release";
            dt_release.HeaderText = grid.ColumnLabel;
            dt_release.Visible = grid.ColumnVisible;
            dt_release.DisplayIndex = grid.Columnorder;
            dt_release.Width = grid.ColumnWidth;
            dt_release.DefaultCellStyle = dataGridStyle;
            dt_release.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvDetail.Columns.Add(dt_release);

            DataGridViewTextBoxColumn dt_reqByDate = new DataGridViewTextBoxColumn();
            dt_reqByDate.DataPropertyName = "RequiredByDate";
            dt_reqByDate.Name = "RequiredByDate";
            dt_reqByDate.ReadOnly = true;
            grid.ColumnName = "DT_RequiredByDate";
            dt_reqByDate.HeaderText = grid.ColumnLabel;
            dt_reqByDate.Visible = grid.ColumnVisible;
            dt_reqByDate.DisplayIndex = grid.Columnorder;
            dt_reqByDate.Width = grid.ColumnWidth;
            dt_reqByDate.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_reqByDate.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_reqByDate);

            DataGridViewTextBoxColumn dt_priority = new DataGridViewTextBoxColumn();
            dt_priority.DataPropertyName = "Priority";
            dt_priority.Name = "Priority";
            dt_priority.ReadOnly = true;
            grid.ColumnName = "DT_Priority";
            dt_priority.HeaderText = grid.ColumnLabel;
            dt_priority.Visible = grid.ColumnVisible;
            dt_priority.DisplayIndex = grid.Columnorder;
            dt_priority.Width = grid.ColumnWidth;
            dt_priority.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_priority.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_priority);

            DataGridViewTextBoxColumn dt_execUsers = new DataGridViewTextBoxColumn();
            dt_execUsers.DataPropertyName = "ExecUsers";
            dt_execUsers.Name = "ExecUsers";
            dt_execUsers.ReadOnly = true;
            grid.ColumnName = "DT_ExecUsers";
            dt_execUsers.HeaderText = grid.ColumnLabel;
            dt_execUsers.Visible = grid.ColumnVisible;
            dt_execUsers.DisplayIndex = grid.Columnorder;
            dt_execUsers.Width = grid.ColumnWidth;
            dt_execUsers.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_execUsers.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_execUsers);

            DataGridViewTextBoxColumn dt_steerCom = new DataGridViewTextBoxColumn();
            dt_steerCom.DataPropertyName = "SteeringCommittee";
            dt_steerCom.Name = "SteeringCommittee";
            dt_steerCom.ReadOnly = true;
            grid.ColumnName = "DT_SteerCommittee";
            dt_steerCom.HeaderText = grid.ColumnLabel;
            dt_steerCom.Visible = grid.ColumnVisible;
            dt_steerCom.DisplayIndex = grid.Columnorder;
            dt_steerCom.Width = grid.ColumnWidth;
            dt_steerCom.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_steerCom.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_steerCom);

            DataGridViewTextBoxColumn dt_workEntity = new DataGridViewTextBoxColumn();
            dt_workEntity.DataPropertyName = "WorkEntity";
            dt_workEntity.Name = "WorkEntity";
            dt_workEntity.ReadOnly = true;
            grid.ColumnName = "DT_WorkEntity";
            dt_workEntity.HeaderText = grid.ColumnLabel;
            dt_workEntity.Visible = grid.ColumnVisible;
            dt_workEntity.DisplayIndex = grid.Columnorder;
            dt_workEntity.Width = grid.ColumnWidth;
            dt_workEntity.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_workEntity.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_workEntity);

            DataGridViewTextBoxColumn dt_implementDate  = new DataGridViewTextBoxColumn();
            dt_implementDate.DataPropertyName = "ImplementDate";
            dt_implementDate.Name = "ImplementDate";
            dt_implementDate.ReadOnly = true;
            grid.ColumnName = "DT_ImplementDate";
            dt_implementDate.HeaderText = grid.ColumnLabel;
            dt_implementDate.Visible = grid.ColumnVisible;
            dt_implementDate.DisplayIndex = grid.Columnorder;
            dt_implementDate.Width = grid.ColumnWidth;
            dt_implementDate.SortMode = DataGridViewColumnSortMode.Automatic;
            dt_implementDate.DefaultCellStyle = dataGridStyle;
            dgvDetail.Columns.Add(dt_implementDate);
        }
    }
}
