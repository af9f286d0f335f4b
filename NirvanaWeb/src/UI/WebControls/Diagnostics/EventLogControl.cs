/*
 * Builds a diagnostics panel that shows the current logging severity and lets the user change it.
 * It also lists event log entries, filtered by log, source, date range and entry type, in a
 * pageable grid, and shows the full message of a clicked row below the grid. CreateChildControls
 * lays out a filter table and a grid table, and binds the grid through an ObjectDataSource that
 * calls back into this same control instance. The filter criteria, the fetched entries and the
 * size limits all live in one serializable object that is kept as control state. The filter button
 * copies the inputs into the criteria, drops the cached entries and rebinds, which runs a fresh
 * DiagnosticsManager query.
 */
using System;
using Nirvana.Web.Resources;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Nirvana.Core.Diagnostics;

namespace Nirvana.Web.UI.WebControls.Diagnostics
{
    /// <summary>
    /// 用于显示当前日志配置的设置以及过滤条件
    /// </summary>
    [ToolboxData("<{0}:EventLogControl runat=server></{0}:EventLogControl>")]
    public class EventLogControl : CompositeControl
    {
        #region 成员变量
        /// <summary>
        /// Everything that must survive postbacks. SaveControlState and LoadControlState save and
        /// restore it as one object, so every field must be serializable, including the entry
        /// objects inside EventLogEntries.
        /// </summary>
        [Serializable]
        private class EventLogControlState
        {
            public EventLogSearchCriteria SearchCriteria { get; set; }
            /// <summary>
            /// Cached result of the last query. Null means not fetched yet, and makes the
            /// EventLogEntries getter query again.
            /// </summary>
            public ICollection<IEventLogInfo> EventLogEntries;

            /// <summary>
            /// Nullable so the property getters can tell an unset value from a set one and store
            /// their defaults of 100 and 250 on first read.
            /// </summary>
            public int? MaxErrorMessageTextLength;
            public int? MaxRecordCount;
        }

        /// <summary>
        /// Values passed to DiagnosticsManager.GetEventLogInfoList. UpdateCriteria sets a date to
        /// null when its box is empty, and sets the type to null when no type is chosen.
        /// </summary>
        [Serializable]
        internal class EventLogSearchCriteria
        {
            public DateTime? FromDate { get; set; }
            public DateTime? ToDate { get; set; }
            public EventLogEntryType? EventLogEntryType { get; set; }

            public string LogName { get; set; }
            public string SourceName { get; set; }
        }

        private EventLogControlState _controlState = new EventLogControlState();

        /// <summary>
        /// Accepts hours 0–23, where hours 0–9 may be written with one digit, and two-digit minutes
        /// 00–59, e.g. "7:05" or "23:59". UpdateCriteria passes the accepted text to
        /// TimeSpan.Parse.
        /// </summary>
        protected const string TimeValidationExpression = @"([0-1]?\d|2[0-3]):([0-5]\d)";

        /// <summary>
        /// Child controls are kept as fields so the click handlers and UpdateCriteria can read them
        /// after CreateChildControls has built them.
        /// </summary>
        protected DropDownList SeverityFilterDropDownList;
        protected TextBox SourceTextBox;
        protected DateTextBox FromDateTextBox;
        protected TypedTextBox FromTimeTextBox;
        protected DateTextBox ToDateTextBox;
        protected TypedTextBox ToTimeTextBox;
        protected DropDownList TypeDropDownList;
        protected HoverGrid EventLogHoverGrid;
        protected TextBox ErrorDetailTextBox;
        #endregion

        #region 属性
        /// <summary>
        /// Limit for the grid's message column. CreateDataFields reads it while building the
        /// columns, so a new value only takes effect if it is set before the child controls are
        /// created.
        /// </summary>
        public int MaxErrorMessageTextLength
        {
            get
            {
                // On first read the default of 100 is stored in the state object, so it is saved
                // with the rest of the control state.
                if (_controlState.MaxErrorMessageTextLength == null)
                {
                    _controlState.MaxErrorMessageTextLength = 100;
                }

                return _controlState.MaxErrorMessageTextLength.Value;
            }
            set
            {
                _controlState.MaxErrorMessageTextLength = value;
            }
        }

        /// <summary>
        /// Upper bound on the entries requested from DiagnosticsManager. It is read only when
        /// EventLogEntries runs a query.
        /// </summary>
        public int MaxRecordCount
        {
            get
            {
                if (_controlState.MaxRecordCount == null)
                {
                    _controlState.MaxRecordCount = 250; // 默认最大显示记录数量
                }

                return _controlState.MaxRecordCount.Value;
            }
            set
            {
                _controlState.MaxRecordCount = value;
            }
        }

        /// <summary>
        /// Built once from the settings of the "EventLog" trace listener and then carried in
        /// control state. Example: a listener with no "log" attribute and no "source" attribute,
        /// but with initializeData set, gives LogName "Application" and SourceName equal to
        /// initializeData.
        /// </summary>
        internal EventLogSearchCriteria SearchCriteria
        {
            get
            {
                if (_controlState.SearchCriteria == null)
                {
                    string logName = DiagnosticsManager.GetTraceListenerInfo("EventLog", "log"); ;
                    string source = DiagnosticsManager.GetTraceListenerInfo("EventLog", "source");

                    // When no source attribute is configured, the listener's initializeData is
                    // used as the source.
                    if (string.IsNullOrEmpty(source))
                    {
                        source = DiagnosticsManager.GetTraceListenerInfo("EventLog", "initializeData");
                    }

                    _controlState.SearchCriteria = new EventLogSearchCriteria();
                    _controlState.SearchCriteria.LogName = string.IsNullOrEmpty(logName) ? "Application" : logName;
                    _controlState.SearchCriteria.SourceName = source;
                }

                return _controlState.SearchCriteria;
            }
        }

        /// <summary>
        /// Runs the query only when the cache is null, which happens on the first binding and after
        /// filterRefreshButton_Click clears it. Row clicks reuse the cached list, so the data keys
        /// match the same entries.
        /// </summary>
        internal ICollection<IEventLogInfo> EventLogEntries
        {
            get
            {
                if (_controlState.EventLogEntries == null)
                {
                    EventLogSearchCriteria criteria = this.SearchCriteria;
                    _controlState.EventLogEntries = DiagnosticsManager.GetEventLogInfoList(
                        criteria.LogName,
                        criteria.SourceName,
                        criteria.FromDate,
                        criteria.ToDate,
                        criteria.EventLogEntryType,
                        this.MaxRecordCount);
                }

                return _controlState.EventLogEntries;
            }
        }

        /// <summary>
        /// Name of the current logging level. CreateSeverityFilter compares it with the drop-down
        /// values, which are SourceLevels member names.
        /// </summary>
        internal string LoggingServerity
        {
            get
            {
                return DiagnosticsManager.GetCurrentLoggingServerity().ToString();
            }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 创建子控件
        /// </summary>
        protected override void CreateChildControls()
        {
            // 创建过滤条件表格
            HtmlTable filterCriteriaTable = DiagnosticControlUtil.CreateGroupViewTable("FilterCriteriaTable");
            this.Controls.Add(filterCriteriaTable);

            DiagnosticControlUtil.CreateGroupViewHeader(filterCriteriaTable, DiagnosticResource.SeverityFilter);

            CreateSeverityFilter(filterCriteriaTable);

            DiagnosticControlUtil.CreateLineBreak(filterCriteriaTable);
            DiagnosticControlUtil.CreateGroupViewHeader(filterCriteriaTable, DiagnosticResource.FilterCriteria);

            // The log and source rows read SearchCriteria, so the criteria already exist before
            // the grid binds.
            CreateFilterLog(filterCriteriaTable);
            CreateFilterSource(filterCriteriaTable);
            this.CreateFilterFromDate(filterCriteriaTable);
            this.CreateFilterToDate(filterCriteriaTable);
            CreateFilterType(filterCriteriaTable);
            CreateFilterButton(filterCriteriaTable);

            DiagnosticControlUtil.CreateLineBreak(filterCriteriaTable);

            // 创建用于显示错误日志的过滤表格
            HtmlTable filterGridTable = DiagnosticControlUtil.CreateGroupViewTable("FilterGridTable");
            this.Controls.Add(filterGridTable);

            // The binding inside CreateFilterGrid is what triggers the first event log query.
            CreateFilterGrid(filterGridTable);
            DiagnosticControlUtil.CreateLineBreak(filterGridTable);
            CreateErrorDetailText(filterGridTable);
        }

        protected virtual  void CreateSeverityFilter(HtmlTable filterCriteriaTable)
        {
            HtmlTableRow logSeverityMessageRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(logSeverityMessageRow);

            DiagnosticControlUtil.CreateLabel(logSeverityMessageRow, "LogSeverityMessage", DiagnosticResource.LogSeverityMessage);

            HtmlTableCell applyDropDownListCell = new HtmlTableCell();
            logSeverityMessageRow.Cells.Add(applyDropDownListCell);

            this.SeverityFilterDropDownList = new DropDownList();
            this.SeverityFilterDropDownList.ID = "SeverityFilterDropDownList";
            applyDropDownListCell.Controls.Add(this.SeverityFilterDropDownList);

            // Item values are SourceLevels names, so applyButton_Click can turn the selection back
            // into the enum with Enum.Parse. Only the item texts come from resources.
            this.SeverityFilterDropDownList.Items.Add(new ListItem(DiagnosticResource.ErrorOnly, SourceLevels.Error.ToString()));
            this.SeverityFilterDropDownList.Items.Add(new ListItem(DiagnosticResource.WarningAndError, SourceLevels.Warning.ToString()));
            this.SeverityFilterDropDownList.Items.Add(new ListItem(DiagnosticResource.All, SourceLevels.Information.ToString()));

            // Preselects the level now in force. It can only match one of the three values Error,
            // Warning or Information.
            this.SeverityFilterDropDownList.SelectedValue = this.LoggingServerity;

            HtmlTableRow applyRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(applyRow);

            applyRow.Cells.Add(new HtmlTableCell());
            HtmlTableCell applyButtonCell = new HtmlTableCell();
            applyRow.Cells.Add(applyButtonCell);

            Button applyButton = new Button();
            applyButton.ID = "ApplyButton";
            applyButton.Text = DiagnosticResource.Apply;
            // Apply changes only the logging severity through DiagnosticsManager. It leaves the
            // filter and the grid as they are.
            applyButton.Click += new EventHandler(applyButton_Click);
            applyButtonCell.Controls.Add(applyButton);
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // The selected value is always one of the three names added in CreateSeverityFilter,
            // so the parse has a known set of inputs.
            SourceLevels severity = (SourceLevels)Enum.Parse(typeof(SourceLevels), this.SeverityFilterDropDownList.SelectedValue);
            DiagnosticsManager.SetCurrentLoggingServerity(severity);
        }

        protected virtual void CreateFilterLog(HtmlTable filterCriteriaTable)
        {
            HtmlTableRow filterLogRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(filterLogRow);

            DiagnosticControlUtil.CreateLabel(filterLogRow, "LogLabel", DiagnosticResource.Log);

            HtmlTableCell logTextBoxCell = new HtmlTableCell();
            filterLogRow.Cells.Add(logTextBoxCell);

            TextBox logTextBox = new TextBox();
            logTextBox.ID = "LogTextBox";
            // The log name is display-only. It comes from SearchCriteria and is not read back by
            // UpdateCriteria.
            logTextBox.ReadOnly = true;
            logTextBox.Value = this.SearchCriteria.LogName;
            logTextBoxCell.Controls.Add(logTextBox);
        }

        protected virtual void CreateFilterSource(HtmlTable filterCriteriaTable)
        {
            HtmlTableRow filterSourceRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(filterSourceRow);            

            DiagnosticControlUtil.CreateLabel(filterSourceRow, "SourceLabel", DiagnosticResource.Source);

            HtmlTableCell sourceTextBoxCell = new HtmlTableCell();
            filterSourceRow.Cells.Add(sourceTextBoxCell);

            this.SourceTextBox = new TextBox();
            this.SourceTextBox.ID = "SourceTextBox";
            // The source is display-only as well. UpdateCriteria leaves SourceName as configured.
            this.SourceTextBox.ReadOnly = true;
            this.SourceTextBox.Value = this.SearchCriteria.SourceName;
            sourceTextBoxCell.Controls.Add(this.SourceTextBox);            
        }

        protected virtual void CreateFilterFromDate(HtmlTable filterCriteriaTable)
        {
            HtmlTableRow filterFromDateRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(filterFromDateRow);

            DiagnosticControlUtil.CreateLabel(filterFromDateRow, "FromDateLabel", DiagnosticResource.LogFrom);

            HtmlTableCell fromDateTextBoxCell = new HtmlTableCell();
            filterFromDateRow.Cells.Add(fromDateTextBoxCell);
            fromDateTextBoxCell.Style.Add(HtmlTextWriterStyle.Width, "200px");

            this.FromDateTextBox = new DateTextBox();
            this.FromDateTextBox.ID = "FromDateTextBox";
            fromDateTextBoxCell.Controls.Add(FromDateTextBox);            

            DiagnosticControlUtil.CreateLabel(filterFromDateRow, "FromTimeLabel", DiagnosticResource.TimeWithFormat);

            HtmlTableCell fromTimeTextBoxCell = new HtmlTableCell();
            filterFromDateRow.Cells.Add(fromTimeTextBoxCell);

            this.FromTimeTextBox = new TypedTextBox();
            this.FromTimeTextBox.ID = "FromTimeTextBox";
            // UpdateCriteria uses a time only when the date box on the same row is filled in.
            this.FromTimeTextBox.RegexValidationExpression = TimeValidationExpression;
            this.FromTimeTextBox.Name = DiagnosticResource.Time;
            fromTimeTextBoxCell.Controls.Add(FromTimeTextBox);            
        }

        protected virtual void CreateFilterToDate(HtmlTable filterCriteriaTable)
        {
            HtmlTableRow filterToDateRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(filterToDateRow);

            DiagnosticControlUtil.CreateLabel(filterToDateRow, "ToDateLabel", DiagnosticResource.LogTill);

            HtmlTableCell toDateTextBoxCell = new HtmlTableCell();
            filterToDateRow.Cells.Add(toDateTextBoxCell);

            this.ToDateTextBox = new DateTextBox();
            this.ToDateTextBox.ID = "ToDateTextBox";
            toDateTextBoxCell.Controls.Add(ToDateTextBox);            

            DiagnosticControlUtil.CreateLabel(filterToDateRow, "ToTimeLabel", DiagnosticResource.TimeWithFormat);

            HtmlTableCell toTimeTextBoxCell = new HtmlTableCell();
            filterToDateRow.Cells.Add(toTimeTextBoxCell);

            this.ToTimeTextBox = new TypedTextBox();
            this.ToTimeTextBox.ID = "ToTimeTextBox";
            this.ToTimeTextBox.RegexValidationExpression = TimeValidationExpression;
            this.ToTimeTextBox.Name = DiagnosticResource.Time;
            toTimeTextBoxCell.Controls.Add(ToTimeTextBox);            
        }

        protected virtual void CreateFilterType(HtmlTable filterCriteriaTable)
        {
            HtmlTableRow filterTypeRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(filterTypeRow);

            DiagnosticControlUtil.CreateLabel(filterTypeRow, "TypeLabel", DiagnosticResource.Type);

            HtmlTableCell typeDropDownListCell = new HtmlTableCell();
            filterTypeRow.Cells.Add(typeDropDownListCell);

            this.TypeDropDownList = new DropDownList();
            this.TypeDropDownList.ID = "TypeDropDownList";                        
            typeDropDownListCell.Controls.Add(TypeDropDownList);

            // Only these three entry types are offered as filters.
            EventLogEntryType[] types = new EventLogEntryType[] 
            {
                EventLogEntryType.Error, 
                EventLogEntryType.Warning, 
                EventLogEntryType.Information
            };

            foreach (EventLogEntryType type in types)
            {                
                TypeDropDownList.Items.Add(new ListItem(type.ToString(), type.ToString()));
            }

            // The empty first item at index 0 stands for any type. UpdateCriteria treats
            // SelectedIndex 0 as no type filter, so the real types start at index 1.
            TypeDropDownList.Items.Insert(0, string.Empty);
        }

        protected virtual void CreateFilterButton(HtmlTable filterCriteriaTable)
        {
            HtmlTableRow applyRow = new HtmlTableRow();
            filterCriteriaTable.Rows.Add(applyRow);

            applyRow.Cells.Add(new HtmlTableCell());
            HtmlTableCell applyButtonCell = new HtmlTableCell();
            applyRow.Cells.Add(applyButtonCell);
            
            Button filterRefreshButton = new Button();
            filterRefreshButton.ID = "FilterRefreshButton";
            filterRefreshButton.Text = DiagnosticResource.FilterRefresh;
            // The refresh handler rebuilds the criteria and queries again; see
            // filterRefreshButton_Click.
            filterRefreshButton.Click += new EventHandler(filterRefreshButton_Click);
            applyButtonCell.Controls.Add(filterRefreshButton);            
        }

        protected virtual void CreateFilterGrid(HtmlTable filterGridTable)
        {
            DiagnosticControlUtil.CreateGroupViewHeader(filterGridTable, DiagnosticResource.EventLog);

            HtmlTableRow gridRow = new HtmlTableRow();
            filterGridTable.Rows.Add(gridRow);

            HtmlTableCell gridCell = new HtmlTableCell();
            gridRow.Cells.Add(gridCell);

            this.EventLogHoverGrid = new HoverGrid();
            this.EventLogHoverGrid.ID = "EventLogHoverGrid";
            this.EventLogHoverGrid.CssClass = "gridview";
            this.EventLogHoverGrid.AutoGenerateColumns = false;
            this.EventLogHoverGrid.EnableHoverHighlight = true;
            this.EventLogHoverGrid.EnableRowClick = true;
            this.EventLogHoverGrid.AllowPaging = true;
            this.EventLogHoverGrid.AllowSorting = true;
            // The grid width follows the control's own Width.
            this.EventLogHoverGrid.Width = this.Width;
            // A row click fills ErrorDetailTextBox with the full message of the clicked entry.
            this.EventLogHoverGrid.RowClicked += new HoverGrid.RowClickedEventHandler(eventLogHoverGrid_RowClicked);
            gridCell.Controls.Add(this.EventLogHoverGrid);
            
            // 数据源
            ObjectDataSource eventLogObjectDataSource = new ObjectDataSource();
            eventLogObjectDataSource.ID = "EventLogObjectDataSource";
            // ObjectDataSource would otherwise create a new instance of TypeName. The
            // ObjectCreating handler below supplies this control instead, so the select sees the
            // current control state and the cached entries.
            eventLogObjectDataSource.TypeName = this.GetType().FullName;
            // Called by name through reflection, so renaming LoadEventLogEntries would only fail
            // at run time.
            eventLogObjectDataSource.SelectMethod = "LoadEventLogEntries";
            eventLogObjectDataSource.ObjectCreating += new ObjectDataSourceObjectEventHandler((sender, e) =>
            {
                e.ObjectInstance = this;
            });
            eventLogObjectDataSource.ObjectDisposing += new ObjectDataSourceDisposingEventHandler((sender, e) =>
            { 
                // 控件为服务器控件，不能Dispose
                e.Cancel = true;
            });

            this.Controls.Add(eventLogObjectDataSource);

            // 绑定数据源
            if (this.DesignMode == false)
            {
                // Columns are defined before DataSourceID is set, so the first bind already has
                // them. This block is skipped in design mode so the designer runs no event log
                // query.
                this.CreateDataFields();
                this.EventLogHoverGrid.DataSourceID = eventLogObjectDataSource.ID;
                this.EventLogHoverGrid.DataBind();
            }
        }

        private void CreateDataFields()
        {
            // EntryId becomes the data key that eventLogHoverGrid_RowClicked reads and casts to
            // int.
            this.EventLogHoverGrid.DataKeyNames = new string[] { "EntryId" };

            DiagnosticControlUtil.AppendEvenLogImageField(EventLogHoverGrid, "EntryType", string.Empty);
            DiagnosticControlUtil.AppendBoundField(this.EventLogHoverGrid, "EntryType", DiagnosticResource.Type);
            // TimeGenerated is bound twice: "{0:d}" gives the short date and "{0:t}" the short
            // time, both in the current culture.
            DiagnosticControlUtil.AppendBoundField(this.EventLogHoverGrid, "TimeGenerated", DiagnosticResource.Date).DataFormatString = "{0:d}";
            DiagnosticControlUtil.AppendBoundField(this.EventLogHoverGrid, "TimeGenerated", DiagnosticResource.Time).DataFormatString = "{0:t}";
            // The message column is limited by MaxErrorMessageTextLength. The full text appears in
            // ErrorDetailTextBox when a row is clicked.
            DiagnosticControlUtil.AppendRestrictTextField(this.EventLogHoverGrid, "Message", DiagnosticResource.Description, this.MaxErrorMessageTextLength);
        }

        protected virtual void CreateErrorDetailText(HtmlTable filterGridTable)
        {
            DiagnosticControlUtil.CreateGroupViewHeader(filterGridTable, DiagnosticResource.SelectedErrorText);

            HtmlTableRow gridRow = new HtmlTableRow();
            filterGridTable.Rows.Add(gridRow);

            HtmlTableCell gridCell = new HtmlTableCell();
            gridRow.Cells.Add(gridCell);

            this.ErrorDetailTextBox = new TextBox();
            this.ErrorDetailTextBox.ID = "ErrorDetailTextBox";
            // Multi-line, read-only box that receives the HTML-encoded message of the clicked row.
            this.ErrorDetailTextBox.NumberOfLines = 10;
            this.ErrorDetailTextBox.ReadOnly = true;
            gridCell.Controls.Add(this.ErrorDetailTextBox);
        }

        /// <summary>
        /// Select method of the grid's ObjectDataSource. It returns the cached entries and queries
        /// only if the cache was cleared.
        /// </summary>
        public object LoadEventLogEntries()
        {
            return this.EventLogEntries;
        }

        /// <summary>
        /// Copies the date, time and type inputs into SearchCriteria. The log and source stay as
        /// configured.
        /// </summary>
        private void UpdateCriteria()
        {
            EventLogSearchCriteria criteria = this.SearchCriteria;

            if (FromDateTextBox.IsEmpty == false)
            {
                criteria.FromDate = FromDateTextBox.Value;
                if (FromTimeTextBox.IsEmpty == false)
                {
                    // Date part plus the typed time. For example, "8:05" gives 08:05:00 on the
                    // chosen day.
                    criteria.FromDate = criteria.FromDate.Value.Date.Add(TimeSpan.Parse(FromTimeTextBox.Value.ToString()));
                }
                else
                {
                    // Without a time, the range starts at midnight of the chosen day.
                    criteria.FromDate = criteria.FromDate.Value.Date;
                }
            }
            else
            {
                criteria.FromDate = null;
                // The time box is cleared too, so a time never stays on screen without its date.
                FromTimeTextBox.Value = string.Empty;
            }

            if (ToDateTextBox.IsEmpty == false)
            {
                criteria.ToDate = ToDateTextBox.Value;
                if (ToTimeTextBox.IsEmpty == false)
                {
                    // Appending ":59.99" makes the end cover the whole minute, so "17:30" becomes
                    // 17:30:59.99.
                    criteria.ToDate = criteria.ToDate.Value.Date.Add(TimeSpan.Parse(ToTimeTextBox.Value.ToString() + ":59.99"));
                }
                else
                {
                    // Without a time, the end is 23:59:59 of the chosen day, covering the day up
                    // to its last whole second.
                    criteria.ToDate = criteria.ToDate.Value.Date.Add(new TimeSpan(23, 59, 59));
                }
            }
            else
            {
                criteria.ToDate = null;
                ToTimeTextBox.Value = string.Empty;
            }

            // Index 0 is the empty any-type item.
            if (TypeDropDownList.SelectedIndex > 0)
            {
                criteria.EventLogEntryType = (EventLogEntryType)Enum.Parse(typeof(EventLogEntryType), TypeDropDownList.SelectedValue);
            }
            else
            {
                criteria.EventLogEntryType = null;
            }
        }

        private void eventLogHoverGrid_RowClicked(object sender, GridViewRowClickedEventArgs e)
        {
            // DataKeys is indexed by row position within the current page, which matches the
            // clicked row's RowIndex. The key holds EntryId as an int.
            int entryId = (int)EventLogHoverGrid.DataKeys[e.Row.RowIndex].Value;
            // Cleared first, so a row with no matching entry or an empty message leaves the box
            // empty.
            this.ErrorDetailTextBox.ClearValue();

            // Searches the cached list instead of querying again, so the entry matches the rows as
            // displayed.
            ICollection<IEventLogInfo> eventLogEntries = this.EventLogEntries;
            if (eventLogEntries != null)
            {
                IEventLogInfo eventLogInfo = eventLogEntries.FirstOrDefault(eli => eli.EntryId == entryId);

                if (eventLogInfo != null && string.IsNullOrEmpty(eventLogInfo.Message) == false)
                {
                    this.ErrorDetailTextBox.Value = HttpUtility.HtmlEncode(eventLogInfo.Message);
                }
            }
        }

        /// <summary>
        /// Order matters: the criteria are updated before the cache is cleared and the grid
        /// rebinds, so the new query uses the new filters.
        /// </summary>
        private void filterRefreshButton_Click(object sender, EventArgs e)
        {
            this.UpdateCriteria();
            _controlState.EventLogEntries = null;
            EventLogHoverGrid.DataBind();
            EventLogHoverGrid.ResetPageIndex();
            // Detail text from the previous result no longer matches the grid, so it is cleared.
            ErrorDetailTextBox.ClearValue();            
        }
        #endregion

        #region 构造方法
        protected override void OnInit(EventArgs e)
        {
            // Registration makes the page call LoadControlState and SaveControlState for this
            // control.
            this.Page.RegisterRequiresControlState(this);
            base.OnInit(e);
        }

        protected override void LoadControlState(object savedState)
        {
            // Replaces the whole state object, including the cached entries and the criteria, with
            // the one saved on the previous request.
            _controlState = (EventLogControlState)savedState;
        }

        protected override object SaveControlState()
        {
            return _controlState;
        }
        #endregion
    }
}
