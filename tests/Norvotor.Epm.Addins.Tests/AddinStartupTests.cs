/*
 * Starts the add-in against the shared host and checks that the host receives the ribbon object.
 * It then renames a task and expects file save and publish both to succeed, even though the
 * profile's server does not answer.
 */
using Norvotor.Epm.Addins.Ribbon;
using Xunit;

namespace Norvotor.Epm.Addins.Tests
{
    public class AddinStartupTests
    {
        [Fact]
        public void The_host_gets_the_ribbon_and_save_and_publish_pass_while_the_server_does_not_answer()
        {
            using (var addin = new ThisAddIn())
            {
                addin.Startup(Host.App);
                Assert.IsType<NorvotorRibbon>(addin.CreateRibbonExtensibilityObject());

                var pj = Host.Open("Guarded project", "Design");
                pj.Tasks[1].Name = "Design and build";

                Assert.True(Host.App.FileSave());
                Assert.True(pj.Saved);
                Assert.True(Host.App.Publish());
            }
        }
    }
}
