/*
 * Tests the ADO.NET helper extensions, the generated table adapters, catalog export and page
 * resources, all against seeded database rows. Tests that read code values call Flavour.Use first,
 * so the code and globalization managers build providers of that flavour. Most tests call
 * AcceptChanges or RejectChanges before asserting, because the helpers' results depend on each
 * row's state. The export test writes to a fresh temporary folder, which it deletes once its
 * assertions have passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Nirvana.Core.Globalization;
using Nirvana.Data.Ado;
using Nirvana.Common.Export;
using Nirvana.Data.Ado.Export;
using Nirvana.Data.Oracle.Localization;
using Xunit;
using OracleCodes = Nirvana.Data.Oracle.Codes;
using SqlGlobalization = Nirvana.Data.SqlServer.Globalization;

namespace Nirvana.Data.Tests
{
    public class ExtensionTests
    {
        [Fact]
        public void Display_value_column_shows_the_code_values_in_the_session_language()
        {
            // The NL session language selects the Dutch display text for each code value.
            Flavour.Use("Oracle");
            GlobalizationManager.SetSessionLanguage(GlobalizationManager.GetLanguage("NL"));
            var table = new DataTable("Address");
            table.Columns.Add("CountryCV", typeof(string));
            table.Rows.Add("BE");
            // XX has no code value, so its display cell must stay DBNull and the call must not
            // throw.
            table.Rows.Add("XX");
            // Accepting changes first lets the assertion below show that adding the derived column
            // leaves the rows unmodified.
            table.AcceptChanges();

            table.AddDisplayValueColumn("CountryCV", "Country");

            Assert.Equal("België", table.Rows[0]["CountryDisplayValue"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["CountryDisplayValue"]);
            Assert.False(table.HasChanges()); // unchanged rows stay unchanged
            // An empty column name is rejected with ArgumentNullException, not ArgumentException.
            Assert.Throws<ArgumentNullException>(() => table.AddDisplayValueColumn("", "Country"));
        }

        [Fact]
        public void Table_helpers_find_keys_track_changes_and_write_csv()
        {
            var table = new DataTable("T");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(1, "a;b");
            table.Rows.Add(2, "c");
            table.AcceptChanges();
            Assert.False(table.HasChanges());

            // The deleted row still counts as a change, but FindKey and GetNonDeletedRows no
            // longer see it.
            table.Rows[0].Delete();
            Assert.True(table.HasChanges());
            Assert.Null(table.FindKey("Id", 1));
            Assert.Equal("c", table.FindKey("Id", 2)["Name"]);
            Assert.Equal(1, table.GetNonDeletedRows().Count);

            // RejectChanges brings the deleted row back, so the CSV below again holds both rows.
            table.RejectChanges();
            table.Rows[1].RowError = "bad";
            table.ClearErrors();
            Assert.False(table.HasErrors);
            // The expected text shows how Table2Csv works: each field is followed by the first
            // separator padded with spaces, and each row ends with a newline. A separator inside a
            // value is replaced by the second argument, so a;b becomes a,b.
            Assert.Equal("1 ; a,b ; " + Environment.NewLine + "2 ; c ; " + Environment.NewLine, table.Table2Csv(";", ","));

            var wrapped = table.Wrap();
            // Wrap and then Unwrap give back the very same instance, not a copy.
            Assert.Same(table, wrapped.Unwrap());
            // A table that belongs to no DataSet is returned as is by IsolateTable, and it is
            // still detached afterwards.
            Assert.Same(table, table.IsolateTable());
            Assert.Null(table.DataSet);
        }

        [Fact]
        public void Untyped_data_becomes_typed()
        {
            var plain = new DataSet();
            var code = plain.Tables.Add("Code");
            // These columns are typed decimal, yet FindByCodeId(7) on the typed table still finds
            // the row after conversion.
            foreach (var column in new[] { "CodeId", "NameTrId", "Version", "IsGenerated" }) code.Columns.Add(column, typeof(decimal));
            code.Columns.Add("TypeName", typeof(string));
            code.Rows.Add(7m, 1m, 0m, 0m, "Colour");

            var typed = plain.ToTyped<OracleCodes.CodeSet>();
            Assert.Equal("Colour", typed.Code.FindByCodeId(7).TypeName);
            // A set that already has the target type comes back unchanged.
            Assert.Same(typed, typed.ToTyped<OracleCodes.CodeSet>());
            // A single DataTable converts to the typed table class as well.
            Assert.Equal("Colour", code.ToTyped<OracleCodes.CodeSet.CodeDataTable>()[0].TypeName);
        }

        [Fact]
        public void Sequences_split_in_chunks_and_join_as_csv()
        {
            // Split(2) over 1..5 gives chunks of 2, 2 and 1, so the last chunk holds the
            // remainder.
            var chunks = Enumerable.Range(1, 5).Split(2).ToList();
            Assert.Equal(new[] { "1,2", "3,4", "5" }, chunks.Select(c => c.ToCsv(CultureInfo.InvariantCulture)));
            // An empty sequence joins to an empty string.
            Assert.Equal("", new int[0].ToCsv(CultureInfo.InvariantCulture));
            // A chunk size of zero is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => new[] { 1 }.Split(0));
        }
    }

    /// <summary>
    /// Subclasses a generated adapter only to record the connection's state each time the adapter
    /// audits it.
    /// </summary>
    public class AuditedLanguageTableAdapter : SqlGlobalization.GlobalizationSetTableAdapters.LanguageTableAdapter
    {
        public readonly List<ConnectionState> States = new List<ConnectionState>();

        protected override void AuditConnection(DbConnection connection)
        {
            States.Add(connection.State);
        }
    }

    public class TableAdapterTests
    {
        [Fact]
        public void Table_adapter_audits_the_connections_it_opens_and_closes()
        {
            using (var adapter = new AuditedLanguageTableAdapter())
            {
                Assert.Equal(new[] { "English", "Nederlands", "Français" }, adapter.GetData().Select(l => l.Name));
                // Two audits come from one GetData call: the connection is seen open and then
                // closed, so the adapter opens and closes it around the query.
                Assert.Equal(new[] { ConnectionState.Open, ConnectionState.Closed }, adapter.States.ToArray());
            }
        }

        [Fact]
        public void Oracle_flavour_queries_many_translatables_in_in_lists()
        {
            using (var adapter = new Nirvana.Data.Oracle.Globalization.GlobalizationSetTableAdapters.TranslationTableAdapter())
            {
                var ids = Enumerable.Range(1, 2500).ToList(); // three IN lists
                // Only 9 of these ids have seeded translations. An empty id list returns no rows
                // and does not throw.
                Assert.Equal(9, adapter.GetDataByTranslatableIds(ids).Count);
                Assert.Equal(0, adapter.GetDataByTranslatableIds(new int[0]).Count);
            }
        }
    }

    public class CatalogTests
    {
        [Fact]
        public void Data_set_catalog_exports_its_tables_to_files()
        {
            var source = new OracleCodes.CodeSet();
            using (var codes = new OracleCodes.CodeSetTableAdapters.CodeTableAdapter())
            using (var values = new OracleCodes.CodeSetTableAdapters.CodeValueTableAdapter())
            {
                source.Code.Merge(codes.GetData());
                source.CodeValue.Merge(values.GetDataByCodeTypeName("Country"));
            }
            // A unique folder per run keeps this export apart from any earlier output.
            string folder = Path.Combine(Path.GetTempPath(), "nirvana-export-" + Guid.NewGuid().ToString("N"));

            // The catalog writes one CSV file per table of the set, named after the table.
            new DataSetCatalog<OracleCodes.CodeSet>(source).ExportTo(new FileSystemCatalog(folder));

            Assert.Contains(File.ReadAllLines(Path.Combine(folder, "Code.csv")), l => l.Contains("\"Country\""));
            // Only Country's values were merged, so this file holds just the header and the two
            // seeded values.
            Assert.Equal(3, File.ReadAllLines(Path.Combine(folder, "CodeValue.csv")).Length); // header, BE, NL
            Directory.Delete(folder, true);
        }
    }

    public class DataResourceHelperTests
    {
        [Fact]
        public void Page_resources_come_in_the_language_with_the_default_language_as_fallback()
        {
            var helper = new DataResourceHelper();
            // Without fallback, keys that have no Dutch text are missing from the result.
            var dutch = helper.GetResources("Default.aspx", null, 2, false);
            Assert.Equal("Welkom", dutch["TITLE"]);
            Assert.False(dutch.Contains("SAVEBUTTON.TEXT"));

            // With fallback, the default language fills the gaps: SAVEBUTTON.TEXT comes back in
            // English, while TITLE keeps its Dutch text.
            var withFallback = helper.GetResources("Default.aspx", null, 2, true);
            Assert.Equal("Welkom", withFallback["TITLE"]);
            Assert.Equal("Save", withFallback["SAVEBUTTON.TEXT"]);
            // A page with no resources yields an empty collection, even with fallback.
            Assert.Equal(0, helper.GetResources("~/Other.aspx", null, 1, true).Count);
        }
    }
}
