/*
 * Runs the calls of the add-in's Service Center screens against the shared service fixture through
 * the add-in's client: the filter screen with operators, grid and a filter copied between
 * projects, the import and detail grids with a personal column width, and opening a plan from the
 * server through the Project object model before reading its settings and last-update stamp. Each
 * test makes its own project ids, so rows written by one test do not disturb another.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Entities.Peregrine;
using Norvotor.Epm.Entities.ProjectData;
using Xunit;
using FilterType = Norvotor.Epm.Common.Enumerables.Peregrine.FilterType;

namespace Norvotor.Epm.Services.Tests
{
    /// <summary>The add-in's Service Center screens against the service, through the add-in's own client.</summary>
    public class ServiceCenterTests : IClassFixture<Service>
    {
        /// <summary>
        /// Only the instance URL of the fixture is needed.
        /// </summary>
        private readonly string _url;

        public ServiceCenterTests(Service service)
        {
            _url = service.InstanceUrl;
        }

        [Fact]
        public void The_filter_screen_gets_its_filters_operators_by_data_type_and_grid_and_a_copied_filter_selects_objects()
        {
            using (var fb = WSFacadeBase.CreateFacade(_url))
            {
                // The same filter is saved for two projects; the second project's copy is read
                // back and its SQL is used to load objects.
                Guid plan = Guid.NewGuid(), other = Guid.NewGuid();
                const string sql = "PeregrineObjectsObjectType = 'INC' COLLATE Latin1_General_CI_AI_WS AND Status LIKE '%open%' COLLATE Latin1_General_CI_AI_WS ";
                fb.Client.Peregrine_InsertFilter(_url, plan, FilterType.Local, "Open incidents", sql, "@*|PeregrineObjectsObjectType|=|INC|*@AND|*|Status|LIKE|open|*", "jnovak", DateTime.Now);
                fb.Client.Peregrine_InsertFilter(_url, other, FilterType.Local, "Open incidents", sql, "@*|PeregrineObjectsObjectType|=|INC|*@AND|*|Status|LIKE|open|*", "ekral", DateTime.Now);
                var copied = WSHelper.DataDeserialize<FilterListDataTable>(fb.Client.Peregrine_GetFiltersByProject(_url, other)).Single();
                // The test adds the column to the deserialized table, so the row must still be
                // readable after the table changes shape.
                copied.Table.Columns.Add("TBSTRING", typeof(string)); // the screens' combo boxes add their text column
                var logic = WSHelper.DataDeserialize<FilterOperatorsDataTable>(fb.Client.Peregrine_GetFilterOperatorBySet(_url, 1033, "LOGIC"));
                var andOr = WSHelper.DataDeserialize<FilterOperatorsDataTable>(fb.Client.Peregrine_GetFilterOperatorBySet(_url, 1033, "AND/OR"));
                var grid = WSHelper.DataDeserialize<GridLayoutsDataTable>(fb.Client.Peregrine_GetGridLayouts(_url, 1033, "FILTER"));
                var objects = WSHelper.DataDeserialize<ObjectsInProjectDataTable>(fb.Client.Peregrine_LoadServiceCenterObjects(_url, copied.FilterExpressionSQL, other));

                // DataTable.Select filters by expression, so only string operators remain, and the
                // comparison also fixes their order.
                Assert.Equal(new[] { "=", "<>", "LIKE", "NOT LIKE" }, logic.Select("DataType = 'System.String'").Select(o => (string)o["OPERATOR"]));
                // For data type ALL, LIKE is expected to add wildcards.
                Assert.True((bool)logic.Select("DataType = 'ALL' AND OPERATOR = 'LIKE'").Single()["SurroundWithJokers"]);
                Assert.Equal(new[] { "AND", "OR" }, andOr.Select(o => o.OPERATOR));
                // The FILTER grid defines the filter editor's columns in this order.
                Assert.Equal(new[] { "col_andor", "col_open", "col_filterfields", "col_operators", "col_value", "col_close" }, grid.Select(c => c.ColumnName));
                // Only INC0100 is expected to be both an incident and open.
                Assert.Equal("INC0100", objects.Single().PeregrineObjectsNumber);
            }
        }

        [Fact]
        public void The_import_screen_and_the_refresh_details_get_their_columns_and_a_column_width_is_kept_per_user()
        {
            using (var fb = WSFacadeBase.CreateFacade(_url))
            {
                var plan = Guid.NewGuid();
                // A personal width of 330 and order 5 for one column of a new plan.
                fb.Client.Peregrine_InsertPersonnalGridLayout(_url, plan, "Description", 330, 5);
                var objects = WSHelper.DataDeserialize<GridLayoutsDataTable>(fb.Client.Peregrine_GetGridLayouts(_url, 1033, "PEREGRINE"));
                var personal = WSHelper.DataDeserialize<GridLayoutsDataTable>(fb.Client.Peregrine_GetPersonnalGridLayout(_url, plan, 1033, "PEREGRINE"));
                var details = WSHelper.DataDeserialize<GridLayoutsDataTable>(fb.Client.Peregrine_GetGridLayouts(_url, 1033, "DETAIL"));

                Assert.Equal(Enumerable.Range(0, 33), objects.Select(c => c.ColumnOrder)); // display indexes of FormPeregrine's columns
                Assert.Contains(objects, c => c.ColumnName == "coordinatorName" && c.ColumnLabel == "Coordinator");
                Assert.Equal(200, objects.Single(c => c.ColumnName == "Description").ColumnWidth);
                Assert.Equal(330, personal.Single(c => c.ColumnName == "Description").ColumnWidth);
                // The DETAIL grid is expected to show 16 columns whose names start with DT_.
                Assert.Equal(16, details.Count(c => c.ColumnName.StartsWith("DT_") && c.ColumnVisible));
            }
        }

        [Fact]
        public void A_plan_opened_from_the_server_reads_its_settings_and_its_last_update_before_the_refresh()
        {
            using (var fb = WSFacadeBase.CreateFacade(_url))
            {
                // A Project application with an active server profile, so FileOpen resolves plans
                // by name on that server.
                var app = new Application();
                var server = new ServerProfile { Name = "EPM", ServerURL = "https://" + _url };
                ((ProfileList)app.Profiles).ActiveProfile = server;
                // Each published project's name is mapped to its UID in the profile, which is how
                // FileOpen finds the server GUID below.
                foreach (var published in WSHelper.DataDeserialize<ProjectOwnershipListDataTable>(fb.Client.Project_GetProjectOwnershipList(_url)))
                    server.Projects[published.PROJ_NAME] = published.PROJ_UID;
                var plan = new Guid(app.FileOpen("Portal refresh").GetServerProjectGuid());

                var settings = WSHelper.DataDeserialize<ProjectSettingsDataTable>(fb.Client.Peregrine_GetSettingsByProjectId(_url, plan)).Single();
                // The first call stamps the plan; the 2.1 second wait makes the second stamp
                // differ, and the second call returns the earlier stamp, expected within a second
                // of opening.
                DateTime opened = DateTime.Now;
                fb.Client.Peregrine_InsertProjectTimestampLastUpdate(_url, plan);
                Thread.Sleep(2100);
                DateTime previous = fb.Client.Peregrine_InsertProjectTimestampLastUpdate(_url, plan);

                Assert.Equal("Portal refresh", settings.ProjectName);
                Assert.InRange(previous, opened.AddSeconds(-1), opened.AddSeconds(1)); // UpDate refreshes when it is of an earlier day
            }
        }
    }
}
