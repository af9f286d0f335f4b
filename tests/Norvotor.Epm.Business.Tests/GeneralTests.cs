/*
 * Covers configuration administration through GeneralFacade against the test database. It reads
 * module configuration and creates, changes and deletes parameters and their configuration, and it
 * checks the rules that refuse duplicate and invalid entries. It also reads localized error
 * messages and validates users. The writing test uses its own parameter 9001 and removes it again,
 * and the refusal tests confirm afterwards that nothing was stored.
 */
using System;
using System.Linq;
using Nirvana.Core.Business;
using Norvotor.Epm.Business.General;
using Norvotor.Epm.Entities.General;
using Xunit;

namespace Norvotor.Epm.Business.Tests
{
    public class GeneralTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the sign-in runs before each one.
        /// </summary>
        public GeneralTests() { Epm.SignIn(); }

        [Fact]
        public void ReadsTheConfigurationOfAModule()
        {
            ConfigurationDataTable btaw = GeneralFacade.GetConfigurationByModule(Epm.Url, Epm.ConfigPath, "BTAW");

            // Each configuration row keeps its value in a typed column: parameter 14 of BTAW in
            // ValueDate, BCe_5 Closed in ValueDecimal.
            Assert.Equal(new DateTime(2020, 1, 6), btaw.Single(c => c.ParameterID == 14).ValueDate);
            Assert.Equal(3m, btaw.Single(c => c.ParameterName == "BCe_5 Closed").ValueDecimal);
            Assert.Equal("EUR", GeneralFacade.GetConfigurationByModuleIDAndParameterID(Epm.Url, Epm.ConfigPath, 2, 201)[0].ValueString);
            Assert.Contains(GeneralFacade.GetModules(Epm.Url, Epm.ConfigPath), m => m.ModuleName == "MSProjectSettings");
            Assert.Contains(GeneralFacade.GetConfigurationList(Epm.Url, Epm.ConfigPath), c => c.ModuleName == "MSProjectSettings" && c.ValueString == "EUR");
            // The count depends on the loaded configuration: criteria 1 and -1 give 11 rows.
            Assert.Equal(11, GeneralFacade.GetConfigurationListBySearchCriteria(Epm.Url, Epm.ConfigPath, 1, -1).Count);
        }

        [Fact]
        public void AdministersParametersAndTheirConfiguration()
        {
            var parameters = new ParametersDataTable();
            // Creates parameter 9001 and then configures it for module 4 with a flag value.
            parameters.AddParametersRow(9001, "Test flag", 3);
            GeneralFacade.SaveParameter(Epm.Url, Epm.ConfigPath, parameters);

            var configuration = new ConfigurationDataTable();
            var row = configuration.NewConfigurationRow();
            row.ModuleID = 4; row.ParameterID = 9001; row.Description = "test"; row.ValueFlag = true;
            configuration.AddConfigurationRow(row);
            GeneralFacade.SaveConfiguration(Epm.Url, Epm.ConfigPath, configuration);

            ConfigurationDataTable saved = GeneralFacade.GetConfigurationByModuleIDAndParameterID(Epm.Url, Epm.ConfigPath, 4, 9001);
            Assert.True(saved[0].ValueFlag);
            saved[0].ValueFlag = false;
            // SavePOFDate with null as its first table still writes the changed configuration
            // table.
            GeneralFacade.SavePOFDate(Epm.Url, Epm.ConfigPath, null, saved);
            Assert.False(GeneralFacade.GetConfigurationByModuleIDAndParameterID(Epm.Url, Epm.ConfigPath, 4, 9001)[0].ValueFlag);

            // A parameter cannot be deleted while a configuration row uses it, so the
            // configuration is deleted first.
            var still = Assert.Throws<BusinessException>(() => GeneralFacade.DeleteParameter(Epm.Url, Epm.ConfigPath, 9001));
            Assert.Equal("Parameter still configured", still.Message);
            GeneralFacade.DeleteConfiguration(Epm.Url, Epm.ConfigPath, 4, 9001);
            GeneralFacade.DeleteParameter(Epm.Url, Epm.ConfigPath, 9001);
            Assert.Empty(GeneralFacade.GetParameterByParameterId(Epm.Url, Epm.ConfigPath, 9001));
        }

        [Fact]
        public void RefusesDuplicateAndInvalidParameters()
        {
            int count = GeneralFacade.GetParameters(Epm.Url, Epm.ConfigPath).Count;
            var existing = new ParametersDataTable();
            // ID 14 exists already, so saving is refused with a BusinessException; ID 0 is refused
            // as well, and the parameter count is unchanged after both.
            existing.AddParametersRow(14, "Again", 4);
            Assert.Equal("Parameter with this ID already exists",
                Assert.Throws<BusinessException>(() => GeneralFacade.SaveParameter(Epm.Url, Epm.ConfigPath, existing)).Message);

            var zero = new ParametersDataTable();
            zero.AddParametersRow(0, "Zero", 1);
            Assert.Throws<BusinessException>(() => GeneralFacade.SaveParameter(Epm.Url, Epm.ConfigPath, zero));
            Assert.Equal(count, GeneralFacade.GetParameters(Epm.Url, Epm.ConfigPath).Count);
        }

        [Fact]
        public void RefusesASecondConfigurationOfTheSameParameter()
        {
            var configuration = new ConfigurationDataTable();
            var row = configuration.NewConfigurationRow();
            // Module 1 already configures parameter 14, so a second row is refused and the stored
            // date 2020-01-06 stays.
            row.ModuleID = 1; row.ParameterID = 14; row.ValueDate = DateTime.Today;
            configuration.AddConfigurationRow(row);

            Assert.Throws<BusinessException>(() => GeneralFacade.SaveConfiguration(Epm.Url, Epm.ConfigPath, configuration));
            Assert.Equal(new DateTime(2020, 1, 6), GeneralFacade.GetConfigurationByModuleIDAndParameterID(Epm.Url, Epm.ConfigPath, 1, 14)[0].ValueDate);
        }

        [Fact]
        public void GivesErrorMessagesPerLanguage()
        {
            Assert.Equal("De budgetcode bestaat niet.", GeneralFacade.GetErrorMessageByErrorCodeAndLCID(Epm.Url, Epm.ConfigPath, 1, 1043).Message);
            // An unknown error code still returns a row, but its Message column is null.
            Assert.True(GeneralFacade.GetErrorMessageByErrorCodeAndLCID(Epm.Url, Epm.ConfigPath, 99, 1033).IsNull("Message"));
        }

        [Fact]
        public void ValidatesUsers()
        {
            // The user name is matched regardless of case, while a wrong password or an unknown
            // user both give false.
            Assert.True(GeneralFacade.ValidateUser(Epm.Url, Epm.ConfigPath, "EpmAdmin", "epmadmin"));
            Assert.False(GeneralFacade.ValidateUser(Epm.Url, Epm.ConfigPath, "epmadmin", "wrong"));
            Assert.False(GeneralFacade.ValidateUser(Epm.Url, Epm.ConfigPath, "nobody", "epmadmin"));
        }
    }
}
