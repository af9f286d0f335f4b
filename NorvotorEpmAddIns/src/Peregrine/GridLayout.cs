/*
 * Loads the column layout of a named grid from the Peregrine facade and exposes one column's
 * label, width, visibility and order at a time. The layout is either the shared one or the
 * per-project personal one, chosen by ConnectToPersonnalizedGrid. Callers must set
 * ConnectToPersonnalizedGrid and ProjectId first, then GridName, whose setter loads the table,
 * then ColumnName, whose setter fills the read-only properties from the matching row.
 * SavePersonnalGridLayout writes through the facade and does not refresh the loaded table.
 */
using System;
using System.Data;
using System.Linq;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Addins.Peregrine
{
    class GridLayout
    {
        #region Public Variables
        #endregion

        #region Private Variables

        private int _columnWidth;
        private bool _columnVisible;
        private string _columnName;
        private string _columnLabel;
        private string _gridName;
        private int _columnorder;
        private Guid _projectId;
        private bool _connectToPersonnalizedGrid;
        #endregion

        #region Properties
        public bool ConnectToPersonnalizedGrid
        {
            get { return _connectToPersonnalizedGrid; }
            set { _connectToPersonnalizedGrid = value; }
        }
        public Guid ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        public string ColumnName
        {
            // The lookup runs as soon as the name is set; if no table is loaded or no row matches,
            // label, width, visibility and order keep the previous column's values.
            set { _columnName = value;
            GetValues();
            }
        }
        public bool ColumnVisible
        {
            get {  return _columnVisible; }
        }
        public string GridName
        {
            // The setter loads the layout, so the personalized flag and ProjectId must already
            // hold the wanted values.
            set { _gridName = value;
            LoadGridLayout();
            }
        }

        public int ColumnWidth
        {
            get { return _columnWidth; }
        }

        public string ColumnLabel
        {
            get { return _columnLabel; }
        }

        public int Columnorder
        {
            get { return _columnorder; }
            set { _columnorder = value; }

        }
        #endregion

        #region DataTables
        GridLayoutsDataTable _dv;
        #endregion

        #region Private Methods

        private void LoadGridLayout()
        {
            if (!_connectToPersonnalizedGrid)
            {
                _dv = PeregrineFacade.GetGridLayouts(EpmApplication.InstanceUrl,EpmApplication.LcId, _gridName);
            }
            else
            {
                _dv = PeregrineFacade.GetPersonnalGridLayout(EpmApplication.InstanceUrl, _projectId, EpmApplication.LcId, _gridName);
            }
        }

        private void GetValues()
        {
            if (_dv == null)
                return;
            // The match is exact and case-sensitive, and the first matching row wins if several
            // share a name.
            var v = _dv.Where(s => s.ColumnName.Equals(_columnName))
                .Select(s=>s)
                .FirstOrDefault();
            if (v == null)
                return;
            _columnLabel = v.ColumnLabel;
            _columnWidth =Convert.ToInt32(v.ColumnWidth);
            _columnVisible = v.ColumnVisible;
            // If reading or converting ColumnOrder throws, the order becomes 0 so the other values
            // already read are kept.
            try
            {
                _columnorder = Convert.ToInt32(v.ColumnOrder);
            }
            catch
            {
                _columnorder= 0;
            }
            

        }
        #endregion

        #region Public Methods
        public void SavePersonnalGridLayout(Guid projectId,string columnName, int width,int order)
        {
            // The cached _dv is not updated, so ColumnName keeps returning the old layout until
            // GridName is set again.
            PeregrineFacade.InsertPersonnalGridLayout(EpmApplication.InstanceUrl, projectId, columnName, width, order);
        }
        #endregion
    }
}
