/*
 * Reads the data behind the ribbon, admin messages, budget code search, project ownership and
 * custom field lookups through static facades on the test instance. Every call here is a read:
 * ribbon tabs, groups and buttons, and admin messages per locale, budget code searches with
 * several criteria, search screen settings, labels and grid layout, project owners and team
 * membership, the published project list, and custom fields with their lookup values. Expected
 * values depend on the data loaded in the test database.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.BudgetSearch;
using Norvotor.Epm.Business.MSPro;
using Norvotor.Epm.Business.Posum;
using Norvotor.Epm.Business.Project;
using Microsoft.Office.Project.Server.Library;
using Xunit;

namespace Norvotor.Epm.Business.Tests
{
    public class AddinBackEndTests
    {
        [Fact]
        public void GivesTheRibbonDefinitionPerLanguage()
        {
            // Locale 1043 has exactly one ribbon tab; its groups and the buttons of its first
            // group come back with Dutch labels, in the order asserted below.
            var tab = Assert.Single(MSProFacade.GetAllRibbonTabsByLcId(Epm.Url, Epm.ConfigPath, 1043));
            var groups = MSProFacade.GetGroupsByRibbonIdAndLcId(Epm.Url, Epm.ConfigPath, tab.RibbonId, 1043);
            var buttons = MSProFacade.GetButtonsByRibbonIdGroupIdAndLcId(Epm.Url, Epm.ConfigPath, tab.RibbonId, groups[0].GroupId, 1043);

            Assert.Equal(new[] { "Hulpmiddelen", "Help" }, groups.Select(g => g.Label));
            Assert.Equal(new[] { "ServiceCenter", "BudgetSearch" }, buttons.Select(b => b.Action));
            Assert.Equal("Budgetcodes", buttons[1].Label);
        }

        [Fact]
        public void GivesTheAdminMessagesShownNow()
        {
            // Exactly one admin message is expected for 1033, and the same message carries a
            // translated title under 1043.
            var message = Assert.Single(MSProFacade.GetAdminMessagesByLcId(Epm.Url, Epm.ConfigPath, 1033));

            Assert.Equal("Maintenance", message.Title);
            Assert.Equal("Onderhoud", MSProFacade.GetAdminMessagesByLcId(Epm.Url, Epm.ConfigPath, 1043)[0].Title);
        }

        [Fact]
        public void SearchesBudgetCodesByItsCriteria()
        {
            // The integer caps the number of rows and the bool differs between calls; the eight
            // strings are search criteria, and the tests pass empty strings for the ones they do
            // not use.
            var open = BudgetSearchFacade.SearchBudgetCodes(Epm.Url, Epm.ConfigPath, 10, true, "S100", "", "", "", "", "", "", "");
            // The lower-case t3* still matches T300, so the criterion is expected to match
            // regardless of case.
            var all = BudgetSearchFacade.SearchBudgetCodes(Epm.Url, Epm.ConfigPath, 10, false, "", "", "t3*", "", "", "", "", "");
            var planned = BudgetSearchFacade.SearchBudgetCodes(Epm.Url, Epm.ConfigPath, 1, false, "", "", "", "", "erp", "", "dvorak", "");

            Assert.Equal(new[] { "S100.T200.A01", "S100.T200.A02" }, open.Select(b => b.BudgetCodeName));
            Assert.Equal("S100.T300.A01", Assert.Single(all).BudgetCodeName);   // '*' is a wildcard: T3...
            Assert.Equal("S100.T200.A01", Assert.Single(planned).BudgetCodeName); // top 1
        }

        [Fact]
        public void GivesTheSearchScreenSettingsLabelsAndLayout()
        {
            Assert.Equal(200, BudgetSearchFacade.GetSettings(Epm.Url, Epm.ConfigPath)[0].GridTopXQueryResult);
            Assert.Contains(BudgetSearchFacade.GetLabelsByLcId(Epm.Url, Epm.ConfigPath, 1043), l => l.Caption == "Strategisch");
            Assert.Equal("BudgetCodeName", BudgetSearchFacade.GetGridLayoutByLcId(Epm.Url, Epm.ConfigPath, 1033)[0].Name);
        }

        [Fact]
        public void GivesTheProjectOwnerAndWhetherHeIsInTheTeam()
        {
            // TeamMember is expected as 1 when the owner is in the ERP team and 0 for the portal
            // project; an unknown project uid gives an empty list rather than an exception.
            var erp = Assert.Single(PosumFacade.GetOwnerAndMemberShip(Epm.Url, Epm.ConfigPath, Epm.ErpProject));
            var portal = Assert.Single(PosumFacade.GetOwnerAndMemberShip(Epm.Url, Epm.ConfigPath, new Guid("b0000000-0000-0000-0000-000000000002")));

            Assert.Equal("Jan Novak", erp.RES_NAME);
            Assert.Equal(1, erp.TeamMember);
            Assert.Equal(0, portal.TeamMember);
            Assert.Empty(PosumFacade.GetOwnerAndMemberShip(Epm.Url, Epm.ConfigPath, Guid.NewGuid()));
        }

        [Fact]
        public void ListsThePublishedProjectsWithTheirOwner()
        {
            var projects = ProjectFacade.GetProjectOwnershipList(Epm.Url, Epm.ConfigPath);

            Assert.Equal(new[] { "ERP upgrade", "Portal refresh" }, projects.Select(p => p.PROJ_NAME));
            Assert.Equal("Eva Kral", projects[1].RES_NAME);
        }

        [Fact]
        public void FindsCustomFieldsAndLookupValues()
        {
            var helper = new ProjectCustomFieldHelper(Epm.Url, Epm.ConfigPath);
            Guid? uid; int? id;
            // The name is given in lower case and still resolves, so the lookup by property name
            // is expected not to depend on case.
            helper.GetMdPropUidAndMdPropIdByPropName("obs", out uid, out id);

            Assert.Equal(190873601, id);
            Assert.Equal("Budget Code", helper.GetCustomField("Budget Code").md_prop_name);
            // Lookup values are found per field type, text for OBS and number for Fiscal Year, and
            // a value missing from the table gives null.
            Assert.Equal(new Guid("f0000000-0000-0000-0000-000000000002"), helper.GetLookupTableValueUidBy("OBS", CustomField.Type.TEXT, "NORV.IT.OPS"));
            Assert.Equal(new Guid("f0000000-0000-0000-0000-000000000003"), helper.GetLookupTableValueUidBy("Fiscal Year", CustomField.Type.NUMBER, "2020"));
            Assert.Null(helper.GetLookupTableValueUidBy("OBS", CustomField.Type.TEXT, "NORV.XX"));
        }
    }
}
