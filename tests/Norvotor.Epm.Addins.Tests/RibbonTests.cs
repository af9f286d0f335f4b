/*
 * Parses the ribbon XML returned for the Project host and checks its structure in the 2009 custom
 * UI namespace. It expects one tab with its label, two groups in order and three buttons with
 * their callbacks, one of which has an image callback. It also checks the built-in controls
 * referenced by idMso, where only one carries a label of its own.
 */
using System.Linq;
using System.Xml.Linq;
using Norvotor.Epm.Addins.Ribbon;
using Xunit;

namespace Norvotor.Epm.Addins.Tests
{
    public class RibbonTests
    {
        /// <summary>
        /// Element names must be qualified with this namespace; a plain name such as "tab" would
        /// match nothing in the parsed document.
        /// </summary>
        private static readonly XNamespace Ui = "http://schemas.microsoft.com/office/2009/07/customui";

        [Fact]
        public void GetCustomUI_gives_the_NORVOTOR_tab_with_its_groups_and_buttons()
        {
            var xml = XDocument.Parse(new NorvotorRibbon().GetCustomUI("Microsoft.Project.Project"));

            var tab = xml.Descendants(Ui + "tab").Single();
            Assert.Equal("NORVOTOR", (string)tab.Attribute("label"));
            Assert.Equal(new[] { "NORVOTORAddins", "NORVOTORHandy" }, tab.Elements(Ui + "group").Select(g => (string)g.Attribute("id")));

            var buttons = tab.Descendants(Ui + "button").ToList();
            Assert.Equal(new[] { "ServiceCenter", "BudgetSearch", "AboutEpm" }, buttons.Select(b => (string)b.Attribute("onAction")));
            Assert.Equal("GetBudgetSearchImage", (string)buttons[1].Attribute("getImage"));
        }

        [Fact]
        public void Built_in_controls_keep_their_idMso_and_only_a_given_label()
        {
            var xml = XDocument.Parse(new NorvotorRibbon().GetCustomUI("Microsoft.Project.Project"));

            var controls = xml.Descendants(Ui + "control").ToList();
            Assert.Equal(new[] { "BuildTeam", "FilePublish", "FileNew" }, controls.Select(c => (string)c.Attribute("idMso")));
            Assert.Null(controls[0].Attribute("label"));
            Assert.Equal("Open Templates", (string)controls[2].Attribute("label"));
        }
    }
}
