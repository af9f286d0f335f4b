/*
 * Drives the example Windows Forms shell and its supporting services through xUnit tests.
 * TestShell exposes the one visible view, its text boxes and a way to fire a master button's click
 * handler. ShellTests builds a fresh shell for each test, points the settings at the example's
 * home scenario and scenario map, registers the shell, clears the session and navigates home.
 * ServiceAndStateTests run a background worker through its start, pause, continue and stop hooks,
 * check how the Windows state provider splits application state from session state, and read the
 * report viewer's resource messages. Parallel runs are switched off for the assembly, so tests
 * that share the static settings, the state manager and the registered shell run one at a time.
 */
using System;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Nirvana.Core.Common;
using Nirvana.Core.Navigation;
using Nirvana.Core.State;
using Nirvana.Core.View;
using Nirvana.Windows.Forms;
using Nirvana.Windows.Forms.Controls.ReportViewer;
using WindowsShell;
using WindowsShell.Views;
using Xunit;
using TextBox = Nirvana.Windows.Forms.Controls.TextBox;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nirvana.Windows.Tests
{
    /// <summary>The example's shell, with a way to press its master buttons (Windows Forms tests need a display: run under xvfb-run).</summary>
    public class TestShell : ShellForm
    {
        public void Press(string name)
        {
            // Looks up the action control by name and calls the shell's click handler directly
            // with that control's action name, so a test takes the same path as a real button
            // click without raising a UI event.
            var control = ActionControlOf(name);
            Master_ActionClick(control, new ActionClickEventArgs(control.ActionName));
        }

        public FormBase View
        {
            // Single throws unless exactly one FormBase in the content zone is visible, so a
            // navigation that leaves two views shown, or none, fails the test here.
            get { return ContentZone.Controls.OfType<FormBase>().Single(v => v.Visible); }
        }

        public TextBox Box(string name)
        {
            // Searches the visible view's control tree recursively; Single fails if the name is
            // missing or repeated, and the cast fails if the control is not the framework's
            // TextBox.
            return (TextBox)View.Controls.Find(name, true).Single();
        }
    }

    public class ShellTests : IDisposable
    {
        private readonly TestShell _shell = new TestShell();

        public ShellTests()
        {
            // Mono reads application settings from the runner's config, not the test assembly's: set the example's here.
            var settings = Nirvana.Core.Properties.Settings.Default;
            settings["HomeScenario"] = "Shell.Order";
            settings["ScenarioMapAssemblies"] = new System.Collections.Specialized.StringCollection { "WindowsShell" };
            // The shell is registered before the session is cleared and navigation goes home, so
            // every test starts from an empty session on the home scenario; the assert fails the
            // setup if going home is refused.
            Program.Register(_shell);
            StateManager.ClearSession();
            Assert.True(NavigationManager.GoHome());
        }

        public void Dispose()
        {
            StateManager.ClearSession();
            _shell.Dispose();
        }

        [Fact]
        public void NavigationMovesBetweenTheStepsThroughTheController()
        {
            // The home scenario opens on the customer step; after Next, the confirm step shows the
            // same box read-only with the entered value, relabels Back and hides Next.
            Assert.IsType<CustomerView>(_shell.View);
            _shell.Box("customer").Value = "Acme";
            _shell.Press("btnNext");

            Assert.IsType<ConfirmView>(_shell.View);
            Assert.True(Forms.Utils.IsControlReadOnly(_shell.Box("customer")));
            Assert.Equal("Acme", _shell.Box("customer").Value);
            Assert.Equal("< Back", _shell.ActionControlOf("btnBack").Text);
            Assert.False(((Control)_shell.ActionControlOf("btnNext")).Visible);

            _shell.Press("btnBack");
            Assert.IsType<CustomerView>(_shell.View);
        }

        [Fact]
        public void ViewBindsItsControlsAndStopsTheActionWhenARequiredOneIsEmpty()
        {
            var customer = _shell.Box("customer");
            // The padded input reaches the controller's model trimmed, which shows that setting
            // the box's value writes through to the model.
            customer.Value = "  Acme ";
            Assert.Equal("Acme", ((OrderController)_shell.View.Controller).Model.Customer);

            customer.Value = "";
            // With the required box empty, Next must leave the customer step in place and put the
            // shell into its error state with the validation message.
            _shell.Press("btnNext");

            Assert.IsType<CustomerView>(_shell.View);
            Assert.True(_shell.InError);
            Assert.Contains("Customer is required.", ((Control)_shell.MessageControl).Text);
        }
    }

    public class ServiceAndStateTests
    {
        /// <summary>
        /// Exposes the protected lifecycle hooks to the test; Runs is incremented with Interlocked
        /// because DoProcessing runs on the worker while the test thread reads the count.
        /// </summary>
        private class CountingService : WindowsServiceBase
        {
            public int Runs;
            public CountingService() { SleepTime = TimeSpan.FromMilliseconds(10); }
            protected override void Authenticate() { }
            protected override void DoProcessing() { Interlocked.Increment(ref Runs); }
            public void Begin() { OnStart(new string[0]); }
            public void Hold() { OnPause(); }
            public void Resume() { OnContinue(); }
            public void End() { OnStop(); }
        }

        [Fact]
        public void ServiceWorkerRunsPausesContinuesAndStops()
        {
            var service = new CountingService();
            service.Begin();
            Thread.Sleep(200);
            Assert.True(service.Runs > 0);

            service.Hold();
            // The 100 ms pause lets a pass that is already under way finish before the count is
            // sampled; after that the count must stay flat for the next 200 ms.
            Thread.Sleep(100);
            int paused = service.Runs;
            Thread.Sleep(200);
            Assert.Equal(paused, service.Runs);

            service.Resume();
            Thread.Sleep(200);
            Assert.True(service.Runs > paused);

            service.End();
            // The count is sampled right after End; the later assert holds only if no pass runs
            // once OnStop has returned.
            int stopped = service.Runs;
            Thread.Sleep(100);
            Assert.Equal(stopped, service.Runs);
        }

        [Fact]
        public void StateProviderKeepsApplicationStateInTheCacheAndSessionStateInTheAppDomain()
        {
            var state = new WindowsStateProvider();
            // An entry written straight into the HttpRuntime cache, outside the provider, must
            // neither show in ApplicationState nor be removed by ClearApplicationState.
            HttpRuntime.Cache["foreign"] = "not ours";
            state.Add("color", "red", DateTime.MaxValue, TimeSpan.Zero);
            state.Update("color", "blue");

            Assert.Equal("blue", state.GetValue("color"));
            Assert.Equal("blue", state.ApplicationState["color"]);
            Assert.False(state.ApplicationState.ContainsKey("foreign"));

            state.SessionState["user"] = "me";
            // A second provider instance sees the same session value, so session state is not held
            // per instance.
            Assert.Equal("me", new WindowsStateProvider().SessionState["user"]);

            state.ClearApplicationState();
            Assert.Null(state.GetValue("color"));
            Assert.Equal("not ours", HttpRuntime.Cache["foreign"]);
        }

        [Fact]
        public void ReportViewerMessagesComeFromTheResourcesAndDefaultStaysNull()
        {
            var messages = new WinReportViewerMessages();
            Assert.Equal("of", messages.PageOf);
            Assert.Equal("Page Width", messages.ZoomToPageWidth);
            Assert.Null(messages.NullValueText); // "$default": the viewer's own text
        }
    }
}
