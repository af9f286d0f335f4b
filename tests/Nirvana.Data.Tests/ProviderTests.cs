/*
 * Runs the code and globalization managers against the Oracle and SqlServer flavours, using seeded
 * data. Flavour.Use rewrites the provider type names in the Nirvana.Core settings and nulls the
 * state entries keyed by the provider names. Each test calls it first, so the managers work with
 * that flavour's providers. Saves happen in sessions that never commit, and the tests check
 * optimistic concurrency: saving an object whose version is stale throws DBConcurrencyException.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Nirvana.Core.Codes;
using Nirvana.Core.Globalization;
using Nirvana.Core.State;
using Nirvana.Core.Transactions;
using Nirvana.Data.Ado.Codes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nirvana.Data.Tests
{
    /// <summary>Points Nirvana's code and globalization managers at the providers of one flavour (Nirvana.Core settings).</summary>
    internal static class Flavour
    {
        public static void Use(string flavour)
        {
            var settings = Nirvana.Core.Properties.Settings.Default;
            // Builds an assembly-qualified type name; for Oracle this gives
            // Nirvana.Data.Oracle.Codes.CodeProvider, Nirvana.Data.Oracle.
            settings["CodeProvider"] = "Nirvana.Data." + flavour + ".Codes.CodeProvider, Nirvana.Data." + flavour;
            settings["GlobalizationProvider"] = "Nirvana.Data." + flavour + ".Globalization.GlobalizationProvider, Nirvana.Data." + flavour;
            // The code provider entry lives in request state and the globalization provider entry
            // in application state, so both scopes are reset.
            StateManager.Request["Nirvana.Core.Codes.CodeProvider"] = null;
            StateManager.Application["Nirvana.Core.Globalization.GlobalizationProvider"] = null;
        }
    }

    public class CodeProviderTests
    {
        [Theory]
        [InlineData("Oracle")]
        [InlineData("SqlServer")]
        public void Seeded_code_values_are_read_with_translations_and_filtered_on_dates(string flavour)
        {
            Flavour.Use(flavour);
            using (var session = SessionManager.CreateSession())
            {
                // A code's name is a translatable, and its NL entry holds the Dutch text.
                Assert.Contains(CodeManager.GetCodes(session), c => c.TypeName == "Country" && c.Name["NL"] == "Land");
                var values = CodeManager.GetCodeValues("Country", false, session);
                // Without the date filter, both seeded values come back.
                Assert.Equal(new[] { "BE", "NL" }, values.Select(v => v.Value));
                Assert.Equal("België", values.First().DisplayValue["NL"]);
                Assert.True(values.First().IsDefault);
                // NL ended in 2009
                Assert.Equal(new[] { "BE" }, CodeManager.GetCodeValues("Country", true, session).Select(v => v.Value));
            }
        }

        [Theory]
        [InlineData("Oracle")]
        [InlineData("SqlServer")]
        public void Code_and_values_are_saved_updated_and_gone_after_rollback(string flavour)
        {
            Flavour.Use(flavour);
            CodeValue red;
            using (var session = SessionManager.CreateSession())
            {
                session.CreateTransaction(); // never committed: rolled back when the session ends
                var name = GlobalizationManager.CreateTranslatable();
                name["EN"] = "Colour";
                name["NL"] = "Kleur";
                var code = new Code(name) { TypeName = "Colour" };
                // Saving gives the code its id and clears IsNew; the code value below needs that
                // id.
                CodeManager.SaveCode(code, session);
                Assert.False(code.IsNew);

                red = new CodeValue(code.Id, GlobalizationManager.CreateTranslatable()) { Value = "R", Rank = 1 };
                red.DisplayValue["EN"] = "Red";
                CodeManager.SaveCodeValues(new List<ICodeValue> { red }, session);
                Assert.False(red.IsNew);

                var read = (CodeValue)CodeManager.GetCodeValues("Colour", true, session).Single();
                Assert.Equal(red.Id, read.Id);
                Assert.Equal("Red", read.DisplayValue["EN"]);
                Assert.Equal("Kleur", CodeManager.GetCodes(session).Single(c => c.TypeName == "Colour").Name["NL"]);

                read.Rank = 5;
                CodeManager.SaveCodeValues(new List<ICodeValue> { read }, session);
                // A successful save raises Version, here from 0 to 1.
                Assert.Equal(1, read.Version);
                // red still has version 0: somebody else saved it meanwhile
                Assert.Throws<DBConcurrencyException>(() => CodeManager.SaveCodeValues(new List<ICodeValue> { red }, session));
            }

            // the rollback undid the changes to the model (UnitOfWork) and to the database
            Assert.True(red.IsNew);
            // A fresh session finds no Colour code, because nothing was committed.
            using (var session = SessionManager.CreateSession())
            {
                Assert.DoesNotContain(CodeManager.GetCodes(session), c => c.TypeName == "Colour");
            }
        }
    }

    public class GlobalizationProviderTests
    {
        [Theory]
        [InlineData("Oracle")]
        [InlineData("SqlServer")]
        public void Translations_are_created_read_saved_and_deleted(string flavour)
        {
            Flavour.Use(flavour);
            Assert.Equal("EN", GlobalizationManager.DefaultLanguage.IsoName);
            Assert.Equal(3, GlobalizationManager.Languages.Count);
            using (var session = SessionManager.CreateSession())
            {
                var yes = GlobalizationManager.CreateTranslatable();
                yes["EN"] = "Yes";
                yes["NL"] = "Ja";
                GlobalizationManager.SaveTranslatable(yes, session);

                var read = GlobalizationManager.GetTranslatable(yes.Id, session);
                Assert.Equal("Ja", read["NL"]);
                read["NL"] = "Jawel";
                read["FR"] = "Oui";
                GlobalizationManager.SaveTranslatable(read, session);
                // GetTranslatables fetches several ids in one call, and the test picks its own
                // translatable out of the result.
                var again = GlobalizationManager.GetTranslatables(new[] { yes.Id, 2 }, session).Single(t => t.Id == yes.Id);
                // All three languages were saved, including FR, which was added after the first
                // save.
                Assert.Equal(new[] { "Yes", "Jawel", "Oui" }, new[] { again["EN"], again["NL"], again["FR"] });

                yes["NL"] = "Neen"; // stale: saved meanwhile through 'read'
                Assert.Throws<DBConcurrencyException>(() => GlobalizationManager.SaveTranslatable(yes, session));

                GlobalizationManager.DeleteTranslatable(yes.Id, session);
                // Once a translatable is deleted, GetTranslatable returns null and does not throw.
                Assert.Null(GlobalizationManager.GetTranslatable(yes.Id, session));
            }
        }
    }
}
