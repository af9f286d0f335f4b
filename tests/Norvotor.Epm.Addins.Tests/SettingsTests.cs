/*
 * Checks that corporate settings, given as configuration rows, are applied to each project the
 * host opens while a Settings object is alive. A value that does not parse is skipped without
 * stopping the others.
 */
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Entities.General;
using Xunit;

namespace Norvotor.Epm.Addins.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Builds a configuration table from flat triples of name, value type and value. The type
        /// picks the column to fill: 1 is string, 2 is decimal, 3 is flag, and any other type
        /// leaves all value columns unset. For example ("Hours Per Day", 2, 7.5m) becomes the row
        /// with ParameterID 0 and ValueDecimal 7.5, and later triples get IDs 3, 6 and so on. The
        /// argument count must be a multiple of three and each value must have the exact boxed
        /// type, or the casts throw.
        /// </summary>
        private static ConfigurationDataTable Corporate(params object[] settings)
        {
            var table = new ConfigurationDataTable();
            for (int i = 0; i < settings.Length; i += 3)
            {
                var row = table.NewConfigurationRow();
                row.ParameterID = i;
                row.ParameterName = (string)settings[i];
                row.ValueType = (int)settings[i + 1];
                switch (row.ValueType)
                {
                    case 1: row.ValueString = (string)settings[i + 2]; break;
                    case 2: row.ValueDecimal = (decimal)settings[i + 2]; break;
                    case 3: row.ValueFlag = (bool)settings[i + 2]; break;
                }
                table.AddConfigurationRow(row);
            }
            return table;
        }

        [Fact]
        public void Corporate_settings_are_applied_when_a_project_is_opened()
        {
            using (new Settings.Settings(Host.App, Corporate(
                "Hours Per Day", 2, 7.5m,
                "Auto Link Tasks", 3, true,
                "Start Week On", 1, "pjSunday",
                "Automatic Save Options", 1, "pjAutomaticSaveAllOpenProjectFiles")))
            {
                var pj = Host.Open("Settings project");

                Assert.Equal(7.5, pj.HoursPerDay);
                Assert.True(pj.AutoLinkTasks);
                Assert.Equal(PjWeekday.pjSunday, pj.StartWeekOn);
                // The autosave option is checked on the application, through the options group and
                // index the test passes, not on the opened project.
                Assert.Equal(PjAutomaticSaveOptions.pjAutomaticSaveAllOpenProjectFiles, Host.App.Option("OptionsSave", 7));
            }
        }

        [Fact]
        public void A_setting_that_does_not_parse_is_skipped_and_the_others_still_apply()
        {
            using (new Settings.Settings(Host.App, Corporate(
                "Default Task Type", 1, "pjNoSuchType",
                "Currency Code", 1, "CZK")))
            {
                var pj = Host.Open("Settings project 2");

                // The unparsable task type leaves the project at fixed units, while the currency
                // code from the next row is still applied.
                Assert.Equal(PjTaskFixedType.pjFixedUnits, pj.DefaultTaskType);
                Assert.Equal("CZK", pj.CurrencyCode);
            }
        }
    }
}
