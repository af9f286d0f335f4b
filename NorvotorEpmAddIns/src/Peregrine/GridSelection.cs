/*
 * Tracks the selected objects as ObjectType and ObjectNr string pairs in an in-memory DataTable
 * that the constructor creates. AddSelected does not check for duplicates, so one pair added twice
 * counts twice and RemoveSelected drops only one copy. Lookups build a DataTable.Select filter
 * with single quotes doubled.
 */
using System.Data;

namespace Norvotor.Epm.Addins.Peregrine
{
    public class Gridselection
    {
        #region Private Variables
        private DataTable _dt;
        #endregion

        #region Public Variables
        public int SelectedObjects
        {
            get { return _dt.Rows.Count; }
        }
        #endregion

        #region Constructor
        public Gridselection()
        {
            CreateTable();
        }
        #endregion


        #region Public Methods
        public void AddSelected(string ObjectType, string Objectnr)
        {
            DataRow r = _dt.NewRow();
            r["ObjectType"] = ObjectType;
            r["ObjectNr"] = Objectnr;
            _dt.Rows.Add(r);
        }

        public void RemoveSelected(string ObjectType,string ObjectNr)
        {
            DataRow[] r = GetDataRow(ObjectType, ObjectNr);
            if (r.Length > 0)
            {
                // Rows added with Rows.Add are in the Added state, so Delete removes them from the
                // table at once and SelectedObjects drops by one.
                r[0].Delete();
            }
        }

        public bool GetSelected(string ObjectType, string ObjectNr)
        {
            DataRow[] r = GetDataRow(ObjectType, ObjectNr);
            return r.Length > 0; ;
        }

        public void DeleteAll()
        {
            _dt.Rows.Clear();
        }
        #endregion
        #region Private Methods
        private void CreateTable()
        {
            _dt = new DataTable();
            _dt.Columns.Add("ObjectType", typeof(string));
            _dt.Columns.Add("ObjectNr", typeof(string));
        }

        private DataRow[] GetDataRow(string ObjectType, string ObjectNr)
        {
            // The Select expression finds the ObjectNr column through the filter's "Objectnr".
            return _dt.Select(string.Format("ObjectType ='{0}'AND Objectnr ='{1}'", EscapeFilterValue(ObjectType), EscapeFilterValue(ObjectNr)));
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubling quotes keeps a value such as O'Neil inside the filter's string literal; a
            // null passes through and string.Format turns it into an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
