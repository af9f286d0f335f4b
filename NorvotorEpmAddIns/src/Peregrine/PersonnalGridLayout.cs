/*
 * Holds one column's personal layout: its name, display order and width, set by the constructor
 * and changeable through the properties. No value is checked.
 */
namespace Norvotor.Epm.Addins.Peregrine
{
    class PersonnalGridLayout
    {
        #region Private Variables
        private string _columnName;
        private int _columnOrder;
        private int _columnWidth;
        #endregion

        #region Properties

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public int ColumnOrder
        {
            get { return _columnOrder; }
            set { _columnOrder = value; }
        }

        public int ColumnWidth
        {
            get { return _columnWidth; }
            set { _columnWidth = value; }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Stores the values as given, with no range or null checks.
        /// </summary>
        public PersonnalGridLayout(string columnName, int columnOrder, int columnWidth)
        {
            _columnName = columnName;
            _columnOrder = columnOrder;
            _columnWidth = columnWidth;
        }

        #endregion
    }
}
