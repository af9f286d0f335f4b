/*
 * Builds and shows two temporary task views in Microsoft Project. One lists tasks flagged by the
 * BTAW Trace Flag field; the other lists tasks whose Status Manager differs from a given project
 * owner. Each SetView method creates or overwrites a named filter and table, creates or updates a
 * Gantt view that binds them, and opens it in a new window with screen updating and the cancel key
 * turned off. The expected order is SaveCurrentViewForRestore, then a SetView method, then
 * RestoreSavedView, which closes that window, turns updating and cancelling back on and reapplies
 * the saved view. HideViewsInMenu keeps the named items out of Project's menus.
 */
using System.Linq;

using MSProject = Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins.Common
{
    internal class ViewUtil
    {
        /// <summary>
        /// HideViewsInMenu and the SetView methods must use these same strings, or the hide step
        /// misses the objects that were created.
        /// </summary>
        private const string BtawView = "Norvotor.Views.Btaw";
        private const string BtawFilter = "Norvotor.Filters.Btaw";
        private const string BtawTable = "Norvotor.Tables.Btaw";
        private const string PosumView = "Norvotor.Views.Posum";
        private const string PosumFilter = "Norvotor.Filters.Posum";
        private const string PosumTable = "Norvotor.Tables.Posum";

        /// <summary>
        /// Only SaveCurrentViewForRestore sets this, so RestoreSavedView depends on that call
        /// having come first.
        /// </summary>
        private string _restoreView = string.Empty;

        #region Public Methods

        public void SaveCurrentViewForRestore()
        {
            _restoreView = EpmApplication.Application.ActiveProject.CurrentView;
        }

        public void RestoreSavedView()
        {
            // Closes whichever window is active, expected to be the one CreateNewWindow opened.
            // The next steps undo CreateNewWindow's ScreenUpdating and EnableCancelKey settings
            // before the saved view is reapplied.
            EpmApplication.Application.Windows.ActiveWindow.Close();
            EpmApplication.Application.ScreenUpdating = true;
            EpmApplication.Application.EnableCancelKey = MSProject.PjEnableCancelKey.pjInterrupt;
            ((MSProject._MSProject)EpmApplication.Application).ViewApply(_restoreView);
        }

        public void HideViewsInMenu()
        {
            string[] views = { BtawView, PosumView };
            string[] tables = { BtawTable, PosumTable };
            string[] filters = { BtawFilter, PosumFilter };

            foreach (string viewName in views)
            {
                // Names are matched exactly and case-sensitively; when no view matches, v is null
                // and nothing changes.
                MSProject.View v = EpmApplication.ActiveProject.Views
                    .Cast<MSProject.View>()
                    .DefaultIfEmpty(null)
                    .SingleOrDefault(view => view.Name.Equals(viewName));

                if (v != null) v.ShowInMenu = false;
            }

            foreach (string tableName in tables)
            {
                // Only task tables are searched, matching the TaskTable: true used when the tables
                // are created.
                MSProject.Table t = EpmApplication.ActiveProject.TaskTables
                   .Cast<MSProject.Table>()
                   .DefaultIfEmpty(null)
                   .SingleOrDefault(table => table.Name.Equals(tableName));

                if (t != null) t.ShowInMenu = false;
            }

            foreach (string filterName in filters)
            {
                // Only task filters are searched, matching the TaskFilter: true used in the
                // SetView methods.
                MSProject.Filter f = EpmApplication.ActiveProject.TaskFilters
                    .Cast<MSProject.Filter>()
                    .DefaultIfEmpty(null)
                    .SingleOrDefault(filter => filter.Name.Equals(filterName));

                if (f != null) f.ShowInMenu = false;
            }
        }

        public void SetViewPosum(string projectOwner)
        {
            // Alerts are suppressed so that overwriting an existing filter, table or view shows no
            // prompts; the caller's setting is put back at the end.
            bool enableAlerts = EpmApplication.Application.DisplayAlerts;
            EpmApplication.Application.DisplayAlerts = false;
            // The filter keeps non-summary tasks whose Status Manager does not equal projectOwner.
            // The test is first given in a non-English wording; if Project rejects it, the catch
            // repeats the call with the English operator text.
            try
            {
                ((MSProject._MSProject)EpmApplication.Application).FilterEdit(Name: PosumFilter,
                                                       TaskFilter: true,
                                                       Create: true,
                                                       OverwriteExisting: true,
                                                       FieldName: "Status Manager",
                                                       Test: "Nerovná se",
                                                       Value: projectOwner,
                                                       ShowInMenu: false,
                                                       ShowSummaryTasks: false);
            }
            catch
            {
                ((MSProject._MSProject)EpmApplication.Application).FilterEdit(Name: PosumFilter,
                                                       TaskFilter: true,
                                                       Create: true,
                                                       OverwriteExisting: true,
                                                       FieldName: "Status Manager",
                                                       Test: "does not equal",
                                                       Value: projectOwner,
                                                       ShowInMenu: false,
                                                       ShowSummaryTasks: false);
            }
            ((MSProject._MSProject)EpmApplication.Application).TableEdit(Name: PosumTable,
                                                       TaskTable: true,
                                                       Create: true,
                                                       OverwriteExisting: true,
                                                       FieldName: "ID",
                                                       ShowInMenu: false,
                                                       LockFirstColumn: true);

            ((MSProject._MSProject)EpmApplication.Application).TableEdit(Name: PosumTable,
                                                       TaskTable: true,
                                                       FieldName: "Status Manager");

            // By now the table has been rebuilt with ID as the locked first column and Status
            // Manager added by the second edit. Create is passed only when no view of this name
            // exists; otherwise the existing view is edited to use the rebuilt table and filter.
            var createNewView = !ViewExistsInViews(PosumView, EpmApplication.ActiveProject.Views);
            ((MSProject._MSProject)EpmApplication.Application).ViewEditSingle(Name: PosumView,
                                                        Create: createNewView,
                                                        Screen: MSProject.PjViewScreen.pjGantt,
                                                        ShowInMenu: false,
                                                        HighlightFilter: false,
                                                        Table: PosumTable,
                                                        Filter: PosumFilter);

            // Opens the view in a new window, which also leaves screen updating and the cancel key
            // off until RestoreSavedView.
            CreateNewWindow(PosumView);
            // Restores the alert setting read at the start of the method.
            EpmApplication.Application.DisplayAlerts = enableAlerts;
        }

        public void SetViewBtaw()
        {
            bool enableAlerts = EpmApplication.Application.DisplayAlerts;
            EpmApplication.Application.DisplayAlerts = false;
            // The filter keeps non-summary tasks whose BTAW Trace Flag equals "1", the same field
            // name that CustomFields.BtawTraceFlag resolves. As in SetViewPosum, the English test
            // text is the fallback.
            try
            {
                ((MSProject._MSProject)EpmApplication.Application).FilterEdit(Name: BtawFilter,
                                                       TaskFilter: true,
                                                       Create: true,
                                                       OverwriteExisting: true,
                                                       FieldName: "BTAW Trace Flag",
                                                       Test: "Rovná se",
                                                       Value: "1",
                                                       ShowInMenu: false,
                                                       ShowSummaryTasks: false);
            }
            catch
            {
                ((MSProject._MSProject)EpmApplication.Application).FilterEdit(Name: BtawFilter,
                                                       TaskFilter: true,
                                                       Create: true,
                                                       OverwriteExisting: true,
                                                       FieldName: "BTAW Trace Flag",
                                                       Test: "equals",
                                                       Value: "1",
                                                       ShowInMenu: false,
                                                       ShowSummaryTasks: false);
            }
            

            ((MSProject._MSProject)EpmApplication.Application).TableEdit(Name: BtawTable,
                                                       TaskTable: true,
                                                       Create: true,
                                                       OverwriteExisting: true,
                                                       FieldName: "ID",
                                                       ShowInMenu: false,
                                                       LockFirstColumn: true);

            ((MSProject._MSProject)EpmApplication.Application).TableEdit(Name: BtawTable,
                                                       TaskTable: true,
                                                       FieldName: "Name");

            ((MSProject._MSProject)EpmApplication.Application).TableEdit(Name: BtawTable,
                                                       TaskTable: true,
                                                       FieldName: "Start");

            // The table now holds ID (locked), Name and Start. The view is created only if it is
            // missing; otherwise it is edited in place.
            var createNewView = !ViewExistsInViews(BtawView, EpmApplication.ActiveProject.Views);
            ((MSProject._MSProject)EpmApplication.Application).ViewEditSingle(Name: BtawView,
                                                        Create: createNewView,
                                                        Screen: MSProject.PjViewScreen.pjGantt,
                                                        ShowInMenu: false,
                                                        HighlightFilter: false,
                                                        Table: BtawTable,
                                                        Filter: BtawFilter);

            // Leaves the new window active, so a later RestoreSavedView closes this window.
            CreateNewWindow(BtawView);
            EpmApplication.Application.DisplayAlerts = enableAlerts;
        }

        #endregion

        #region Private methods

        private static void CreateNewWindow(string viewName)
        {
            // Screen updating and Esc cancelling stay off after this returns; RestoreSavedView is
            // where they are turned back on.
            EpmApplication.Application.ScreenUpdating = false;
            EpmApplication.Application.EnableCancelKey = MSProject.PjEnableCancelKey.pjDisabled;
            ((MSProject._MSProject)EpmApplication.Application).WindowNewWindow(EpmApplication.ActiveProject, viewName, false, false);
        }

        private static bool ViewExistsInViews(string viewName, MSProject.Views views)
        {
            // Exact, case-sensitive match on View.Name; returns true as soon as any view has that
            // name.
            return views.Cast<MSProject.View>()
                .Any(view => view.Name.Equals(viewName));
        }

        #endregion
    }
}
