using System;
using System.Data;
using System.Linq;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Enumerables.Peregrine;
using Norvotor.Epm.Entities.Peregrine;
using Norvotor.Epm.Addins;

namespace Norvotor.Epm.Addins.Peregrine
{
    /// <summary>
    /// Class that encapsules everything that a Filter has to handle
    /// </summary>
    public class Filter
    {
        private DateTime _updateDate;
        private DateTime _lastUsageDate;
        private FilterType _filterType;
        private int _filterListId;
        private int _lastFilterSaved;
        private Guid _projId;
        private string _filterExpressionSql;
        private string _filterExpressionGrid;
        private string _filterName;
        private string _userIdUpdater;
        private string _userIdCreator;
        private string _templateFilterTranslation;
        private string _customFilterTranslation;
        private FilterListDataTable _filterView;
        public int FilterListId
        {
            get
            {
                return _filterListId;
            }
            set
            {
                _filterListId = value;
            }
        }

        /// <summary>
        /// Filter_Type column
        /// filter_type = 1 for default
        /// filter_type = 2 for customized filter
        /// </summary>
        public FilterType FilterType
        {
            get
            {
                return _filterType;
            }
            set
            {
                _filterType = value;
            }
        }

        public string FilterName
        {
            get
            {
                return _filterName;
            }
            set
            {
                _filterName = value;
            }
        }

        public string FilterExpressionSql
        {
            get
            {
                return _filterExpressionSql;
            }
            set
            {
                _filterExpressionSql = value;
            }
        }

        public string FilterExpressionGrid
        {
            get
            {
                return _filterExpressionGrid;
            }
            set
            {
                _filterExpressionGrid = value;
            }
        }

        /// <summary>
        /// Read only property
        /// </summary>
        public int LastFilterSavedId
        {
            get
            {
                return _lastFilterSaved;
            }
        }

        public string UserIdCreator
        {
            get
            {
                return _userIdCreator;
            }
            set
            {
                _userIdCreator = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                _updateDate = value;
            }
        }

        public string UserIdUpdater
        {
            get
            {
                return _userIdUpdater;
            }
            set
            {
                _userIdUpdater = value;
            }
        }

        public DateTime LastUsageDate
        {
            get
            {
                return _lastUsageDate;
            }
            set
            {
                _lastUsageDate = value;
            }
        }

        /// <summary>
        /// Method that loads all filters with PROJ_ID = projid from the database and returns it as a DataTable
        /// </summary>
        /// <param name="projid">Project id to filter table by</param>
        /// <returns>The filters for the project with id = projid</returns>
        public FilterListDataTable LoadFiltersByProjId(Guid projid)
        {
            // _projId is kept because SaveFilter and DeleteFilter send it to the server. The
            // handler is attached to each newly loaded table.
            _projId = projid;
            _filterView = PeregrineFacade.GetFiltersByProject(EpmApplication.InstanceUrl, projid);
            _filterView.RowChanged += _dv_ListChanged;
            return _filterView;
        }

        /// <summary>
        /// Method sets the local variables to the values of the filter
        /// with filterId = filterid
        /// </summary>
        /// <param name="filterId"></param>
        public void GetFilterByFilterId(decimal filterId)
        {
            try
            {
                // Needs LoadFiltersByProjId to have run first. A missing id or a duplicate id ends
                // in the catch below. The exception is only logged, and the fields keep whatever
                // values they held before.
                var result = _filterView.Where( f => f.FilterListId == filterId).DefaultIfEmpty(null).SingleOrDefault();
                _filterListId = (int)result.FilterListId;
                _filterType = (FilterType)result.FilterType;
                _filterName = result.FilterName;
                _filterExpressionGrid = result.FilterExpressionGrid;
                _filterExpressionSql = result.FilterExpressionSQL;
                _userIdCreator = result.UserIDCreator;
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }
        
        /// <summary>
        /// Method checks wether the filter with this name already exists for this project
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool CheckFilterAlreadyExists(string name)
        {

            try
            {
                // Ordinal comparison is case sensitive, so "Budget" and "budget" count as
                // different names. If the table is not loaded, the error is logged and false is
                // returned.
                return _filterView.Where(f => f.FilterName.Equals(name, StringComparison.Ordinal)).Count()>0;
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
            return false; 
        }

        /// <summary>
        /// Method that loads all the filter fields and returns as a DataTable
        /// </summary>
        /// <returns>Fields that can be used in a filter</returns>
        public FilterFieldsDataTable LoadFilterFields()
        {
            return PeregrineFacade.GetFilterFieldsByLcid(EpmApplication.InstanceUrl, EpmApplication.LcId);
        }

        /// <summary>
        /// Method that loads the filter operators and returns as a DataTable
        /// </summary>
        /// <returns>Operators that can be used in a filter</returns>
        public DataTable LoadFilterOperators(string operatorset)
        {
            return PeregrineFacade.GetFilterOperatorBySet(EpmApplication.InstanceUrl, EpmApplication.LcId, operatorset);
        }

        /// <summary>
        /// Method that creates a DataTable with open brackets and returns it
        /// </summary>
        /// <returns>The brackets that are able to open a filter</returns>
        public DataTable LoadBracketsOpen()
        {
            var dt = new DataTable();
            dt.Columns.Add("bracket", typeof (string));
            // The empty first row lets the user choose no bracket.
            dt.Rows.Add(new object[] {""});
            dt.Rows.Add(new object[] { "(" });
            return dt;
        }

        /// <summary>
        /// Method that creates a DataTable with closing brackets and returns it
        /// </summary>
        /// <returns>The brackets that are able to close a filter</returns>
        public DataTable LoadBracketsClose()
        {
            var dt = new DataTable();
            dt.Columns.Add("bracket", typeof(string));
            dt.Rows.Add(new object[] { "" });
            dt.Rows.Add(new object[] { ")" });
            return dt;
        }

        /// <summary>
        /// Method that sets all local fields to their default values
        /// </summary>
        public void NewFilter()
        {
            // _filterListId, _projId and _lastFilterSaved are not reset. A later UpdateFilter or
            // DeleteFilter still targets the last loaded filter and project.
            _filterType = default(FilterType);
            _filterName = string.Empty;
            _filterExpressionSql = string.Empty;
            _filterExpressionGrid = string.Empty;
            _userIdCreator = string.Empty;
            _userIdUpdater = string.Empty;
            _updateDate = new DateTime();
            _lastUsageDate = new DateTime();
        }

        /// <summary>
        /// Method that updates an existing filter with the local fields data
        /// </summary>
        public void UpdateFilter()
        {
            try
            {
                PeregrineFacade.UpdateFilter(EpmApplication.InstanceUrl, _filterListId, _filterExpressionSql, _filterExpressionGrid, _userIdUpdater, _lastUsageDate);
                // Set only after the server call returns without an exception.
                _lastFilterSaved = _filterListId;
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Method that saves the local fields into a new filter
        /// </summary>
        public void SaveFilter()
        {
            var newFilterRow = _filterView.NewFilterListRow();
            newFilterRow.FilterType = (int) _filterType;
            newFilterRow.FilterName = _filterName;
            newFilterRow.FilterExpressionSQL = _filterExpressionSql;
            newFilterRow.FilterExpressionGrid = _filterExpressionGrid;
            newFilterRow.UserIDCreator = _userIdCreator;
            newFilterRow.LastUsageDate = DateTime.Now;
            try
            {
                // The row is filled first but joins _filterView only after the server returns its
                // id. If the insert fails, the local table and LastFilterSavedId stay unchanged.
                var filterId = PeregrineFacade.InsertFilter(EpmApplication.InstanceUrl, _projId, _filterType, _filterName, _filterExpressionSql, _filterExpressionGrid, _userIdCreator, _lastUsageDate);
                newFilterRow.FilterListId = filterId;
                // Adding the row raises RowChanged on _filterView, so _dv_ListChanged runs here.
                _filterView.Rows.Add(newFilterRow);
                _lastFilterSaved = filterId;
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Method that deletes the filter with filterListId
        /// </summary>
        public void DeleteFilter()
        {
            // remove filter
            PeregrineFacade.DeleteFilter(EpmApplication.InstanceUrl, _projId, _filterListId);
        }

        /// <summary>
        /// Method that gets all filters from the database that is for the active project 
        /// and returns as a DataTable
        /// </summary>
        /// <param name="tab">Character index for the combobox</param>
        /// <returns>Filters for the project with an added string column for the combo box</returns>
        public FilterListDataTable GetSourceForCBBox(int tab)
        {
            _customFilterTranslation = Translator("CustomFilter");
            _templateFilterTranslation = Translator("TemplateFilter");

            // Each call loads a new table, so adding TBSTRING does not clash with an earlier call.
            // It also replaces _filterView and _projId for later saves and deletes.
            var tbl = LoadFiltersByProjId(new Guid(EpmApplication.ActiveProject.GetServerProjectGuid()));
            tbl.Columns.Add("TBSTRING", typeof(string));
            for(int i = 0; i < tbl.Count; i++)
            {
                var filtertype = "";
                var filtername = tbl[i].FilterName;
                // Every name is cut or padded to exactly tab characters, so the type text starts
                // at the same position in each entry. With tab = 10, "Budget" becomes "Budget
                // Template" and "Quarterly Review" becomes "Quarterly  Template" (using the
                // translated type text). A negative tab throws.
                if (filtername.Length > tab)
                    filtername = filtername.Substring(0, tab);
                else
                    filtername = filtername.PadRight(tab);
                // Filter types other than these two get an empty type text.
                switch ((FilterType)tbl[i].FilterType)
                {
                    case FilterType.DefaultFilter:
                        filtertype = _templateFilterTranslation;
                        break;
                    case FilterType.CustomFilter:
                        filtertype = _customFilterTranslation;
                        break;
                }
                tbl[i]["TBSTRING"] = filtername + " " + filtertype;
            }
            return tbl;
        }

        private static string Translator(string code)
        {
            try
            {
                // ResourceManager.GetString returns null for an unknown code. The text below is
                // used only when an exception is thrown.
                return Localization.ResourceManager.GetString(code);
            }
            catch { }
            return "No localization for code: '" + code + "'";
        }

        /// <summary>
        /// Event fires when the _filterView gets a new row or any row edited
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dataRowChangeEventArgs"></param>
        private void _dv_ListChanged(object sender, DataRowChangeEventArgs dataRowChangeEventArgs)
        {
            _filterView.OrderByDescending(r => r.FilterType);
        }

    }
}
