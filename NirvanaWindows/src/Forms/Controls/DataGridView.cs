/*
 * Sets up a WinForms grid as a read-only, full-row-select list with alternating row colours, and
 * keeps the user's selection of bound DataRows across sorts and data source refreshes. Just before
 * any sort (either Sort overload or a header click) the selected rows are captured into
 * _onSortSelectedDataRows, and OnSorted selects the same rows again through ReselectDataRows. Rows
 * are matched by primary key values, or by instance when the table has no key. RefreshDataSource
 * saves selection, scroll position and sort, rebinds, sorts again and then reselects. Turning
 * EnableSelection off switches to cell mode and removes any highlight after each change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Nirvana.Core.Persistence;

namespace Nirvana.Windows.Forms.Controls
{
	public class DataGridView : System.Windows.Forms.DataGridView
	{
		/// <summary>
		/// Selection captured just before a sort starts and read back by OnSorted. It is null when
		/// nothing bound was selected, and then OnSorted leaves the selection alone. It keeps the
		/// last captured list until the next sort overwrites it.
		/// </summary>
		private List<DataRow> _onSortSelectedDataRows = null;

		/// <summary>
		/// Each value set here matches the DefaultValue attribute on the shadowing property further
		/// down, so the designer does not write these settings into the form's code unless they are
		/// changed.
		/// </summary>
		public DataGridView()
		{
			this.RowsDefaultCellStyle.Font = UICommon.DefaultFont;
			this.RowsDefaultCellStyle.BackColor = Color.White;
			this.RowsDefaultCellStyle.SelectionBackColor = Color.Silver;
			this.RowsDefaultCellStyle.SelectionForeColor = Color.Black;

			this.AlternatingRowsDefaultCellStyle.Font = UICommon.DefaultFont;
			this.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
			this.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.Silver;
			this.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Black;

			// Binding a DataSource adds no columns, so callers must define every column
			// themselves.
			this.AutoGenerateColumns = false;
			this.StandardTab = true;
			this.ReadOnly = true;
			this.BackgroundColor = Color.White;
			this.RowHeadersVisible = false;
			this.AllowUserToAddRows = false;
			this.AllowUserToResizeRows = false;
			this.CellBorderStyle = DataGridViewCellBorderStyle.None;

			this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}
		
		private bool _enableSelection = true;
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool EnableSelection
		{
			get
			{
				return _enableSelection;
			}
			// In design mode only the flag is stored, and the SelectionMode chosen in the designer
			// is left as it is. At run time, CellSelect together with the overrides below keeps
			// any cell from staying highlighted.
			set
			{
				_enableSelection = value;
				if (!DesignMode)
				{
					if (_enableSelection)
						this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
					else
						this.SelectionMode = DataGridViewSelectionMode.CellSelect;
				}
			} 
		}

		/// <summary>
		/// With selection off, a click on a data row only moves the current cell and skips base
		/// handling, so no click or drag selection starts. Header clicks have RowIndex -1 and still
		/// reach the base handler, so sorting by header keeps working.
		/// </summary>
		protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
		{
			if ( !_enableSelection && e.RowIndex >= 0 )
			{
				this.CurrentCell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
				return;
			}

			base.OnCellMouseDown(e);
		}

		/// <summary>
		/// With selection off, each cell state change unselects the current cell and
		/// CellStateChanged is not raised.
		/// </summary>
		protected override void OnCellStateChanged(DataGridViewCellStateChangedEventArgs e)
		{
			if ( !_enableSelection )
			{
				this.CurrentCell.Selected = false;
				return;
			}

			base.OnCellStateChanged (e);
		}

		/// <summary>
		/// SelectionChanged handlers are called only while the grid is visible. With selection off,
		/// the selection is cleared after every change, even when the grid is hidden.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			if (this.Visible)
			{
				base.OnSelectionChanged(e);
			}

			if ( !_enableSelection )
			{ 
				this.ClearSelection();
			}
		}

		#region Non-browsable base class properties

		/// <summary>
		/// Each property in this region shadows the base one only to attach a DefaultValue that
		/// matches the constructor. Get and set pass straight through to the base.
		/// </summary>
		[DefaultValue(true)]
		public new bool StandardTab
		{
			get { return base.StandardTab; }
			set { base.StandardTab = value; }
		}

		[DefaultValue(typeof(Color), "White")]
		public new Color BackgroundColor
		{
			get { return base.BackgroundColor; }
			set { base.BackgroundColor = value; }
		}

		[DefaultValue(false)]
		public new bool RowHeadersVisible 
		{
			get { return base.RowHeadersVisible; }
			set { base.RowHeadersVisible = value; }
		}

		[DefaultValue(false)]
		public new bool AllowUserToAddRows 
		{
			get { return base.AllowUserToAddRows; }
			set { base.AllowUserToAddRows = value; }
		}

		[DefaultValue(false)]
		public new bool AllowUserToResizeRows 
		{
			get { return base.AllowUserToResizeRows; }
			set { base.AllowUserToResizeRows = value; }
		}

		[DefaultValue(DataGridViewCellBorderStyle.None)]
		public new DataGridViewCellBorderStyle CellBorderStyle 
		{
			get { return base.CellBorderStyle; }
			set { base.CellBorderStyle = value; }
		}

		[DefaultValue(DataGridViewSelectionMode.FullRowSelect)]
		public new DataGridViewSelectionMode SelectionMode
		{
			get { return base.SelectionMode; }
			set { base.SelectionMode = value; }
		}

		/// <summary>
		/// RefreshProperties.All makes the property grid query every property again after this one
		/// changes.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(DataGridViewColumnHeadersHeightSizeMode.DisableResizing)]
		public new DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
		{
			get { return base.ColumnHeadersHeightSizeMode; }
			set { base.ColumnHeadersHeightSizeMode = value; }
		}

		[DefaultValue(DataGridViewAutoSizeColumnsMode.Fill)]
		public new DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
		{
			get { return base.AutoSizeColumnsMode; }
			set { base.AutoSizeColumnsMode = value; }
		}

		[DefaultValue(true)]
		public new bool ReadOnly
		{
			get { return base.ReadOnly; }
			set { base.ReadOnly = value; }
		}


		#endregion

		#region Selection management

		/// <summary>
		/// Collects the DataRow behind each selected grid row bound through a DataRowView, in
		/// SelectedRows order, and skips rows bound to any other item type. It returns null, not an
		/// empty list, when nothing qualifies, and the sort handlers treat null as nothing to
		/// restore.
		/// </summary>
		public List<DataRow> GetSelectedDataRows()
		{
			List<DataRow> dataRows = new List<DataRow>();
			DataRowView dataRowView;
			foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in this.SelectedRows)
			{
				dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
				if (dataRowView != null)
				{
					dataRows.Add(dataRowView.Row);
				}
			}
			return dataRows.Count > 0 ? dataRows : null;
		}
		/// <summary>
		/// Passing -1 and false leaves the scroll position untouched.
		/// </summary>
		public void ReselectDataRows(List<DataRow> dataRows)
		{
			ReselectDataRows(dataRows, -1, false);
		}
		/// <summary>
		/// Clears the selection, then selects every bound row whose DataRow matches an entry in
		/// dataRows and records the first and last selected indexes. A null list selects nothing.
		/// If ensureSelectionVisible is set and something was selected, it checks the visible
		/// window that starts at the requested top row, or at the current top row when the request
		/// is negative. When no selected row lies in that window, it picks a new top row.
		/// </summary>
		public void ReselectDataRows(List<DataRow> dataRows, int firstDisplayedScrollingRowIndex, bool ensureSelectionVisible)
		{
			int firstSelectedRowIndex = -1;
			int lastSelectedRowIndex = -1;
			this.ClearSelection();
			DataRowView dataRowView;
			foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in this.Rows)
			{
				dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
				if (dataRowView != null)
				{
					dataGridViewRow.Selected = IsInDataRows(dataRows, dataRowView.Row);
					if (dataGridViewRow.Selected)
					{
						if (firstSelectedRowIndex < 0)
						{
							firstSelectedRowIndex = dataGridViewRow.Index;
						}
						lastSelectedRowIndex = dataGridViewRow.Index;
					}
				}
			}
			if (ensureSelectionVisible && firstSelectedRowIndex >= 0)
			{
                bool bSelectionVisible = false;
                int firstDisplayedRowIndex = firstDisplayedScrollingRowIndex >= 0 ? firstDisplayedScrollingRowIndex : this.FirstDisplayedScrollingRowIndex;
				// DisplayedRowCount(true) also counts a partly shown last row, and the bound is
				// capped at RowCount.
				for (int i = firstDisplayedRowIndex; i < Math.Min(firstDisplayedRowIndex + this.DisplayedRowCount(true), this.RowCount); i++)
				{
					if (this.Rows[i].Selected)
					{
						bSelectionVisible = true;
						break;
					}
				}
				if (!bSelectionVisible)
				{
					// When the requested top row is at or above the first selected row, which
					// includes the -1 default, the selection lies below the view. The view is then
					// scrolled so the last selected row sits at the bottom: last selected 40 with
					// 10 fully shown rows gives a top row of 31. Otherwise the first selected row
					// becomes the top row.
					if (firstDisplayedScrollingRowIndex <= firstSelectedRowIndex)
					{
						firstDisplayedScrollingRowIndex = Math.Max(0, lastSelectedRowIndex - this.DisplayedRowCount(false) + 1);
					}
					else
					{
						firstDisplayedScrollingRowIndex = firstSelectedRowIndex;
					}
				}
			}
			// Scrolls only when a non-negative top row was requested or computed and the grid has
			// rows. The index is clamped to the last row, so a request of 50 with 20 rows gives
			// 19.
			if (firstDisplayedScrollingRowIndex >= 0 && this.RowCount > 0)
			{
				this.FirstDisplayedScrollingRowIndex = Math.Min(this.RowCount - 1, firstDisplayedScrollingRowIndex);
			}
		}
		/// <summary>
		/// Linear search through dataRows, so a reselect costs grid rows times selected rows
		/// comparisons. A null list returns false.
		/// </summary>
		private static bool IsInDataRows(List<DataRow> dataRows, DataRow rowToFind)
		{
			if (dataRows != null)
			{
				foreach (DataRow dataRow in dataRows)
				{
					if (IsDataRowEqual(rowToFind, dataRow))
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Compares the primary key values of dataRow's table, reading the other row by column
		/// name. This lets a row from a refilled or replaced table match its earlier counterpart.
		/// Values are compared with object.Equals, and the first differing column ends the loop.
		/// </summary>
		private static bool IsDataRowEqual(DataRow dataRow, DataRow dataRowToCompare)
		{
			bool isEqual = true;

			// A table with no primary key can only match the very same DataRow instance.
			if (dataRow.Table.PrimaryKey.Length == 0)
				return ReferenceEquals(dataRow, dataRowToCompare);

			foreach (DataColumn dataRowToFindColumn in dataRow.Table.PrimaryKey)
			{
				if (!dataRowToCompare[dataRowToFindColumn.ColumnName].Equals(dataRow[dataRowToFindColumn]))
				{
					isEqual = false;
					break;
				}
			}

			return isEqual;
		}

		public override void Sort(IComparer comparer)
		{
			_onSortSelectedDataRows = this.GetSelectedDataRows();
			base.Sort(comparer);
		}

		public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
		{
			_onSortSelectedDataRows = this.GetSelectedDataRows();
			base.Sort(dataGridViewColumn, direction);
		}

		/// <summary>
		/// Captures the selection before the base handler, which may start an automatic sort for
		/// the clicked column.
		/// </summary>
		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			_onSortSelectedDataRows = this.GetSelectedDataRows();
			base.OnColumnHeaderMouseClick(e);
		}

		/// <summary>
		/// The base event is raised first, so Sorted handlers see the reordered grid before the old
		/// selection is restored.
		/// </summary>
		protected override void OnSorted(EventArgs e)
		{
			base.OnSorted (e);
			if (_onSortSelectedDataRows != null)
				this.ReselectDataRows(_onSortSelectedDataRows);
		}

		/// <summary>
		/// Selection, top row and sort settings are read before DataSource is assigned, because
		/// rebinding rebuilds the rows and OnDataBindingComplete clears the selection. The sort is
		/// applied again before reselecting, so the saved top row index refers to the same ordering
		/// as before. SortOrder None maps to Ascending, but is only used when a sorted column
		/// exists.
		/// </summary>
		public void RefreshDataSource(object dataSource, bool ensureSelectionVisible)
		{
			List<DataRow> dataRows = this.GetSelectedDataRows();
			int firstDisplayedScrollingRowIndex = this.FirstDisplayedScrollingRowIndex;
			DataGridViewColumn sortedColumn = this.SortedColumn;
			ListSortDirection sortDirection = this.SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;

			this.DataSource = dataSource;

			if (sortedColumn != null)
				this.Sort(sortedColumn, sortDirection);

			this.ReselectDataRows(dataRows, firstDisplayedScrollingRowIndex, ensureSelectionVisible);

		}
		#endregion

		#region DataGridViewRow resolution

		/// <summary>
		/// Returns the DataRow behind a grid row as T. It gives false and null when the row is
		/// null, is not bound through a DataRowView, or its DataRow is not a T.
		/// </summary>
		public static bool ResolveGridViewRow<T>(DataGridViewRow gridViewRow, out T dataRow)
			where T : DataRow
		{
			dataRow = null;
			if (gridViewRow != null)
			{
				DataRowView dataRowView = gridViewRow.DataBoundItem as DataRowView;
				if (dataRowView != null)
				{
					dataRow = dataRowView.Row as T;
				}
			}
			return dataRow != null;
		}

		/// <summary>
		/// Only the first entry of SelectedRows is resolved. With no selection it returns false and
		/// null.
		/// </summary>
		public bool ResolveSelectedGridViewRow<T>(out T dataRow)
			where T : DataRow
		{
			if (this.SelectedRows.Count > 0)
			{
				return ResolveGridViewRow(this.SelectedRows[0], out dataRow);
			}
			dataRow = null;
			return false;
		}

		#endregion

		/// <summary>
		/// Every completed binding leaves no row selected. RefreshDataSource and OnSorted restore a
		/// selection afterwards when there is one to restore.
		/// </summary>
		protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
		{
			base.OnDataBindingComplete(e);
			ClearSelection();
		}

		/// <summary>
		/// With a FixedSingle border, draws over the border after the base paint. The top edge is
		/// white when column headers show and gainsboro otherwise. The left, bottom and right edges
		/// are gainsboro, starting at y 1.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (BorderStyle == BorderStyle.FixedSingle)
			{
				e.Graphics.DrawLines(this.ColumnHeadersVisible ? Pens.White : Pens.Gainsboro, new Point[2] { new Point(0, 0), new Point(Width - 1, 0) });
				e.Graphics.DrawLines(Pens.Gainsboro, new Point[] 
				{
					new Point(0, 1),
					new Point(0, Height - 1),
					new Point(Width - 1, Height - 1),
					new Point(Width - 1, 1)
				});
			}
		}
	}
}
