/*
 * Imports OBS rows through ObsFacade: it validates and prepares them, accepts the changes and
 * processes them against the stored TST rows. It then checks the stored rows, the reorganisations
 * and the OBS lookup table read through the web service agent. The second test imports twice, so
 * the second input can leave out rows that the first import stored.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.Obs;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceLookupTable;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class ObsImportTests
    {
        private static ObsDataTable Input(params string[] names)
        {
            var table = new ObsDataTable();
            foreach (var name in names)
            {
                var row = table.NewObsRow();
                // TST.A gets the description renamed in every import, and the other names get "d "
                // plus the name.
                row.OBSName = name; row.Description = name == "TST.A" ? "renamed" : "d " + name; row.StartDate = new DateTime(2020, 1, 1);
                // Level is the number of dots plus one, so TST.X.Y gets level 3.
                row.Level = name.Count(c => c == '.') + 1; row.Archive = false; row.IsValid = true; row.IsLeaf = false;
                table.AddObsRow(row);
            }
            return table;
        }

        private static ObsDataTable Mine()
        {
            var mine = new ObsDataTable();
            foreach (var row in ObsFacade.GetObs(Epm.Url, Epm.ConfigPath).Where(r => r.OBSName.StartsWith("TST"))) mine.ImportRow(row);
            return mine;
        }

        private static void Import(Context.Context context, ObsDataTable input)
        {
            input = ObsFacade.ValidateAndPrepareObs(Epm.Url, Epm.ConfigPath, context, input);
            input.AcceptChanges();
            ObsFacade.ProcessObs(Epm.Url, Epm.ConfigPath, context, Mine(), input);
        }

        [Fact]
        public void AnObsWithoutParentIsNotInserted()
        {
            var context = Epm.Job("obs", out var log);
            // TST.X is not in the input, so TST.X.Y has no parent.
            Import(context, Input("TST", "TST.X.Y"));

            Assert.DoesNotContain(Mine(), r => r.OBSName == "TST.X.Y");
            Assert.Contains("Error: OBS TST.X.Y does not have a parent, insert aborted", log);
        }

        [Fact]
        public void ObsImportSyncsTheObsLookupTableArchivesObsInUseAndTheirReorganisations()
        {
            var context = Epm.Job("obs", out var log);
            Import(context, Input("TST", "TST.A", "TST.B", "TST.C", "TST..BAD"));
            var inUse = Guid.NewGuid();
            // A lookup value for TST.B, together with a task field value pointing at it, marks
            // TST.B as in use.
            Epm.Sql("insert into msp_lookup_table_values values ('e0000000-0000-0000-0000-000000000001', @p0, 'TST.B', null)", inUse);
            Epm.Sql("insert into msp_task_custom_field_values values (@p0, @p1, 'e1000000-0000-0000-0000-000000000001', null, @p2)", Guid.NewGuid(), Guid.NewGuid(), inUse);
            Epm.Sql("insert into obs_reorganisations (obsname_old, obsname_new) values ('TST.OLD', 'TST.B')");

            // TST.B and TST.C are left out of this import: TST.C is dropped, while TST.B stays
            // because it is in use, and it is archived with an end date.
            Import(context, Input("TST", "TST.A", "TST.D"));

            var saved = Mine();
            Assert.Equal(new[] { "TST", "TST.A", "TST.B", "TST.D" }, saved.Select(r => r.OBSName).OrderBy(n => n));
            var archived = saved.Single(r => r.OBSName == "TST.B");
            Assert.True(archived.Archive);
            Assert.Equal(new DateTime(2024, 6, 9), archived.EndDate);
            // The reorganisation that points at TST.B is archived along with it.
            Assert.True(ObsFacade.GetObsReorganisations(Epm.Url, Epm.ConfigPath).Single(r => r.OBSName_New == "TST.B").Archive);
            Assert.Contains("Warning: Invalid value for OBS Name 'TST..BAD' insert aborted.", log);

            var agent = new WebServiceLookupTableServiceAgent(Epm.Url, Epm.ConfigPath);
            var lut = agent.ReadLookupTablesMultiLang(new[] { ProjectServerPsi.ProjectServerStore.Uid("lookup:LUT_OBS") }, false);
            var values = lut.LookupTableValues.Cast<LookupTableMultiLangDataSet.LookupTableValuesRow>().ToDictionary(v => v.LT_VALUE_FULL);
            Assert.Equal(new[] { "TST", "TST.A", "TST.B", "TST.D" }, values.Keys.Where(k => k.StartsWith("TST")).OrderBy(k => k));
            Assert.Equal("renamed", values["TST.A"].LT_VALUE_DESC);
            // TST.D's parent structure in the lookup table is the structure of TST, the name
            // before its last dot.
            Assert.Equal(values["TST"].LT_STRUCT_UID, lut.LookupTableStructures.FindByLT_STRUCT_UID(values["TST.D"].LT_STRUCT_UID).LT_PARENT_STRUCT_UID);
        }
    }
}
