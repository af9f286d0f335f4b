/*
 * Integration tests for PeregrineFacade: each test calls the facade with Epm.Url and
 * Epm.ConfigPath and checks what the calls read back. The tests cover a project's saved filters,
 * the objects a filter expression selects, importing and hiding objects in a project, project
 * settings, personal versus default grid layouts, and lookup data. xUnit builds a new class
 * instance for each test, so each test gets its own _project id. The expected object numbers,
 * translations and parameters are data that must already be stored before these tests run.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.Peregrine;
using Norvotor.Epm.Common.Enumerables.Peregrine;
using Norvotor.Epm.Entities.Peregrine;
using Xunit;

namespace Norvotor.Epm.Business.Tests
{
    public class PeregrineTests
    {
        /// <summary>
        /// Each test gets a new, unused project id, so rows written by one test are never found by
        /// another.
        /// </summary>
        private readonly Guid _project = Guid.NewGuid();

        [Fact]
        public void ManagesTheFiltersOfAProject()
        {
            int id = PeregrineFacade.InsertFilter(Epm.Url, Epm.ConfigPath, _project, FilterType.CustomFilter, "Open RFCs",
                "Status = 'Open'", "<grid/>", "jnovak", DateTime.Today);
            // The update changes the expression and the grid XML but passes no project id, so the
            // row is found through the id that InsertFilter returned.
            PeregrineFacade.UpdateFilter(Epm.Url, Epm.ConfigPath, id, "Status LIKE '%open%' COLLATE Latin1_General_CI_AI_WS", "<grid2/>", "ekral", DateTime.Today);

            // Assert.Single fails unless exactly one filter comes back, so the update must change
            // the row rather than add a second one.
            FilterListRow filter = Assert.Single(PeregrineFacade.GetFiltersByProject(Epm.Url, Epm.ConfigPath, _project));
            Assert.Equal(id, filter.FilterListId);
            Assert.Equal("<grid2/>", filter.FilterExpressionGrid);

            PeregrineFacade.DeleteFilter(Epm.Url, Epm.ConfigPath, _project, id);
            Assert.Empty(PeregrineFacade.GetFiltersByProject(Epm.Url, Epm.ConfigPath, _project));
        }

        [Fact]
        public void LoadsTheObjectsAFilterSelects()
        {
            // The expression is SQL-style text and mixes AND/OR with a case- and
            // accent-insensitive collation, so 'INVOICE' should also match lower-case
            // descriptions.
            var rows = PeregrineFacade.LoadServiceCenterObjects(Epm.Url, Epm.ConfigPath,
                "PeregrineObjectsObjectType = 'RFC' AND (Description LIKE '%INVOICE%' COLLATE Latin1_General_CI_AI_WS OR EstimatedWorkLoad > 5)", _project);

            Assert.Equal(new[] { "RFC0001", "RFC0002" }, rows.Select(r => r.PeregrineObjectsNumber));
            // An empty expression is expected to apply no filter and return as many rows as
            // GetAllObjects with a null type.
            Assert.Equal(PeregrineFacade.GetAllObjects(Epm.Url, Epm.ConfigPath, null).Count, PeregrineFacade.LoadServiceCenterObjects(Epm.Url, Epm.ConfigPath, "", _project).Count);
            // The dates are SQL Server 'yyyyMMdd HH:mm:ss' literals, and the doubled quote in
            // 'O''Neil' escapes an apostrophe inside the string.
            Assert.Equal("INC0100", PeregrineFacade.LoadServiceCenterObjects(Epm.Url, Epm.ConfigPath, "RequestDate > '20240301 00:00:00' AND RequestDate < '20240401 00:00:00' AND Description <> 'O''Neil'", _project).Single().PeregrineObjectsNumber);
        }

        [Fact]
        public void ImportsObjectsIntoAProjectAndHidesThem()
        {
            // A first insert is expected to report one affected row.
            Assert.Equal(1, PeregrineFacade.InsertObjectInProject(Epm.Url, Epm.ConfigPath, _project, "RFC0001", "RFC", 12, true, false, "jnovak"));
            var bulk = new ObjectsInProjectDataTable();
            var row = bulk.NewObjectsInProjectRow();
            row.ProjectId = _project; row.PeregrineId = "INC0100"; row.ObjectType = "INC"; row.ProjectTaskUniqueId = 13;
            bulk.AddObjectsInProjectRow(row);
            PeregrineFacade.BulkInsertObjectsInProject(Epm.Url, Epm.ConfigPath, bulk);
            // Inserting RFC0001 again with the last flag set does not add a row, since only tasks
            // 12 and 13 are read back. It only changes that row, so row 0 then reads as hidden.
            PeregrineFacade.InsertObjectInProject(Epm.Url, Epm.ConfigPath, _project, "RFC0001", "RFC", 12, true, true, "jnovak");

            var inProject = PeregrineFacade.GetObjectsOnProjectByProjectId(Epm.Url, Epm.ConfigPath, _project);
            Assert.Equal(new[] { 12, 13 }, inProject.Select(r => r.ProjectTaskUniqueId));
            // "hidden" is read through the row indexer as an untyped column, so the cast to bool
            // throws if the value is DBNull.
            Assert.True((bool)inProject[0]["hidden"]);
            Assert.Equal("New invoice layout", inProject[0].Description);

            PeregrineFacade.DeleteObjectInProject(Epm.Url, Epm.ConfigPath, _project, "INC0100", "INC", 13);
            Assert.Single(PeregrineFacade.GetObjectsOnProjectByProjectId(Epm.Url, Epm.ConfigPath, _project));
            Assert.True(PeregrineFacade.InsertProjectTimestampLastUpdate(Epm.Url, Epm.ConfigPath, _project) > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void KeepsTheSettingsOfAProject()
        {
            // a project without settings gets the defaults: the add-in reads the first row on project open
            Assert.Equal(0m, Assert.Single(PeregrineFacade.GetSettingsByProjectId(Epm.Url, Epm.ConfigPath, _project)).DefFilterId);
            // The second call replaces the first, leaving one settings row with DefFilterId 7.
            PeregrineFacade.UpdateProjectSettings(Epm.Url, Epm.ConfigPath, _project, "Plan", 0, true, 1, 2, false, 1, false);
            PeregrineFacade.UpdateProjectSettings(Epm.Url, Epm.ConfigPath, _project, "Plan", 7, false, 1, 2, true, 1, false);

            ProjectSettingsRow settings = Assert.Single(PeregrineFacade.GetSettingsByProjectId(Epm.Url, Epm.ConfigPath, _project));
            Assert.Equal(7m, settings.DefFilterId);
            Assert.True(settings.CreateDependencies);
        }

        [Fact]
        public void KeepsAPersonalGridLayoutOverTheDefaultOne()
        {
            PeregrineFacade.InsertPersonnalGridLayout(Epm.Url, Epm.ConfigPath, _project, "Description", 400, null);
            // A null argument leaves the stored value as it is: width 400 from the first call and
            // order 9 from the second end up in one row.
            PeregrineFacade.InsertPersonnalGridLayout(Epm.Url, Epm.ConfigPath, _project, "Description", null, 9);

            var personal = PeregrineFacade.GetPersonnalGridLayout(Epm.Url, Epm.ConfigPath, _project, 1033, "PEREGRINE");
            var standard = PeregrineFacade.GetGridLayouts(Epm.Url, Epm.ConfigPath, 1033, "PEREGRINE");
            Assert.Equal(new[] { 400, 9 }, personal.Where(c => c.ColumnName == "Description").Select(c => new[] { c.ColumnWidth, c.ColumnOrder }).Single());
            // The personal width of 400 does not change the default layout, which keeps 200.
            Assert.Equal(200, standard.Single(c => c.ColumnName == "Description").ColumnWidth);
        }

        [Fact]
        public void GivesFilterFieldsOperatorsTranslationsAndParameters()
        {
            // LCID 1043 is Dutch, so the localized field name "Omschrijving" maps to the
            // Description column.
            Assert.Contains(PeregrineFacade.GetFilterFieldsByLcid(Epm.Url, Epm.ConfigPath, 1043), f => f.FilterField == "Omschrijving" && f.TableName == "Description");
            // DataType is read through the indexer, and the LIKE operator for strings is expected
            // to wrap the value in wildcards.
            Assert.True(PeregrineFacade.GetFilterOperatorBySet(Epm.Url, Epm.ConfigPath, 1033, "LOGIC").Single(o => o.OPERATOR == "LIKE" && (string)o["DataType"] == "System.String").SurroundWithJokers);
            Assert.Equal("Importeren", PeregrineFacade.GetTranslationSet(Epm.Url, Epm.ConfigPath, 1043).Single(t => t.Code == "btnImport").Translation);
            Assert.Equal("2000", PeregrineFacade.SelectAllGeneralParameters(Epm.Url, Epm.ConfigPath).Single(p => p.ParameterName == "TOP").Value);
            Assert.Equal(2, PeregrineFacade.GetAllObjects(Epm.Url, Epm.ConfigPath, "RFC").Count(o => o.IsValid));
        }
    }
}
