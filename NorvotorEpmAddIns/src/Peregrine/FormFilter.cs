/*
 * Lets the user build, store and apply a row-based filter in a grid whose rows hold a connector,
 * opening bracket, field, operator, value and closing bracket. The combo box lists saved filters
 * from one shared Filter entity. Selecting a filter loads that entity and rebuilds the grid from
 * its '@'- and '|'-delimited grid string. Saving turns the grid back into that string and into an
 * SQL condition. Cells that still need input are painted LightGray, and both save and apply refuse
 * to proceed while any gray cell remains. Apply passes the SQL text and the selected filter id to
 * the OnApply subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Norvotor.Epm.BusinessEntities;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Peregrine;
using Norvotor.Epm.AddIns.Peregrine;
using Miscellaneous = Norvotor.Epm.Common.Miscellaneous;

namespace Norvotor.Epm.Addins.Peregrine
{
    public partial class FormFilter : Form
    {
        /// <summary>
        /// Filter fields keyed by TableName, which is the value stored in col_filterfields cells.
        /// FilterField is shown to the user, and DataType holds a type name such as "System.String"
        /// that drives operator choice and value formatting.
        /// </summary>
        private DataView _filterFields;
        /// <summary>
        /// Operators of the "LOGIC" group, with their DataType, display value and
        /// SurroundWithJokers flag. Both operator binding sources sit over this one view.
        /// </summary>
        private DataView _dvOperators;
        /// <summary>
        /// Default operator list for the whole col_operators column, always filtered to
        /// DataType='ALL'.
        /// </summary>
        private BindingSource _bindingSourceOperatorColum;
        /// <summary>
        /// Operator list that is filtered to one data type while an operator cell is being edited,
        /// then swapped back out in DG_filter_CellEndEdit.
        /// </summary>
        private BindingSource _bindingSourceOperatorCell;
        /// <summary>
        /// The single Filter entity the form loads into, saves, updates, deletes and hands to the
        /// copy dialog. Whatever filter was last selected is what save and delete act on.
        /// </summary>
        private readonly Filter _filter;
        /// <summary>
        /// Set true after a save or update so the caller can tell the stored filters changed while
        /// the form was open.
        /// </summary>
        private bool _filterChanged;
        /// <summary>
        /// Scratch array of six cell values in grid column order, filled by AddToParams and used by
        /// the up and down moves to re-insert a row.
        /// </summary>
        private object[] _params;
        /// <summary>
        /// Read by the caller after the form closes to decide whether the saved filters need
        /// reloading.
        /// </summary>
        public bool FilterChanged
        {
            get
            { return _filterChanged; }
        }

        /// <summary>
        /// InitializeComponent must run before Init, because Init binds and translates the
        /// designer-created controls.
        /// </summary>
        public FormFilter()
        {
            InitializeComponent();
            _filter = new Filter();
            Init();
        }

        /// <summary>
        /// Setting SelectedIndex fires CB_filterSelectionChanged, so this loads the chosen filter
        /// into the grid. The index must be -1 or within the combo's item range.
        /// </summary>
        public void SetSelectedFitler(int index)
        {

            cmbFilter.SelectedIndex = index;

        }

        /// <summary>
        /// The order matters: the data views must exist before CreateOperatorDataSources wraps
        /// them, and CreateGrid binds columns to those sources. If any step throws, the error is
        /// only logged and the form stays partly set up.
        /// </summary>
        private void Init()
        {
            try
            {
                _filterFields = new DataView(_filter.LoadFilterFields());
                _dvOperators = new DataView(_filter.LoadFilterOperators("LOGIC"));

                CreateOperatorDataSources();
                TranslateControls();
                BindControls();
                CreateGrid();
                SetReadWritePolicy();
            }
            catch (Exception error)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, error);
            }
        }

        /// <summary>
        /// Both binding sources share _dvOperators. The column source keeps the DataType='ALL'
        /// filter, while the cell source gets a per-type filter at edit time.
        /// </summary>
        private void CreateOperatorDataSources()
        { 
            _bindingSourceOperatorColum = new BindingSource();
            _bindingSourceOperatorCell = new BindingSource();
       	    _bindingSourceOperatorColum.DataSource = _dvOperators;
	        _bindingSourceOperatorColum.Filter = "DataType='ALL'";
	        _bindingSourceOperatorCell.DataSource = _dvOperators;

           
	     }

        /// <summary>
        /// Replaces the designer's placeholder captions with texts looked up by key from
        /// PeregrineController.
        /// </summary>
        private void TranslateControls()
        {
           
            groupBoxFilter.Text = PeregrineController.GetTranslation("groupBoxFilter");
                      
            lblName.Text   = PeregrineController.GetTranslation("LBL_name");
            btnNew.Text    = PeregrineController.GetTranslation("BTN_new");
            btnDelete.Text = PeregrineController.GetTranslation("BTN_delete");
            btnSave.Text   = PeregrineController.GetTranslation("BTN_save");
            btnSaveAs.Text = PeregrineController.GetTranslation("BTN_saveas");
            btnInsertRow.Text = PeregrineController.GetTranslation("BTN_insertrow");
            btnDeleteRow.Text = PeregrineController.GetTranslation("BTN_deleterow");
            btnApply.Text  = PeregrineController.GetTranslation("BTN_apply");
            btnCancel.Text = PeregrineController.GetTranslation("BTN_cancel");
            btnPreview.Text = PeregrineController.GetTranslation("BTN_preview");

            Text  = PeregrineController.GetTranslation("TextFormFilter");
        }

        /// <summary>
        /// In a read-only project the controls that write stored filters are disabled.
        /// SetControlsState applies the same rule again whenever the selection changes.
        /// </summary>
        private void SetReadWritePolicy()
        {
            if (EpmApplication.ActiveProject.ReadOnly)
            {
                btnDelete.Enabled = false;
                btnSave.Enabled = false;
                btnSaveAs.Enabled = false;
            }
        }


        private void BindControls()
        {
            BindCBfilter();
        }

        /// <summary>
        /// Rebinds the saved-filter list while keeping the previous selection position. Any failure
        /// reading SelectedIndex falls back to -1.
        /// </summary>
        private void BindCBfilter()
        {
            int selindex;
            try
            {
                selindex = cmbFilter.SelectedIndex;
            }

            catch
            {
                selindex = -1;
            }
            // The handler is detached during rebinding so that assigning DataSource does not run
            // SetControlsState against a half-bound list.
            cmbFilter.SelectedValueChanged -= CB_filterSelectionChanged;
            cmbFilter.DisplayMember = "TBSTRING";
            cmbFilter.ValueMember = "FilterListID";
            cmbFilter.DataSource = _filter.GetSourceForCBBox(40);
            cmbFilter.SelectedValueChanged  += CB_filterSelectionChanged;
            // Going through -1 first makes the final assignment raise SelectedValueChanged even
            // when selindex equals the index set by binding, so the grid and buttons are
            // refreshed.
            cmbFilter.SelectedIndex = -1;
            cmbFilter.SelectedIndex = selindex;
            
        }


        /// <summary>
        /// Column order here (andor, open, filterfields, operators, value, close) must match the
        /// six-element arrays built in GridSetFilter and the index order used by AddToParams.
        /// </summary>
        private  void CreateGrid()
        {
            // One layout object is reused: its ColumnName is set for each column before that
            // column's width and label are read from it.
            var layout = new GridLayout {ConnectToPersonnalizedGrid = false, GridName = "FILTER" };
            var col_andor = new DataGridViewComboBoxColumn();
            layout.ColumnName = "col_andor";
            col_andor.Name = "col_andor";
            col_andor.DataSource = _filter.LoadFilterOperators("AND/OR");
            col_andor.DisplayMember = "OPERATORVALUE";
            // The stored value is OPERATOR, and that value is what CreateSqlString writes between
            // rows.
            col_andor.ValueMember = "OPERATOR";
            col_andor.Width = layout.ColumnWidth;
            col_andor.HeaderText = layout.ColumnLabel;
            col_andor.Visible = layout.ColumnVisible;
            dataGridViewFilter.Columns.Add(col_andor);
            
            var colOpen = new DataGridViewComboBoxColumn();
            colOpen.Name = "col_open";
            layout.ColumnName = "col_open";
            colOpen.DataSource = _filter.LoadBracketsOpen();
            colOpen.DisplayMember = "bracket";
            colOpen.ValueMember = "bracket";
            colOpen.HeaderText = layout.ColumnLabel;
            colOpen.Width = layout.ColumnWidth;
            colOpen.ReadOnly = false;
            dataGridViewFilter.Columns.Add(colOpen);

            var col_filterfields = new DataGridViewComboBoxColumn();
            layout.ColumnName = "col_filterfields";
            col_filterfields.Name = "col_filterfields";
            col_filterfields.AutoComplete = true;
            col_filterfields.HeaderText = layout.ColumnLabel;
            col_filterfields.Width = layout.ColumnWidth;
            col_filterfields.DataSource = _filterFields;
            col_filterfields.DisplayMember = "FilterField";
            // Cells hold the TableName value, which CreateSqlString writes into the SQL as the
            // column and GetDataType uses as its lookup key.
            col_filterfields.ValueMember = "TableName";
            dataGridViewFilter.Columns.Add(col_filterfields);

            var col_operators = new DataGridViewComboBoxColumn();
            layout.ColumnName = "col_operators";
            col_operators.Name = "col_operators";
            col_operators.HeaderText = layout.ColumnLabel;
            col_operators.Width = layout.ColumnWidth;
            // Starts on the 'ALL' list. DG_filter_CellBeginEdit narrows a single cell to the
            // field's data type while it is being edited.
            col_operators.DataSource = _bindingSourceOperatorColum;
            col_operators.DisplayMember = "Operatorvalue";
            col_operators.ValueMember = "OPERATOR";
            dataGridViewFilter.Columns.Add(col_operators);

            var col_values = new DataGridViewTextBoxColumn();
            layout.ColumnName = "col_value";
            col_values.Name = "col_value";
            col_values.HeaderText = layout.ColumnLabel;
            col_values.Width = layout.ColumnWidth;
            dataGridViewFilter.Columns.Add(col_values);

            var col_close = new DataGridViewComboBoxColumn();
            col_close.Name = "col_close";
            layout.ColumnName = "col_close";
            col_close.DataSource = _filter.LoadBracketsClose();
            col_close.DisplayMember = "bracket";
            col_close.ValueMember = "bracket";
            col_close.HeaderText = layout.ColumnLabel;
            col_close.Width = layout.ColumnWidth;
            col_close.ReadOnly = false;
            dataGridViewFilter.Columns.Add(col_close);

            // ValidateInput runs on every cell value change; BTN_insertrow_Click detaches it while
            // inserting rows.
            dataGridViewFilter.DataError += DG_filter_DataError;
            dataGridViewFilter.CellValueChanged += ValidateInput;
            dataGridViewFilter.CellBeginEdit += DG_filter_CellBeginEdit;
            dataGridViewFilter.CellEndEdit += DG_filter_CellEndEdit;
            dataGridViewFilter.RowEnter += DG_filter_RowEnter;

        }

        private void ClearGrid()
        {
            dataGridViewFilter.Rows.Clear();

        }

        public void GridSetFilter()
        {
            ClearGrid();
            try
            {
                string[] rows = _filter.FilterExpressionGrid.Split('@');
                for (int i = 1; i < rows.Length; i++)
                {
                    string[] values = rows[i].Split('|');
                    for (int j = 0; j < values.Length; j++)
                    {
                        // '*' marks an empty bracket in the stored string and is removed before
                        // the values go into the grid.
                        values[j] = values[j].Replace("*", "");
                    }
                    if (i == 1)
                    {
                        // The first row gets null in col_andor because the first condition has no
                        // connector before it.
                        var v = new object[]{null,values[0].Replace("*",""),values[1],values[2],values[3],values[4].Replace("*","")};
                        try
                        {
                            dataGridViewFilter.Rows.Add(v);
                        }
                        catch(Exception ex)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        var v = new object[]{values[0],values[1].Replace("*",""),values[2],values[3],values[4],values[5].Replace("*","")};
                        dataGridViewFilter.Rows.Add(v);
                    }
                }
            }
            catch(Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Gray is the marker for a missing required value, so this returns true as soon as any
        /// gray cell exists. Save and apply use it to refuse incomplete filters.
        /// </summary>
        private bool DG_filter_IsPainted()
        {
            bool result = false;
            foreach (DataGridViewRow row in dataGridViewFilter.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Style.BackColor == Color.LightGray)
		            {
		               result = true; return result;
		            }
                }
            }
            return result;
        }

        /// <summary>
        /// Marks a freshly inserted row's required cells as still missing. Row 0 leaves col_andor
        /// unpainted because the first row takes no connector.
        /// </summary>
        private void PaintRow(int rowindex)
        {
            if (rowindex==0)
            {
            dataGridViewFilter.Rows[rowindex].Cells["col_filterfields"].Style.BackColor = Color.LightGray;
            dataGridViewFilter.Rows[rowindex].Cells["col_operators"].Style.BackColor = Color.LightGray;
            dataGridViewFilter.Rows[rowindex].Cells["col_value"].Style.BackColor = Color.LightGray;
            
            }
            else
            {
            dataGridViewFilter.Rows[rowindex].Cells["col_andor"].Style.BackColor = Color.LightGray;
            dataGridViewFilter.Rows[rowindex].Cells["col_filterfields"].Style.BackColor = Color.LightGray;
            dataGridViewFilter.Rows[rowindex].Cells["col_operators"].Style.BackColor = Color.LightGray;
            dataGridViewFilter.Rows[rowindex].Cells["col_value"].Style.BackColor = Color.LightGray;
            
            }
        }

        /// <summary>
        /// Narrows this one cell's operator list to the field's data type by filtering the shared
        /// cell binding source. DG_filter_CellEndEdit points the cell back at the 'ALL' source
        /// afterwards.
        /// </summary>
        private void CreateOperatorColumn(string dataType, int rowIndex)
        {
            var cell = new DataGridViewComboBoxCell();
            cell = (DataGridViewComboBoxCell)dataGridViewFilter.Rows[rowIndex].Cells["col_operators"];
            _bindingSourceOperatorCell.Filter = string.Format("DataType = '{0}'", dataType);
            cell.DataSource = _bindingSourceOperatorCell;
        }

        /// <summary>
        /// Paints each required cell of the current row that is still null, so DG_filter_IsPainted
        /// can block saving.
        /// </summary>
        private void CheckDG_FilterValues()
        {
            DataGridViewRow rw = dataGridViewFilter.CurrentRow;


            // Because && binds tighter than ||, the condition reads as (row exists and row after
            // the first lacks a connector) or field, operator or value is null.
            if ( rw != null && 
                 rw.Cells["col_andor"].Value == null && 
                 rw.Index > 0 
                 ||
                 rw.Cells["col_filterfields"].Value == null || 
                 rw.Cells["col_operators"].Value == null 
                 ||
                 rw.Cells["col_value"].Value == null )
            {
               if (rw.Cells["col_andor"].RowIndex > 0 && rw.Cells["col_andor"].Value == null)
               {
                   rw.Cells["col_andor"].Style.BackColor = Color.LightGray;
               }
               if (rw.Cells["col_filterfields"].Value == null)
               {
                   rw.Cells["col_filterfields"].Style.BackColor = Color.LightGray;
               }
               if (rw.Cells["col_operators"].Value == null)
               {
                   rw.Cells["col_operators"].Style.BackColor = Color.LightGray;
               }
               if (rw.Cells["col_value"].Value == null)
               {
                   rw.Cells["col_value"].Style.BackColor = Color.LightGray;
               }
          }
        }

        /// <summary>
        /// Builds the SQL condition row by row: a connector for rows after the first, an optional
        /// opening bracket, then field, operator and a typed value, and finally an optional closing
        /// bracket. The placeholder new row is skipped. Any exception is logged and then rethrown
        /// to the caller.
        /// </summary>
        public string CreateSqlString()
        {
           
           var  sql = new StringBuilder();
            
           if ( dataGridViewFilter.Rows.Count > 0 )
           {
               foreach (DataGridViewRow row in dataGridViewFilter.Rows)
               { 
                   
                   try
                
                   {
               
                       if ( !row.IsNewRow )
                       {
                            if (row.Index > 0)
                            {
                                sql.Append(row.Cells["col_andor"].Value.ToString()+ " ");
                            }

                         if (row.Cells["col_open"].Value != null)
                         {

                             sql.Append(row.Cells["col_open"].Value.ToString());
                         }

                         sql.Append(row.Cells["col_filterfields"].Value + " ");
                         sql.Append(row.Cells["col_operators"].Value + " ");

                         // The value's form depends on the field's data type: dates are quoted,
                         // decimals are written bare in invariant form, and strings are quoted and
                         // escaped. Any other type gets no value appended.
                         switch (GetDataType((string)row.Cells["col_filterfields"].Value))
                         { 

                            case "System.DateTime":  sql.Append("'" + FormatSqlDate(row.Cells["col_value"].Value) + "' ");
                             break;
                            case "System.Decimal" :  sql.Append(FormatSqlDecimal(row.Cells["col_value"].Value) + " ");  
                             break;                      
                            case "System.String"  :
                                
                                // For operators flagged SurroundWithJokers, the value is wrapped
                                // in '%' wildcards. For example, the value O'Neil becomes
                                // '%O''Neil%'.
                                if (OperatorRequiresJokerSurrounding(row.Cells["col_operators"].Value))
                                {
                                    sql.Append("'%" + EscapeSqlValue(row.Cells["col_value"].Value) + "%' ");
                                }
                                else
                                {
                                    sql.Append("'" + EscapeSqlValue(row.Cells["col_value"].Value) + "' ");
                                }
                                // Appended after every string value so the comparison uses this
                                // collation, ignoring case and accents.
                                sql.Append("COLLATE Latin1_General_CI_AI_WS ");
                             break;
                            default :
                             break;
                         
                         }
             

                        if (row.Cells["col_close"].Value != null)
                         {
                             sql.Append(row.Cells["col_close"].Value.ToString());
                         }
                     }
                     
                   }
                   catch(Exception ex)
                   {

                       Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                       throw;
                   }
               }
            
           }
           
           return sql.ToString();

        }

        /// <summary>
        /// Doubling single quotes keeps a value such as O'Neil inside one SQL string literal
        /// ('O''Neil'). A null value yields an empty string.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Reads the value in the user's culture and writes it as yyyyMMdd HH:mm:ss with invariant
        /// digits, a layout SQL Server reads regardless of its language setting.
        /// </summary>
        private static string FormatSqlDate(object value)
        {
            DateTime date = Convert.ToDateTime(value, CultureInfo.CurrentCulture);
            return date.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses the value with the user's culture and writes it invariantly. For example, "1,5"
        /// in a comma-decimal culture becomes "1.5".
        /// </summary>
        private static string FormatSqlDecimal(object value)
        {
            string text = Convert.ToString(value, CultureInfo.CurrentCulture);
            decimal number = decimal.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Serializes the grid into the format GridSetFilter parses: '@' starts each row, '|'
        /// separates cells, and '*' stands for an empty bracket. A first row with field F, operator
        /// =, value 5 and no brackets gives "@*|F|=|5|*".
        /// </summary>
        private string CreateGridString()
        {
           
           string grid = "";

           foreach (DataGridViewRow row in dataGridViewFilter.Rows)
           {
               if (!row.IsNewRow)
               {
                   grid += "@";
                   if (row.Index > 0)
                       {
                           grid += (string) row.Cells["col_andor"].Value + "|" ;
                       }

                       if (row.Cells["col_open"].Value == null || row.Cells["col_open"].Value.ToString()== String.Empty)
                       {
                           grid += "*|";
                       }
                       else
                       {
                          grid +=  row.Cells["col_open"].Value + "|";
                       }

                       grid +=  row.Cells["col_filterfields"].Value + "|";
                       grid +=  row.Cells["col_operators"].Value + "|";
                       grid +=  row.Cells["col_value"].Value + "|";

                       if (row.Cells["col_close"].Value == null )

                       {
                           grid += "*";
                       }
                       else
                       {
                           grid += row.Cells["col_close"].Value.ToString();
                       }
               }
           }
           return grid;

        }

        private bool FilterNameExists(string name)
        {
           return _filter.CheckFilterAlreadyExists(name);
        }

        /// <summary>
        /// Re-sorts the shared field view by TableName because DataView.Find searches on the
        /// current sort key. It returns the DataType name of the matching field.
        /// </summary>
        private string GetDataType(string value)
        {
            _filterFields.Sort = "TableName";
            int index =  _filterFields.Find(value);
            return (string)_filterFields[index].Row["DataType"]; 
            
        }

        /// <summary>
        /// Looks the operator up in the underlying table rather than through a binding source, so
        /// the data-type filters set during editing do not hide it.
        /// </summary>
        private bool OperatorRequiresJokerSurrounding(object Operator)
        {
            return (bool)_dvOperators.Table.Select(String.Format("Operator = '{0}'",Operator))[0]["SurroundWithJokers"]; 
        }

        private bool GetStringPrefixContext(string value)
        {
            _filterFields.Sort = "TableName";
            int index = _filterFields.Find(value);
            return (bool)_filterFields[index].Row["DataType"];

        }
        /// <summary>
        /// Copies one cell of the given row into slot index of _params. Null and empty-string
        /// values are both stored as null.
        /// </summary>
        private void AddToParams(string columName,int index, int currentRowIndex)
        {
            DataGridViewRow _currentRow = dataGridViewFilter.Rows[currentRowIndex];

            if( _currentRow.Cells[columName].Value == null || _currentRow.Cells[columName].Value.ToString() == String.Empty )
            {
                _params.SetValue(null,index);
            }
            else
            {
                _params.SetValue(_currentRow.Cells[columName].Value,index);
            }
        }


        #region Controls_Events

        /// <summary>
        /// With nothing selected, the user can save a new filter unless the project is read-only,
        /// but cannot delete. With a filter selected, that filter is loaded into _filter and the
        /// grid is rebuilt; Technical filters cannot be saved over or deleted.
        /// </summary>
        private void SetControlsState()
        { 
            if ( cmbFilter.SelectedIndex == -1)
            {
                btnSave.Enabled = !EpmApplication.ActiveProject.ReadOnly;
                btnDelete.Enabled = false;
            }
            else
            {
                _filter.GetFilterByFilterId((decimal)cmbFilter.SelectedValue);
            	btnSave.Enabled = ( _filter.FilterType != FilterType.Technical &&
                                  !EpmApplication.ActiveProject.ReadOnly ) ;
                btnDelete.Enabled = ( _filter.FilterType != FilterType.Technical &&
                                    !EpmApplication.ActiveProject.ReadOnly);
                GridSetFilter();
            }
            
        }


        /// <summary>
        /// Inserts an empty row below the current one, or at the top when there is no current row
        /// or the current row is the placeholder new row. The new row's required cells are painted
        /// gray.
        /// </summary>
        private  void BTN_insertrow_Click (object sender, EventArgs e)
        {
            try
            {
                // Detached so that inserting a row does not run ValidateInput. It is re-attached
                // on both the success and the failure path.
                dataGridViewFilter.CellValueChanged -= ValidateInput;
       
                if (dataGridViewFilter.CurrentRow != null && !dataGridViewFilter.CurrentRow.IsNewRow )
                {
                    dataGridViewFilter.Rows.Insert(dataGridViewFilter.CurrentRow.Index + 1 , 1);
                    PaintRow(dataGridViewFilter.CurrentRow.Index+1);
                }
                else
                {
                    // This fallback adds plain text columns only when the grid has no columns at
                    // all.
                    if (dataGridViewFilter.ColumnCount == 0)
                    {
                        dataGridViewFilter.Columns.Add("col_andor", "and");
                        dataGridViewFilter.Columns.Add("col_filterfields", "field");
                        dataGridViewFilter.Columns.Add("col_operators", "operator");
                        dataGridViewFilter.Columns.Add("col_value", "value");
                    }

                    dataGridViewFilter.Rows.Insert(0, 1);
                    PaintRow(0);

                }
                 dataGridViewFilter.CellValueChanged += ValidateInput;
            }
             catch 
            {  
               
                dataGridViewFilter.CellValueChanged += ValidateInput;
            }

        }

        /// <summary>
        /// Removes the current row. On the placeholder new row it moves the current cell to the row
        /// above instead. Any exception, such as when there is no current row, is written to the
        /// event log.
        /// </summary>
        private  void BTN_deleterow_Click (object sender, EventArgs e)
        {
            try
            {

                if (!dataGridViewFilter.CurrentRow.IsNewRow)
                {
                     dataGridViewFilter.Rows.Remove(dataGridViewFilter.CurrentRow);
                }
                else
                {
                     dataGridViewFilter.CurrentCell = dataGridViewFilter.Rows[dataGridViewFilter.CurrentRow.Index-1].Cells[0];
                }
            }
            catch (Exception Ex)
            {     
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, Ex);
            }
        }

        /// <summary>
        /// Moves the current row up one place by inserting a copy above the previous row and
        /// removing the original. With three filled rows plus the new row (count 4) and row 2
        /// current, the copy goes in at 1, the original shifts to 3 and is removed, and row 1
        /// becomes current. The placeholder row is excluded by the actualindex &lt; countrows - 1
        /// check.
        /// </summary>
        private  void BTN_up_Click (object sender, EventArgs e)
        {
            try 
            {

                int countrows = dataGridViewFilter.Rows.Count;
                int actualindex = dataGridViewFilter.CurrentRow.Index;
                _params = new object[6];

                if ( dataGridViewFilter.CurrentRow.Index != 0 && dataGridViewFilter.CurrentRow != null )
                {
                  if ( actualindex < countrows - 1)
                  {
                        AddToParams("col_andor",0,actualindex);
                        AddToParams("col_open",1,actualindex);
                        AddToParams("col_filterfields",2,actualindex);
                        AddToParams("col_operators",3,actualindex);
                        AddToParams("col_value",4,actualindex);
                        AddToParams("col_close",5,actualindex);
                        dataGridViewFilter.Rows.Insert(actualindex - 1,_params);
                        dataGridViewFilter.Rows.RemoveAt(actualindex + 1);
                        dataGridViewFilter.CurrentCell = dataGridViewFilter.Rows[actualindex-1].Cells[0];
                        // The row that moved down may have come from position 0 with an empty
                        // connector, so its connector cell is painted gray to force a value.
                        if ( dataGridViewFilter.Rows[actualindex].Cells["col_andor"].Value.ToString() == "" )
                        {
                            dataGridViewFilter.Rows[actualindex].Cells["col_andor"].Style.BackColor = Color.LightGray;
                        }
                  }
              
                }
            }
            catch (Exception Ex)
            {     
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, Ex);
            }
     
        }

        /// <summary>
        /// Moves the current row down one place by inserting a copy two rows below and removing the
        /// original. With three filled rows plus the new row (count 4) and row 1 current, the copy
        /// goes in at 3, row 1 is removed, and the copy ends up at index 2. The check actualindex
        /// &lt; countrows - 2 keeps the last filled row and the placeholder row from moving.
        /// </summary>
        private  void BTN_down_Click (object sender, EventArgs e)
        {
            try 
            {

                int countrows = dataGridViewFilter.Rows.Count;
                int actualindex = dataGridViewFilter.CurrentRow.Index;
                _params = new object[6];

                if (dataGridViewFilter.CurrentRow != null && actualindex < dataGridViewFilter.Rows.Count )
                {
                    if (actualindex < countrows - 2)
                    {
                        AddToParams("col_andor", 0, actualindex);
                        AddToParams("col_open", 1, actualindex);
                        AddToParams("col_filterfields", 2, actualindex);
                        AddToParams("col_operators", 3, actualindex);
                        AddToParams("col_value", 4, actualindex);
                        AddToParams("col_close", 5, actualindex);
                        dataGridViewFilter.Rows.Insert(actualindex + 2, _params);
                        dataGridViewFilter.Rows.RemoveAt(actualindex);
                        dataGridViewFilter.CurrentCell = dataGridViewFilter.Rows[actualindex + 1].Cells[0];
                        if (dataGridViewFilter.Rows[actualindex].Cells["col_andor"].Value.ToString() == "")
                        {
                            dataGridViewFilter.CurrentRow.Cells["col_andor"].Style.BackColor = Color.LightGray;
                        }

                    }

                }
            }
            catch (Exception Ex)
            {     
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, Ex);
            }
     
        }

        /// <summary>
        /// Validation runs in order: empty grid, gray cells, row limit. After that, no selection
        /// means a new filter is created under a name asked for by dialog, and an existing
        /// selection means the loaded filter is updated in place.
        /// </summary>
        private  void BTN_save_Click (object sender, EventArgs e)
        {

            if (dataGridViewFilter.RowCount <= 1 && dataGridViewFilter.CurrentRow == null)
            {
                Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Nosavingaction, EpmApplication.LcId));
            }
            else if( DG_filter_IsPainted() )
            {
                Miscellaneous.ShowMsg(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.FilterInvalidValues, EpmApplication.LcId));
            }
            else if( dataGridViewFilter.Rows.Count >= 10 )
            {
               Miscellaneous.ShowMsg(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Max10PerGrid, EpmApplication.LcId));
            }
            else if (cmbFilter.SelectedIndex == -1)
            {
                //New filter
                //Give filtername
                 var formInput = new FormInputBox();
                 formInput.ShowDialog();

                 // An empty name or a name that already exists stops the save without creating
                 // anything.
                 if (formInput.Save)
                 {
                    if ((formInput.Inputvalue) == String.Empty )
                    {
                      return;
                    }
                    if (FilterNameExists(formInput.Inputvalue))
                    {
                        Miscellaneous.ShowMsg(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.FilterNameExists, EpmApplication.LcId));
                        return;
                    }

                    try
                    {
                        // The grid text and the SQL are both stored, so the filter can later be
                        // re-opened in the grid and also applied directly.
                        _filter.NewFilter();
                        _filter.FilterName = formInput.Inputvalue;
                        _filter.FilterType = FilterType.Local;
                        _filter.FilterExpressionGrid = CreateGridString();
                        _filter.FilterExpressionSql = CreateSqlString();
                        _filter.LastUsageDate = DateTime.Now;
                        _filter.UserIdCreator = Environment.UserName;
                        _filter.UserIdUpdater = Environment.UserName;
                        _filter.SaveFilter();
                        // After a save, the list is rebound so the new filter appears, and then it
                        // is selected by the id the entity reports as last saved.
                        BindCBfilter();
                        cmbFilter.SelectedValue = _filter.LastFilterSavedId;
                        cmbFilter.SelectedValue = _filter.LastFilterSavedId;
                    }
                    catch(Exception ex)
                    {
                        Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory,ex);
                    }
                 }
                
                 // Reached both after a save attempt and when the name dialog was closed without
                 // saving.
                 _filterChanged = true;
                
            }
            else
            {
               // Updates the filter that SetControlsState loaded into _filter when it was
               // selected.
               _filter.FilterExpressionGrid = CreateGridString();
               _filter.FilterExpressionSql = CreateSqlString();
               _filter.LastUsageDate = DateTime.Now;
               _filter.UpdateDate = DateTime.Now;
               _filter.UserIdUpdater = Environment.UserName;
               _filter.UpdateFilter();
               BindCBfilter();
               cmbFilter.SelectedValue = _filter.LastFilterSavedId;
               _filterChanged = true;
            }
          
        }

        private  void CB_filterSelectionChanged(object sender, EventArgs e)
        {
            SetControlsState();
        }

        /// <summary>
        /// Clearing the selection first sends BTN_save_Click down its new-filter path. The grid is
        /// kept, because SetControlsState does not touch the grid when nothing is selected.
        /// </summary>
        private  void BTN_saveas_Click (object sender, EventArgs e)
        {
            if (dataGridViewFilter.RowCount <= 1 && dataGridViewFilter.CurrentRow == null)
            {
                Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Nosavingaction, EpmApplication.LcId));
            }
            else
            {
                cmbFilter.SelectedIndex = -1;
                BTN_save_Click (sender, e);
            }
        }

        private  void BTN_new_Click (object sender, EventArgs e)
        {

            ClearGrid();
            cmbFilter.SelectedIndex = -1;
        }

        /// <summary>
        /// The filter configured as the default in PeregrineController settings cannot be deleted.
        /// Any other filter is deleted after a Yes answer, re-fetched by id first, and then the
        /// grid and list are refreshed.
        /// </summary>
        private  void BTN_delete_Click (object sender, EventArgs e)
        {
            if ((decimal)cmbFilter.SelectedValue == (decimal)PeregrineController.PeregrineSettings.DefFilterID)
            {
                Miscellaneous.ShowError(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.NotDeleteDefFilter, EpmApplication.LcId));
            }
            else if ( MessageBox.Show(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.DeleteFilter, EpmApplication.LcId),"Delete Filter", MessageBoxButtons.YesNo) == DialogResult.Yes )
            {
                try 
                {
                    _filter.GetFilterByFilterId((decimal)cmbFilter.SelectedValue);
                    _filter.DeleteFilter();
                    ClearGrid();
                    BindCBfilter();
                    
                }
                catch (Exception ex)
                {
                   Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory,ex);
                }
            }
        }

        private  void BTN_cancel_Click (object sender, EventArgs e)
        {
            Close();
        }


#endregion


        #region GridEvents

        /// <summary>
        /// Only conversion errors in col_value are handled here: the user is told the type is
        /// wrong, the cell is cleared and the edit is cancelled. Such errors arise from the
        /// ValueType set in DG_filter_CellBeginEdit.
        /// </summary>
        private  void DG_filter_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if(dataGridViewFilter.Columns[e.ColumnIndex].Name == "col_value")
            {
                Miscellaneous.ShowError(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.DD_WrongType, EpmApplication.LcId));
                try
                {
                    dataGridViewFilter.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                    e.Cancel = true;
                }
                catch
                {}
            }
           
        }

        /// <summary>
        /// Refuses while gray cells remain or the row count, including the placeholder row, is
        /// above 11. Otherwise it raises OnApply with the SQL and the selected value, which is null
        /// when no saved filter is selected.
        /// </summary>
        public void BTN_apply_Click(object sender, EventArgs e)
        {
            if ( DG_filter_IsPainted() )
            {
                Miscellaneous.ShowMsg(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.FilterInvalidValues, EpmApplication.LcId));
            }
            else if (dataGridViewFilter.Rows.Count > 11)
            {
                Miscellaneous.ShowMsg(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.Max10PerGrid, EpmApplication.LcId)); 
            }
            else
            {
                OnApply(CreateSqlString(), cmbFilter.SelectedValue);
            }
        }

        /// <summary>
        /// Subscribers receive the SQL condition and the combo's selected filter id.
        /// </summary>
        public  delegate void ApplyHandler(string sqlString,object selectedFilter);
        public event ApplyHandler OnApply;

        #endregion


        /// <summary>
        /// Opens the help file next to the application and blocks the form's thread in WaitForExit
        /// until the help viewer process ends.
        /// </summary>
        private void GetHelp(object sender,CancelEventArgs e)
        {
            string strHelpPath = EpmApplication.LocalDirectory + "EPMhelp.chm";
            process1.StartInfo.FileName = strHelpPath;
            process1.Start();
            process1.WaitForExit();
            
        }

        /// <summary>
        /// Keeps the first row's connector empty and read-only, because a condition with nothing
        /// before it takes no connector. Later rows stay editable.
        /// </summary>
        private  void DG_filter_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
     
            if (dataGridViewFilter.Rows[e.RowIndex] != null)
            {
                if ( e.RowIndex == 0)
                {
                   dataGridViewFilter.Rows[0].Cells["col_andor"].Value = "";
                   dataGridViewFilter.Rows[0].Cells["col_andor"].ReadOnly = true;
                }
                else
                {                   
                    dataGridViewFilter.Rows[e.RowIndex].Cells["col_andor"].ReadOnly = false;
                }
            }
            
        }

        /// <summary>
        /// Runs after each cell value change. It repaints missing cells, whitens a cell once it has
        /// a value, and rejects value text containing characters the pattern matches, among them a
        /// single quote, "exec", a pipe and a double dash. A pipe would otherwise break the
        /// '|'-separated grid string.
        /// </summary>
        private  void ValidateInput(object sender, DataGridViewCellEventArgs e)
        {
            if ( dataGridViewFilter.CurrentRow == null )
            {
                return;
            }

            CheckDG_FilterValues();

            if (dataGridViewFilter.CurrentRow.Cells[e.ColumnIndex].Value != null)
            {
               dataGridViewFilter.CurrentRow.Cells[e.ColumnIndex].Style.BackColor = Color.White;
            }

            if ( e.ColumnIndex == dataGridViewFilter.CurrentRow.Cells["col_value"].ColumnIndex )
            { 
                 if (dataGridViewFilter.CurrentRow.Cells["col_value"].Value != null )
                 {
                    Regex regx = new Regex("/(\\%27)|(\\')|(exec)|(\\|)|(\\-\\-)|(\\%23)|(#)/ix");

                    if (regx.IsMatch(dataGridViewFilter.CurrentRow.Cells["col_value"].Value.ToString()))
                    {
                        Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.InvalidInput, EpmApplication.LcId));
                        dataGridViewFilter.CurrentCell.Value = "";
                    }

                 }  
            }
            else
            {
                try
                {
                    // Changing the field clears the operator and value, because both depend on the
                    // field's data type. An empty field value leaves them as they are.
                    if ( e.ColumnIndex == dataGridViewFilter.CurrentRow.Cells["col_filterfields"].ColumnIndex )
                    {
                        if (dataGridViewFilter.CurrentCell.Value.ToString() == String.Empty)
                        {
                            return;
                        }

                        if (dataGridViewFilter.CurrentRow.Cells["col_value"].Value != null)
                        {
                            dataGridViewFilter.CurrentRow.Cells["col_value"].Value = null;
                        }
                        if (dataGridViewFilter.CurrentRow.Cells["col_operators"].Value != null)
                        {
                             dataGridViewFilter.CurrentRow.Cells["col_operators"].Value = null;
                        }
                    } 
                }
                catch(Exception ex)
                {
                     Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                }

            }
        }

        /// <summary>
        /// Before an operator cell is edited, its list is narrowed to the row field's data type.
        /// Before an existing value is edited, the cell's ValueType is set to that field's type, so
        /// the grid parses the input and reports failures to DG_filter_DataError.
        /// </summary>
        private  void DG_filter_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            
            if ( dataGridViewFilter.Columns[e.ColumnIndex].Name == "col_operators" &&  dataGridViewFilter.Rows[e.RowIndex].Cells["col_filterfields"].Value != null  )
            {
                string dataType = GetDataType((string)dataGridViewFilter.Rows[e.RowIndex].Cells["col_filterfields"].Value);
                CreateOperatorColumn(dataType, e.RowIndex);
                
            }

            else if (dataGridViewFilter.Rows[e.RowIndex].Cells["col_value"].Value != null &&
                     dataGridViewFilter.Columns[e.ColumnIndex].Name == "col_value" &&
                     !String.IsNullOrEmpty( Convert.ToString(dataGridViewFilter.Rows[e.RowIndex].Cells["col_filterfields"].Value))
                     )
            {
                string dtype = GetDataType((string)dataGridViewFilter.Rows[e.RowIndex].Cells["col_filterfields"].Value);
                dataGridViewFilter.Rows[e.RowIndex].Cells["col_value"].ValueType = Type.GetType(dtype);

            }
        }

        /// <summary>
        /// Points the operator cell back at the column-wide 'ALL' source once editing ends. The
        /// chosen value is saved in temp and re-assigned after the data source is switched.
        /// </summary>
        private  void DG_filter_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if ( dataGridViewFilter.Columns[e.ColumnIndex].Name == "col_operators" )
            {

                var cell = new DataGridViewComboBoxCell();
                cell = (DataGridViewComboBoxCell)dataGridViewFilter.Rows[e.RowIndex].Cells["col_operators"];
                object temp = cell.Value;
                _bindingSourceOperatorCell.Filter = "DataType='ALL'";
                cell.DataSource = _bindingSourceOperatorColum;
                cell.Value = temp;
                
            }
        }

        private void process1_Exited(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Opens the copy dialog with the currently loaded Filter entity, which is the filter last
        /// selected or saved.
        /// </summary>
        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            FormCopyFilterIntoProject formCopyFilterIntoProject = new FormCopyFilterIntoProject(_filter);
            formCopyFilterIntoProject.ShowDialog();
        }

    }
}
