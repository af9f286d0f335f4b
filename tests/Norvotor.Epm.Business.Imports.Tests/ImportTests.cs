/*
 * Drives the budget code, tactical budget and tactical file type imports through their facades,
 * mostly in the order validate, AcceptChanges, process, save. Validation drops bad rows and logs
 * each reason. Processing then compares the validated input with the rows already stored, read
 * through Mine or the Get calls, and decides what is inserted, updated, archived or invalidated.
 * The tests search the job log for the reasons and read the stored rows back afterwards.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.BudgetCode;
using Norvotor.Epm.Business.FileTypeObs;
using Norvotor.Epm.Business.Obs;
using Nirvana.Core;
using Norvotor.Epm.Business.TacticalBudget;
using Norvotor.Epm.ServiceAgents;
using Norvotor.Epm.Common.Enumerables.Batch;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceLookupTable;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class BudgetCodeImportTests
    {
        /// <summary>
        /// Builds a row that passes validation unless the caller overrides checkBudget, with a
        /// registration period from 2020 through 2030.
        /// </summary>
        private static BudgetCodeRow Add(BudgetCodeDataTable table, string name, string description, string checkBudget = "Y")
        {
            var row = table.NewBudgetCodeRow();
            row.BudgetCodeName = name; row.Description = description; row.Level = 3; row.TacticalFileTypeID = "PRJ";
            row.CheckBudget = checkBudget; row.TimeRegistrationStatus = "Open"; row.Archive = false; row.IsValid = true;
            row.StartTimeRegistrationPeriod = new DateTime(2020, 1, 1); row.EndTimeRegistrationPeriod = new DateTime(2030, 12, 31);
            table.AddBudgetCodeRow(row);
            return row;
        }

        private static BudgetCodeDataTable Mine()
        {
            var mine = new BudgetCodeDataTable();
            // Keeps only names starting with T9., so rows from other tests stay out of the
            // comparison; ImportRow copies each row into the new table.
            foreach (var row in BudgetCodeFacade.GetBudgetCodes(Epm.Url, Epm.ConfigPath).Where(r => r.BudgetCodeName.StartsWith("T9."))) mine.ImportRow(row);
            return mine;
        }

        [Fact]
        public void ValidatesProcessesAndSavesWithCodesInUseArchived()
        {
            var context = Epm.Job("budget codes", out var log);
            var existing = new BudgetCodeDataTable();
            Add(existing, "T9.A.C1", "old"); Add(existing, "T9.B.C2", "in use"); Add(existing, "T9.C.C3", "unused");
            BudgetCodeFacade.SaveBudgetCodes(Epm.Url, Epm.ConfigPath, context, existing);
            // Links T9.B.C2 to a task custom field value so that it counts as in use.
            Epm.Sql("insert into msp_task_custom_field_values values (@p0, @p1, 'e1000000-0000-0000-0000-000000000002', 'T9.B.C2', null)", Guid.NewGuid(), Guid.NewGuid());

            var input = new BudgetCodeDataTable();
            // C1 changes its description, C4 is new, and C5 has CheckBudget X and is dropped by
            // validation; C2 and C3 are left out of the input.
            Add(input, "T9.A.C1", "renamed"); Add(input, "T9.D.C4", "new"); Add(input, "T9.E.C5", "bad", checkBudget: "X");
            input = BudgetCodeFacade.ValidateBudgetCodes(Epm.Url, Epm.ConfigPath, context, input, EBudgetCodeKey.Level1);
            // AcceptChanges sets every validated row to Unchanged before processing compares it
            // with the stored rows.
            input.AcceptChanges();
            // Marks each name present in the file; C2 and C3 are absent, so processing treats them
            // as missing.
            var inFile = input.ToDictionary(r => r.BudgetCodeName, r => true);
            var result = BudgetCodeFacade.ProcessBudgetCodes(Epm.Url, Epm.ConfigPath, context, Mine(), input, EBudgetCodeKey.Level1, inFile);
            BudgetCodeFacade.SaveBudgetCodes(Epm.Url, Epm.ConfigPath, context, result);

            var saved = Mine();
            // C3 was unused and is gone, while C2 is kept because it is in use, but it is
            // archived, invalid and closed.
            Assert.Equal(new[] { "T9.A.C1", "T9.B.C2", "T9.D.C4" }, saved.Select(r => r.BudgetCodeName));
            Assert.Equal("renamed", saved[0].Description);
            Assert.True(saved[1].Archive);
            Assert.False(saved[1].IsValid);
            Assert.Equal("Closed", saved[1].TimeRegistrationStatus);
            Assert.Contains("Warning: CheckBudget is Not Valid for BudgetCode T9.E.C5, insert aborted", log);
        }
    }

    public class BudgetCodeRuleTests
    {
        [Theory]
        [InlineData("T8..A", 3, "Input row validation failed due invalid BudgetCodeName [T8..A]")]
        [InlineData(".T8.A", 3, "Input row validation failed due invalid BudgetCodeName [.T8.A]")]
        [InlineData("T8.A.", 3, "Input row validation failed due invalid BudgetCodeName [T8.A.]")]
        [InlineData("T8.B", 2, "TacticalFileTypeID is Empty for BudgetCode T8.B, insert aborted")]
        [InlineData("T8.C", 3, "BudgetCode 'T8.C' insert aborted, start d")]
        public void InvalidBudgetCodesAreLeftOutWithTheirReason(string name, int level, string reason)
        {
            var context = Epm.Job("budget codes", out var log);
            var input = new BudgetCodeDataTable();
            var row = input.NewBudgetCodeRow();
            row.BudgetCodeName = name; row.Description = "d"; row.Level = level; row.CheckBudget = "Y"; row.TimeRegistrationStatus = "Open";
            // Level 2 rows get no TacticalFileTypeID, which is what the T8.B case fails on.
            if (level == 3) row.TacticalFileTypeID = "PRJ";
            // Only T8.C ends in 2019, before its 2020 start; the other cases get a valid period,
            // so only their name or level fails.
            row.StartTimeRegistrationPeriod = new DateTime(2020, 1, 1); row.EndTimeRegistrationPeriod = name == "T8.C" ? new DateTime(2019, 1, 1) : new DateTime(2021, 1, 1);
            input.AddBudgetCodeRow(row);

            // A result with no rows shows that the row was left out.
            Assert.Equal(0, BudgetCodeFacade.ValidateBudgetCodes(Epm.Url, Epm.ConfigPath, context, input, EBudgetCodeKey.Level1).Count);
            Assert.Contains(log, m => m.Contains(reason));
        }
    }

    public class TacticalImportTests
    {
        [Fact]
        public void TacticalBudgetsOfUnknownOrMissingObsOrBudgetCodeAreDropped()
        {
            var context = Epm.Job("tactical budgets", out var log);
            var input = new TacticalBudgetsDataTable();
            // Only the first row has a known OBS and budget code; NORV.NOPE and S999.X fail
            // validation.
            input.AddTacticalBudgetsRow(Row(input, "S100.T200.A01", "NORV.IT.DEV", 1000));
            input.AddTacticalBudgetsRow(Row(input, "S100.T200.A02", "NORV.NOPE", 10));
            input.AddTacticalBudgetsRow(Row(input, "S999.X", "NORV.IT.DEV", 10));

            input = NirvanaContainer.Default.TacticalBudgetServiceAgent().ValidateTacticalBudgets(context, input);
            input.AcceptChanges();
            TacticalBudgetFacade.ProcessTacticalBudgets(context, input);

            // The sum over the table equals 1000, the budget of the one valid row.
            Assert.Equal(1000m, (decimal)Epm.Scalar("select sum(budget) from tactical_budgets"));
            Assert.Contains(log, m => m.Contains("assigned to an unknown OBS: 'NORV.NOPE'"));
            Assert.Contains(log, m => m.Contains("Budget Code 'S999.X' not known"));
        }

        /// <summary>
        /// Returns the row without adding it; the caller adds it with AddTacticalBudgetsRow.
        /// </summary>
        private static TacticalBudgetsRow Row(TacticalBudgetsDataTable table, string budgetCode, string obs, decimal budget)
        {
            var row = table.NewTacticalBudgetsRow();
            row.BudgetCodeName = budgetCode; row.OBSName = obs; row.Year = 2024; row.Budget = budget;
            return row;
        }

        [Fact]
        public void FileTypesAndFileTypeObsAreImportedAndTheMissingInvalidated()
        {
            var context = Epm.Job("file types", out var log);
            var types = new TacticalFileTypeDataTable();
            foreach (var id in new[] { 71m, 72m }) { var t = types.NewTacticalFileTypeRow(); t.TacticalFileTypeId = id; t.Description = "type " + id; types.AddTacticalFileTypeRow(t); }
            var links = new TacticalFileTypeObsDataTable();
            // NORV..X has an empty segment and is rejected by validation, so type 71 is saved with
            // only its NORV.IT.DEV link.
            foreach (var obs in new[] { "NORV.IT.DEV", "NORV..X" }) { var l = links.NewTacticalFileTypeObsRow(); l.TacticalFileTypeId = 71; l.OBSName = obs; links.AddTacticalFileTypeObsRow(l); }
            Import(context, types, links);

            // RemoveAt takes type 72 out of the collection rather than marking it deleted, so the
            // second import simply lacks it, as it lacks every link.
            types.Rows.RemoveAt(1);
            types[0].Description = "renamed";
            Import(context, types, new TacticalFileTypeObsDataTable());

            var savedTypes = FileTypeOBSFacade.GetTacticalFileTypes(Epm.Url, Epm.ConfigPath);
            Assert.Equal("renamed", savedTypes.Single(t => t.TacticalFileTypeId == 71).Description);
            // Type 72 and the NORV.IT.DEV link, both missing from the second import, stay stored
            // but are invalid.
            Assert.False(savedTypes.Single(t => t.TacticalFileTypeId == 72).IsValid);
            var savedLink = FileTypeOBSFacade.GetFileTypesObs(Epm.Url, Epm.ConfigPath).Single(l => l.TacticalFileTypeId == 71);
            Assert.Equal("NORV.IT.DEV", savedLink.OBSName);
            Assert.False(savedLink.IsValid);
            Assert.Contains(log, m => m.Contains("Invalid value for OBS Name 'NORV..X'"));
        }

        private static void Import(Context.Context context, TacticalFileTypeDataTable types, TacticalFileTypeObsDataTable links)
        {
            // Copy gives validation its own tables, so the caller's tables are left as they were
            // for the second import.
            var t = FileTypeOBSFacade.ValidateTacticalFileType(Epm.Url, Epm.ConfigPath, context, (TacticalFileTypeDataTable)types.Copy());
            var l = FileTypeOBSFacade.ValidateFileTypeObs(Epm.Url, Epm.ConfigPath, context, (TacticalFileTypeObsDataTable)links.Copy());
            t.AcceptChanges(); l.AcceptChanges();
            // Each call compares the validated rows with the rows currently stored, which are read
            // again at this point.
            t = FileTypeOBSFacade.ProcessTacticalFileTypes(Epm.Url, Epm.ConfigPath, context, FileTypeOBSFacade.GetTacticalFileTypes(Epm.Url, Epm.ConfigPath), t);
            l = FileTypeOBSFacade.ProcessFileTypesObs(Epm.Url, Epm.ConfigPath, context, FileTypeOBSFacade.GetFileTypesObs(Epm.Url, Epm.ConfigPath), l);
            FileTypeOBSFacade.SaveTacticalFileTypesObs(Epm.Url, Epm.ConfigPath, context, t, l);
        }
    }
}
