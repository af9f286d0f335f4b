/*
 * Provides a form that searches budget codes through BudgetSearchFacade and can write a chosen
 * code into the budget-code field of the task under the active cell in Microsoft Project. At
 * construction it pulls settings, grid layout and labels for the current instance and language,
 * builds the grid columns in layout order, and retitles, disables or collapses the filter boxes.
 * When shown, it seeds the STA Combination box from the active task's budget code and searches at
 * once if that is non-empty. Each search turns the service rows into a DataTable whose column
 * names match each grid column's DataPropertyName, then reapplies the configured default sort. The
 * close handlers hide the form instead of disposing it, so filters and layout persist between
 * uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Norvotor.Epm.Addins.Btaw;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.BudgetSearch;
using Microsoft.Office.Interop.MSProject;

using Microsoft.SDK.Project.Samples.Impersonation;

namespace Norvotor.Epm.Addins.BudgetCodeSearch
{
    public partial class SearchSTA : Form
    {
        private readonly List<Project> _bindedProjects;
        /// <summary>
        /// Maximum number of rows requested from the search, taken from the first settings row and
        /// left at 0 when the service returns no settings. DoSearch also compares the result count
        /// against it to choose the status message.
        /// </summary>
        private int _topResults;
        /// <summary>
        /// Caption resolved from the Window Title label; SetWindowTitle prefixes it with the
        /// project name.
        /// </summary>
        private string _windowTitle;
        /// <summary>
        /// Column and direction found from the settings' DefaultSortColumn and SortType. DoSearch
        /// reapplies them after each rebind; the column stays null when there is no settings row or
        /// no column matches.
        /// </summary>
        private DataGridViewColumn _defaultSortColumn;
        private ListSortDirection _defaultSortDirection;

        /// <summary>
        /// Sets the caption to "ProjectName - title", so project "Alpha" with title "Budget Search"
        /// gives "Alpha - Budget Search"; pj must not be null.
        /// </summary>
        private void SetWindowTitle(Project pj)
        {
            {
                Text = String.Format("{0} - {1}", pj.Name, _windowTitle);
            }
        }

        /// <summary>
        /// Each constant is used three ways: as the Name matched in the service's grid layout rows,
        /// as a DataTable column name in CreateDataTable, and as the DataPropertyName that binds a
        /// grid column to that table column. Renaming one breaks the binding unless all three
        /// agree.
        /// </summary>
        private static class DataGridColumns
        {
            public const string BudgetCodeName = "BudgetCodeName";
            public const string StrategicFile = "StrategicFile";
            public const string TacticalFile = "TacticalFile";
            public const string ActivityCode = "ActivityCode";
            public const string TimeRegistrationStatus = "TimeRegistrationStatus";
            public const string StartDate = "StartDate";
            public const string EndDate = "EndDate";
            public const string Responsible = "Responsible";
            public const string Level = "Level";
            public const string Description = "Description";
            public const string StatusDescription = "StatusDescription";
            public const string StatusPresentation = "StatusPresentation";
            public const string SteeringCommitteeName = "SteeringCommitteeName";
            public const string CheckBudget = "CheckBudget";
            public const string ResourcePlanner = "ResourcePlanner";
        }

        /// <summary>
        /// Keys looked up by exact Name in the label rows from the service; when a key is absent,
        /// GetLabel falls back to the key itself as the caption with Visible true.
        /// </summary>
        private static class Labels
        {
            public const string WindowTitle = "Window Title";

            public const string ActivityCode = "Activity Code";
            public const string ResponsiblePerson = "Responsible Person";
            public const string DescriptionTactical = "Description Tactical";
            public const string NameTactical = "Name Tactical";

            public const string ResponsiblePlanner = "Responsible Planner";
            public const string DescriptionStrategic = "Description Strategic";
            public const string NameStrategic = "Name Strategic";

            public const string StaCombination = "STA Combination";

            // Custom extended labels.
            public const string ActivityCodeEx = "Activity Code Ex";
            public const string ResponsiblePersonEx ="Responsible Person Ex";
            public const string DescriptionTacticalEx = "Description Tactical";
            public const string NameTacticalEx = "Name Tactical Ex";

            public const string ResponsiblePlannerEx = "Responsible Planner Ex";
            public const string DescriptionStrategicEx = "Description Strategic Ex";
            public const string NameStrategicEx = "Name Strategic Ex";

            public const string StaCombinationEx = "STA Combination Ex";
        }

        /// <summary>
        /// InitializeComponent must run first because the settings step adds columns to dgResult
        /// and rewrites the captions and positions of controls it creates. Any exception from those
        /// service calls propagates out of the constructor.
        /// </summary>
        public SearchSTA()
        {
            InitializeComponent();

            SetBudgetCodeSearchSettings();
        }

        /// <summary>
        /// Only the first settings row is used; with none, MinimumSize stays as designed,
        /// _topResults stays 0 and null is passed on, so no default sort is set up. Layout and
        /// labels are fetched for EpmApplication.LcId.
        /// </summary>
        private void SetBudgetCodeSearchSettings()
        {
            var settings = BudgetSearchFacade.GetSettings(EpmApplication.InstanceUrl);

            if (settings.Count > 0)
            {
                MinimumSize = new System.Drawing.Size(settings[0].ScreenMinSizeX, settings[0].ScreenMinSizeY);
                _topResults = settings[0].GridTopXQueryResult;
            }
           
            var gridLayout = BudgetSearchFacade.GetGridLayoutByLcId(EpmApplication.InstanceUrl, EpmApplication.LcId);

            ConfigureDataGridColumns(gridLayout, settings.Count > 0 ? settings[0] : null);

            var rows = BudgetSearchFacade.GetLabelsByLcId(EpmApplication.InstanceUrl, EpmApplication.LcId);

            ConfigureLabelsAndControls(rows);
        }

        /// <summary>
        /// GetCurrentSelection returns null when there is no task cell, so the dereference throws
        /// and the catch leaves the box empty; a failing field read is treated the same way.
        /// </summary>
        private void SetStaCombinationToCurrentSelection()
        {
            try
            {
                inpStaCombination.Text = GetCurrentSelection().Task.GetField(CustomFields.BudgetCode);

            }
            catch (Exception)
            {
                inpStaCombination.Text = String.Empty;
            }
        }

        /// <summary>
        /// Returns the active cell only when the active pane shows a task view and the cell's Task
        /// can be read. Reading Task into a local acts as the probe, and any exception from it
        /// yields null, so callers test for null instead of catching COM errors.
        /// </summary>
        private static Cell GetCurrentSelection()
        {
            if (EpmApplication.Application.ActiveWindow.ActivePane.View().Type ==
                PjItemType.pjTaskItem)
            {
                try
                {
                    var t = EpmApplication.Application.ActiveCell.Task;
                  
                    return EpmApplication.Application.ActiveCell;
                }
                catch
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the caption in step with the newly activated project.
        /// </summary>
        private void OnProjectActivate(Project pj)
        {
            SetWindowTitle(pj);
        }

        /// <summary>
        /// After each binding, every column of the sending grid is set to sort on header clicks;
        /// the sender must be a DataGridView or the cast throws.
        /// </summary>
        private static void DataBindComplete(object sender, DataGridViewBindingCompleteEventArgs dataGridViewBindingCompleteEventArgs)
        {
            foreach (DataGridViewColumn column in ((DataGridView)sender).Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }
        
        /// <summary>
        /// Does its work only when the form is visible, so it can run on show and does nothing on
        /// hide. It clears the status, seeds STA Combination from the active task, retitles with
        /// the active project, then either searches on that code or clears every filter and empties
        /// the grid.
        /// </summary>
        private void BuildScreen(object sender, System.EventArgs args)
        {
            if (!((Form)sender).Visible) return;

            // clear status string
            slStatusLabel.Text = String.Empty;


            // set STA combination
            SetStaCombinationToCurrentSelection();

            SetWindowTitle(EpmApplication.ActiveProject);

            if (inpStaCombination.Text != String.Empty)
                DoSearch();
            else
            {
                // An empty code means no task cell was available or the task has no budget code.
                this.ClearButtonClicked(sender, args);
            }
        }

        /// <summary>
        /// Resets all eight text filters but not cbOpen. Binding CreateDataTable(null) keeps the
        /// full column schema, so the grid shows headers with no rows.
        /// </summary>
        private void ClearButtonClicked(object o, System.EventArgs args)
        {
            inpNameStrategic.Text = String.Empty;
            inpDescriptionStrategic.Text = String.Empty;
            inpResponsiblePlanner.Text = String.Empty;

            inpNameTactical.Text = String.Empty;
            inpDescriptionTactical.Text = String.Empty;
            inpResponsiblePerson.Text = String.Empty;
            inpActivityCode.Text = String.Empty;
            
            inpStaCombination.Text = String.Empty;

            dgResult.DataSource = CreateDataTable(null);
        }

        private void SearchButtonClicked(object o, System.EventArgs args)
        {
            DoSearch();
        }

        private void CloseButtonClicked(object o, System.EventArgs args)
        {
            Hide();
        }

        /// <summary>
        /// Cancelling the close and hiding keeps this form instance, with its configured columns
        /// and filters, alive for the next time it is shown.
        /// </summary>
        private void ClosingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true; // this cancels the close event.
            Hide();
        }

        /// <summary>
        /// Order matters: clearing first empties the grid, then the STA box is reseeded from the
        /// current task, the copy buttons are set for the new selection state, and only then the
        /// search runs. With no task selected it searches with every text filter empty.
        /// </summary>
        private void ReloadButtonClicked(object o, EventArgs args)
        {
            ClearButtonClicked(o, args);
            SetStaCombinationToCurrentSelection();
            ResultGridSelectionChanged(o, args);

            DoSearch();
        }

        /// <summary>
        /// The copy buttons need exactly one selected row because both copy handlers read
        /// SelectedRows[0]; MultiSelect is off and selection is full-row, so the count is 0 or 1.
        /// </summary>
        private void ResultGridSelectionChanged(object o, System.EventArgs args)
        {
            if (dgResult.SelectedRows.Count == 1)
            {
                btnCopyToClipboard.Enabled = true;
                btnCopyIntoSelected.Enabled = true;
            }
            else
            {
                btnCopyToClipboard.Enabled = false;
                btnCopyIntoSelected.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the selected row's BudgetCodeName into the budget-code custom field of the task
        /// under the active cell and reports the code and task ID in the status bar. With no task
        /// cell it shows a different message instead. Any other exception is written to the event
        /// log and the status text is left empty.
        /// </summary>
        private void CopyButtonClicked(object o, System.EventArgs args)
        {
            try
            {
               var cell = GetCurrentSelection();

                slStatusLabel.Text = String.Empty;

                if (cell != null)
                {
                    // Reads the value from the bound DataRow by its fixed column name, not from
                    // the grid cell, so it works even when the layout hides or relabels the
                    // BudgetCodeName column.
                    string txt = (string) ( (DataRowView) dgResult.SelectedRows[0].DataBoundItem ).Row["BudgetCodeName"];
                   
                    try
                    {
                        // Btaw.noTaskValidation is raised only around SetField and lowered again
                        // both on success and on COMException.
                        Btaw.Btaw.noTaskValidation = true;
                        cell.Task.SetField(CustomFields.BudgetCode, txt);
                        Btaw.Btaw.noTaskValidation = false;

                        // The message text is formatted with the code as argument 0 and the task
                        // ID as argument 1.
                        slStatusLabel.Text = String.Format(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Message0100, 1033), txt, cell.Task.ID);
                    }
                    catch (COMException)
                    {
                        Btaw.Btaw.noTaskValidation = false;
                    }
                }
                else
                {
                    slStatusLabel.Text = MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Message0101, 1033);
                }
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Uses the same single-row read as the copy handler and places the BudgetCodeName on the
        /// clipboard.
        /// </summary>
        private void CopyToClipboardButtonClicked(object o, System.EventArgs args)
        {
            string txt = (string) ( (DataRowView) dgResult.SelectedRows[0].DataBoundItem ).Row["BudgetCodeName"];
            Clipboard.SetText(txt);
        }

        #region grid config

        /// <summary>
        /// Finds the layout row whose Name equals the column name (case-sensitive) and returns its
        /// Width, or 200 when none matches. SingleOrDefault throws InvalidOperationException if two
        /// rows share the name; the two helpers below follow the same pattern.
        /// </summary>
        private static int GetColumnWidth(IEnumerable<GridLayoutRow> gridLayout, string columnName)
        {
            return
                gridLayout.Where(g => g.Name.Equals(columnName))
                          .Select(g => g.Width)
                          .DefaultIfEmpty(200)
                          .SingleOrDefault();
        }

        /// <summary>
        /// Falls back to the column name itself when no layout row matches.
        /// </summary>
        private static string GetColumnLabel(IEnumerable<GridLayoutRow> gridLayout, string columnName)
        {
            return
                 gridLayout.Where(g => g.Name.Equals(columnName))
                 .Select(g => g.Label)
                 .DefaultIfEmpty(columnName)
                 .SingleOrDefault();
        }

        /// <summary>
        /// Defaults to visible when no layout row matches.
        /// </summary>
        private static bool GetColumnVisible(IEnumerable<GridLayoutRow> gridLayout, string columnName)
        {
            return
                gridLayout.Where(g => g.Name.Equals(columnName))
                 .Select(g => g.Visible)
                 .DefaultIfEmpty(true)
                 .SingleOrDefault();
        }

        /// <summary>
        /// Adds one text column per recognised layout row in ascending Position order; layout rows
        /// with other names are skipped, and a name listed twice makes the helper lookups throw.
        /// Each column's Name is the localised label while DataPropertyName stays the fixed key,
        /// which is how it binds to CreateDataTable. The default sort column is then matched on
        /// DataPropertyName, ignoring case.
        /// </summary>
        private void ConfigureDataGridColumns(IEnumerable<GridLayoutRow> gridLayout, SettingsRow settings)
        {
            foreach (var column in gridLayout.OrderBy(c => c.Position))
            {
                switch (column.Name)
                {
                    case DataGridColumns.BudgetCodeName:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.BudgetCodeName),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.BudgetCodeName),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.BudgetCodeName),
                                DataPropertyName = DataGridColumns.BudgetCodeName,
                                ValueType = typeof (string)
                            });

                        break;
                    case DataGridColumns.StrategicFile:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.StrategicFile),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.StrategicFile),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.StrategicFile),
                                DataPropertyName = DataGridColumns.StrategicFile,
                                ValueType = typeof (string)
                            });

                        break;
                    case DataGridColumns.TacticalFile:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.TacticalFile),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.TacticalFile),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.TacticalFile),
                                DataPropertyName = DataGridColumns.TacticalFile,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.ActivityCode:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.ActivityCode),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.ActivityCode),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.ActivityCode),
                                DataPropertyName = DataGridColumns.ActivityCode,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.TimeRegistrationStatus:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.TimeRegistrationStatus),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.TimeRegistrationStatus),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.TimeRegistrationStatus),
                                DataPropertyName = DataGridColumns.TimeRegistrationStatus,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.StartDate:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.StartDate),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.StartDate),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.StartDate),
                                DataPropertyName = DataGridColumns.StartDate,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.EndDate:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.EndDate),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.EndDate),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.EndDate),
                                DataPropertyName = DataGridColumns.EndDate,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.Responsible:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.Responsible),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.Responsible),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.Responsible),
                                DataPropertyName = DataGridColumns.Responsible,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.Description:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.Description),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.Description),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.Description),
                                DataPropertyName = DataGridColumns.Description,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.Level:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.Level),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.Level),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.Level),
                                DataPropertyName = DataGridColumns.Level,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.StatusDescription:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.StatusDescription),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.StatusDescription),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.StatusDescription),
                                DataPropertyName = DataGridColumns.StatusDescription,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.StatusPresentation:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.StatusPresentation),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.StatusPresentation),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.StatusPresentation),
                                DataPropertyName = DataGridColumns.StatusPresentation,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.SteeringCommitteeName:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.SteeringCommitteeName),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.SteeringCommitteeName),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.SteeringCommitteeName),
                                DataPropertyName = DataGridColumns.SteeringCommitteeName,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.CheckBudget:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.CheckBudget),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.CheckBudget),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.CheckBudget),
                                DataPropertyName = DataGridColumns.CheckBudget,
                                ValueType = typeof (string)
                            });
                        break;
                    case DataGridColumns.ResourcePlanner:
                        dgResult.Columns.Add(new DataGridViewTextBoxColumn()
                            {
                                Name = GetColumnLabel(gridLayout, DataGridColumns.ResourcePlanner),
                                Width = GetColumnWidth(gridLayout, DataGridColumns.ResourcePlanner),
                                Visible = GetColumnVisible(gridLayout, DataGridColumns.ResourcePlanner),
                                DataPropertyName = DataGridColumns.ResourcePlanner,
                                ValueType = typeof (string)
                            });
                        break;
                }
            }

            // Without settings no default sort is recorded, and DoSearch leaves the bound order
            // unchanged.
            if (settings == null) return;

            foreach (DataGridViewColumn column in dgResult.Columns)
            {
                if (
                    column.DataPropertyName.Equals(settings.DefaultSortColumn, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    _defaultSortColumn = column;
                    // SortType "asc" in any letter case gives Ascending; any other value, such as
                    // "desc", gives Descending.
                    _defaultSortDirection = settings.SortType.Equals("asc", StringComparison.OrdinalIgnoreCase)
                            ? ListSortDirection.Ascending
                            : ListSortDirection.Descending;
                    // The grid has no data yet at construction; DoSearch repeats this sort after
                    // every new DataSource.
                    dgResult.Sort(
                        column,
                        _defaultSortDirection);
                    break;
                }
            }
        }

        #endregion

        #region Label config

        /// <summary>
        /// The fallback row needs a table to be created from, hence the throwaway LabelsDataTable;
        /// the row is never added to it. Returns the row with an exactly matching Name, or the
        /// fallback captioned with the key and visible; duplicate names make SingleOrDefault throw.
        /// </summary>
        private static LabelsRow GetLabel(IEnumerable<LabelsRow> lables, string labelName)
        {
            var emptyLabel = new LabelsDataTable();

            var label = emptyLabel.NewLabelsRow();
            label.Caption = labelName;
            label.Name = labelName;
            label.Visible = true;

            return lables.Where(l => l.Name.Equals(labelName)).DefaultIfEmpty(label).SingleOrDefault();
        }

        /// <summary>
        /// Hiding a field here means disabling its text box while its label still shows the
        /// caption; a whole box collapses only when every one of its fields is hidden. The
        /// groupboxes list holds the boxes below the one being examined, so each removal before a
        /// check limits the shift to boxes beneath it, and grpResult stays in the list throughout.
        /// </summary>
        private void ConfigureLabelsAndControls(IEnumerable<LabelsRow> labels)
        {
            _windowTitle = GetLabel(labels, Labels.WindowTitle).Caption;
            Text = _windowTitle;

            var groupboxes = new List<Control>() {grpTacticalFile, grpStrategicFile, grpResult};

            // top paramenters groupbox.
            var lblStaCombinationLabel = GetLabel(labels, Labels.StaCombination);
            lblStaCombination.Text = lblStaCombinationLabel.Caption;
            // The boxes below move up by the direct-filter box height plus an 8-pixel gap, 47 + 8
            // = 55 with the designed size.
            if(!lblStaCombinationLabel.Visible)
            {
                var height = grpDirectFilter.Size.Height + 8;
                MoveGroupBoxesUp(groupboxes, height);
            }

            // strategic fields groupbox.
            groupboxes.Remove(grpStrategicFile);

            var nameStrategicLabel = GetLabel(labels, Labels.NameStrategic);
            lblNameStrategic.Text = nameStrategicLabel.Caption;
            inpNameStrategic.Enabled = nameStrategicLabel.Visible;

            var descriptionStrategicLabel = GetLabel(labels, Labels.DescriptionStrategic);
            lblDescriptionStrategic.Text = descriptionStrategicLabel.Caption;
            inpDescriptionStrategic.Enabled = descriptionStrategicLabel.Visible;

            var responsiblePlannerLabel = GetLabel(labels, Labels.ResponsiblePlanner);
            lblResponsiblePlanner.Text = responsiblePlannerLabel.Caption;
            inpResponsiblePlanner.Enabled = responsiblePlannerLabel.Visible;

            // With all three strategic fields hidden, the box is hidden and the tactical and
            // result boxes move up by 99 + 8 = 107 pixels.
            if (!nameStrategicLabel.Visible && !descriptionStrategicLabel.Visible && !responsiblePlannerLabel.Visible)
            {
                var height = grpStrategicFile.Size.Height + 8;
                grpStrategicFile.Visible = false;

                MoveGroupBoxesUp(groupboxes, height);
            }

            // tactical group box.
            groupboxes.Remove(grpTacticalFile);

            var nameTacticalLabel = GetLabel(labels, Labels.NameTactical);
            lblNameTactical.Text = nameTacticalLabel.Caption;
            inpNameTactical.Enabled = nameTacticalLabel.Visible;

            var descriptionTacticalLabel = GetLabel(labels, Labels.DescriptionTactical);
            lblDescriptionTactical.Text = descriptionTacticalLabel.Caption;
            inpDescriptionTactical.Enabled = descriptionTacticalLabel.Visible;

            var responsiblePersonLabel = GetLabel(labels, Labels.ResponsiblePerson);
            lblResponsiblePerson.Text = responsiblePersonLabel.Caption;
            inpResponsiblePerson.Enabled = responsiblePersonLabel.Visible;

            var activityCodeLabel = GetLabel(labels, Labels.ActivityCode);
            lblActivityCode.Text = activityCodeLabel.Caption;
            inpActivityCode.Enabled = activityCodeLabel.Visible;

            // With all four tactical fields hidden, only grpResult remains in the list, so it
            // alone moves up by 130 + 8 = 138 pixels, subject to the clamp in MoveGroupBoxesUp.
            if (!activityCodeLabel.Visible && !responsiblePersonLabel.Visible && !descriptionTacticalLabel.Visible &&
                !nameTacticalLabel.Visible)
            {
                var height = grpTacticalFile.Size.Height + 8;
                grpTacticalFile.Visible = false;

                MoveGroupBoxesUp(groupboxes, height);
            }
        }

        /// <summary>
        /// The shift is clamped so grpSearchCriteria never shrinks below 144 pixels. Each listed
        /// control moves up by the shift, the criteria box shrinks by it and grpResult grows by it,
        /// so with grpResult in the list its bottom edge stays put. From the designed 318: 55
        /// leaves 263, 107 leaves 156, then 138 would leave 18, so it is cut to 156 - 144 = 12.
        /// </summary>
        private void MoveGroupBoxesUp(IEnumerable<Control> groupboxes, int height)
        {
            // max height for the group box top.
            if ((grpSearchCriteria.Size.Height-height) < 144)
            {
                height = grpSearchCriteria.Size.Height - 144;
            }

            foreach (var groupbox in groupboxes)
            {
                groupbox.Location = new System.Drawing.Point(groupbox.Location.X, (groupbox.Location.Y - height));
            }

            var gbSize = grpSearchCriteria.Size;
            grpSearchCriteria.Size = new System.Drawing.Size(gbSize.Width, (gbSize.Height - height));

            var rsSize = grpResult.Size;
            grpResult.Size = new System.Drawing.Size(rsSize.Width, rsSize.Height + height);
        }

        #endregion

        /// <summary>
        /// Queries the service with the current filters, cbOpen and the _topResults cap, shows a
        /// count or cap message, rebinds the grid and reapplies the default sort. The call is
        /// synchronous on the UI thread.
        /// </summary>
        private void DoSearch()
        {
            slStatusLabel.Text = "Searching...";
            // Invalidate, Refresh and Update force the strip to paint the text now, since the
            // synchronous call below keeps the message loop from painting it.
            statusStrip1.Invalidate();
            statusStrip1.Refresh();
            statusStrip1.Update();

            var results = BudgetSearchFacade.SearchBudgetCodes(EpmApplication.InstanceUrl,
                                                  _topResults,
                                                  cbOpen.Checked,
                                                  inpStaCombination.Text,
                                                  inpNameStrategic.Text,
                                                  inpNameTactical.Text,
                                                  inpActivityCode.Text,
                                                  inpDescriptionTactical.Text,
                                                  inpDescriptionStrategic.Text,
                                                  inpResponsiblePlanner.Text,
                                                  inpResponsiblePerson.Text);

            // Fewer rows than the cap means the whole result fits, so Message0102 shows the actual
            // count; otherwise Message0103 shows the cap. With a cap of 100, 37 rows report 37 and
            // 100 rows report the 100 limit; with a cap of 0 the second message is always chosen.
            if (results.Count < _topResults)
            {
                var msg = MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Message0102,
                                                              1033);

                slStatusLabel.Text = String.Format(msg, results.Count);
            }
            else
            {
                var msg = MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Message0103,
                                                              1033);

                slStatusLabel.Text = String.Format(msg, _topResults);
            }

            // A new DataTable replaces the old binding and drops any sort the user applied, so the
            // default sort is applied again.
            dgResult.DataSource = CreateDataTable(results);

            if (_defaultSortColumn != null)
                dgResult.Sort(_defaultSortColumn, _defaultSortDirection);
        }

        /// <summary>
        /// Column names match the grid's DataPropertyName values; binding is by name, so the order
        /// here need not match the grid's column order. Null input returns the empty schema, which
        /// the Clear handler binds.
        /// </summary>
        private static DataTable CreateDataTable(IEnumerable<BudgetCodeRow> data)
        {
            var dt = new DataTable();

            dt.Columns.Add(DataGridColumns.BudgetCodeName, typeof(String));
            dt.Columns.Add(DataGridColumns.StrategicFile, typeof(String));
            dt.Columns.Add(DataGridColumns.TacticalFile, typeof(String));
            dt.Columns.Add(DataGridColumns.ActivityCode, typeof(String));
            dt.Columns.Add(DataGridColumns.TimeRegistrationStatus, typeof(String));
            dt.Columns.Add(DataGridColumns.StartDate, typeof(String));
            dt.Columns.Add(DataGridColumns.EndDate, typeof(String));
            dt.Columns.Add(DataGridColumns.Responsible, typeof(String));
            dt.Columns.Add(DataGridColumns.Level, typeof(String));
            dt.Columns.Add(DataGridColumns.Description, typeof(String));
            dt.Columns.Add(DataGridColumns.SteeringCommitteeName, typeof(String));
            dt.Columns.Add(DataGridColumns.StatusDescription, typeof(String));
            dt.Columns.Add(DataGridColumns.StatusPresentation, typeof(String));
            dt.Columns.Add(DataGridColumns.CheckBudget, typeof(String));
            dt.Columns.Add(DataGridColumns.ResourcePlanner, typeof(String));

            if (data == null) return dt;

            foreach (var r in data)
            {
                // The code is split on dots: "S1.T2.A3" fills StrategicFile S1, TacticalFile T2
                // and ActivityCode A3, while "S1" fills only StrategicFile; parts after the third
                // are not shown. Split returns at least one element, so the first part is always
                // present.
                var split = r.BudgetCodeName.Split('.');

                // Values are passed by position and must follow the column order added above;
                // every null field becomes an empty string, and dates and level become text
                // through ToString.
                dt.Rows.Add(
                         r.BudgetCodeName,
                         (split.Count() >= 1 ? split[0] : string.Empty),
                         (split.Count() >= 2 ? split[1] : string.Empty),
                         (split.Count() >= 3 ? split[2] : string.Empty),
                         (r.IsTimeRegistrationStatusNull() ? string.Empty : r.TimeRegistrationStatus),
                         (r.IsStartDateNull() ? string.Empty : r.StartDate.ToString()),
                         (r.IsEndDateNull() ? string.Empty : r.EndDate.ToString()),
                         (r.IsResponsibleNull() ? string.Empty : r.Responsible),
                         (r.IsLevelNull() ? string.Empty : r.Level.ToString()),
                         (r.IsDescriptionNull() ? string.Empty : r.Description),
                         (r.IsSteeringCommitteeNameNull() ? string.Empty : r.SteeringCommitteeName),
                         (r.IsStatusDescriptionNull() ? string.Empty : r.StatusDescription),
                         (r.IsStatusPresentationNull() ? string.Empty : r.StatusPresentation),
                         (r.IsCheckBudgetNull() ? string.Empty : r.CheckBudget),
                         (r.IsResourcePlannerNull() ? string.Empty : r.ResourcePlanner)
                        );
            }

            return dt;
        }

        /// <summary>
        /// Attached to Load in InitializeComponent; its body is empty.
        /// </summary>
        private void SearchSTA_Load(object sender, EventArgs e)
        {

        }
    }
}
