/*
 * Checks the view helper against the shared host. It saves the current view, switches to a custom
 * view with its own table and filter, and restores the saved view without leaving extra windows
 * open. It can also hide its custom views from the view menu.
 */
using System.Linq;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Addins.Common;
using Xunit;

namespace Norvotor.Epm.Addins.Tests
{
    public class ViewUtilTests
    {
        [Fact]
        public void Btaw_view_shows_only_the_flagged_tasks_and_the_saved_view_comes_back()
        {
            var pj = Host.Open("Btaw view", "Design", "Build", "Test");
            var flag = Host.App.FieldNameToFieldConstant("BTAW Trace Flag");
            // Only the second task gets the enterprise trace flag, so the filtered view must
            // select just that task.
            pj.Tasks[2].SetField(flag, "1");
            // The window count is taken before the switch so the restore can be checked for
            // leaving no extra window behind.
            int windows = Host.App.Windows.Count;

            var util = new ViewUtil();
            util.SaveCurrentViewForRestore();
            util.SetViewBtaw();

            Assert.Equal("Norvotor.Views.Btaw", pj.CurrentView);
            var table = pj.TaskTables.Cast<TaskTable>().Single(t => t.Name == "Norvotor.Tables.Btaw");
            Assert.Equal(new[] { PjField.pjTaskID, PjField.pjTaskName, PjField.pjTaskStart }, table.Fields.ToArray());
            Host.App.SelectAll();
            Assert.Equal(new[] { "Build" }, Host.App.ActiveSelection.Tasks.Cast<Task>().Select(t => t.Name));

            util.RestoreSavedView();
            Assert.Equal(windows, Host.App.Windows.Count);
            Assert.Equal("Gantt Chart", pj.CurrentView);
        }

        [Fact]
        public void Posum_filter_keeps_the_tasks_of_other_status_managers_and_views_are_hidden_from_the_menu()
        {
            var pj = Host.Open("Posum view", "Plan", "Do");
            // The first task is given the status manager that is later passed to the filter, and
            // the filter keeps only the task without it.
            pj.Tasks[1].SetField(PjField.pjTaskStatusManagerName, "Owner");

            var util = new ViewUtil();
            util.SaveCurrentViewForRestore();
            util.SetViewPosum("Owner");
            Host.App.SelectAll();
            Assert.Equal(new[] { "Do" }, Host.App.ActiveSelection.Tasks.Cast<Task>().Select(t => t.Name));
            util.RestoreSavedView();

            util.HideViewsInMenu();
            Assert.False(pj.Views.Cast<View>().Single(v => v.Name == "Norvotor.Views.Posum").ShowInMenu);
        }
    }
}
