/*
 * Tests the development tools: a transactional test base, a test navigation provider, a test state
 * provider and ActionAssert. OrderController, SaveCallbacks and AfterSave write each navigation
 * and action callback to the static Calls list, so the navigation test can compare the exact order
 * of calls. That list is shared across runs and is cleared before the scenario starts. Both the
 * MSTest and xUnit namespaces are imported, and both declare Assert, so xUnit's is always written
 * as Xunit.Assert.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Nirvana.Core.Common;
using Nirvana.Core.Globalization;
using Nirvana.Core.Navigation;
using Nirvana.Core.Process;
using Nirvana.Core.Security;
using Nirvana.Development;
using Nirvana.Development.Navigation;
using Nirvana.Development.State;
using Nirvana.Development.TestTools.UnitTesting;
using Nirvana.Development.View;
using Xunit;

namespace Nirvana.Data.Tests
{
    public class OrderModel : ModelBase { }

    /// <summary>Controller of the scenario Test.Order (ScenarioMap.xml): records what the navigation calls.</summary>
    public class OrderController : ControllerBase
    {
        /// <summary>
        /// Static, so the test can read it after navigation has created the controller itself.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Step handlers are looked up by name in VoidMethodDelegates. Registering them here makes
        /// entering and leaving each step visible in Calls.
        /// </summary>
        public OrderController()
        {
            VoidMethodDelegates["OnEnterStepEdit"] = () => Calls.Add("Edit");
            VoidMethodDelegates["OnLeaveStepEdit"] = () => Calls.Add("leave Edit");
            VoidMethodDelegates["OnEnterStepReview"] = () => Calls.Add("Review");
        }

        protected override ModelBase OnGetModel() { return new OrderModel(); }

        protected override void OnEnterScenario() { Calls.Add("Enter"); }

    }

    /// <summary>The callbacks of the action Save: the controller agrees and records it.</summary>
    public class SaveCallbacks : IActionCallbackContainer, ICanDoCallback, ICallback
    {
        /// <summary>
        /// Check always agrees, so the action goes on to Run and then to the after callback.
        /// </summary>
        public bool Check() { return true; }
        public void Run() { OrderController.Calls.Add("Save"); }
        public ICanDoCallback GetCanDoInControllerCallback() { return this; }
        public ICallback GetOnBeforeInViewCallback() { return null; }
        public ICallback GetOnActionInControllerCallback() { return this; }
        /// <summary>
        /// A new AfterSave is returned on each call; it records "after Save" once the action has
        /// run.
        /// </summary>
        public ICallback GetOnAfterInControllerCallback() { return new AfterSave(); }
        public ICallback GetOnAfterInViewCallback() { return null; }
        /// <summary>
        /// The scenario picks these up as parameters, and the test later reads OrderId 7 back from
        /// ScenarioParameter.
        /// </summary>
        public Dictionary<string, object> RetrieveStepParameters() { return new Dictionary<string, object> { { "OrderId", 7 } }; }
        public void PassStepParameters() { }
    }

    public class AfterSave : ICallback
    {
        public void Run() { OrderController.Calls.Add("after Save"); }
    }

    /// <summary>A test in a transaction that TransactionalTest rolls back.</summary>
    public class TranslatableTest : TransactionalTest
    {
        /// <summary>
        /// Returns the id saved inside the transaction, so the caller can check afterwards that the
        /// rollback removed it.
        /// </summary>
        public int Run()
        {
            // Mono keeps a thread's principal across the runner's AppDomains: start unauthenticated
            System.Threading.Thread.CurrentPrincipal = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(string.Empty), new string[0]);
            // After TestInitialize the current user is TESTER in the role Clerk, as the assertions
            // check. TestCleanup sits in finally, so it runs even when an assertion fails.
            TestInitialize();
            try
            {
                var hello = GlobalizationManager.CreateTranslatable();
                hello["EN"] = "Hello";
                GlobalizationManager.SaveTranslatable(hello, Session);
                Xunit.Assert.Equal("Hello", GlobalizationManager.GetTranslatable(hello.Id, Session)["EN"]);
                Xunit.Assert.Equal("TESTER", AuthenticationManager.CurrentUser.Identity.Name);
                Xunit.Assert.True(AuthenticationManager.CurrentUser.IsInRole("Clerk"));
                return hello.Id;
            }
            finally
            {
                TestCleanup();
            }
        }
    }

    public class DevelopmentToolTests
    {
        [Fact]
        public void Transactional_test_authenticates_the_configured_user_and_rolls_back()
        {
            Flavour.Use("Oracle");
            // Run has already finished its cleanup here, so the id no longer resolves outside the
            // test's session.
            int id = new TranslatableTest().Run();
            Xunit.Assert.Null(GlobalizationManager.GetTranslatable(id));
        }

        [Fact]
        public void Test_navigation_provider_drives_a_scenario_through_its_steps()
        {
            // Scenario maps are loaded from the assemblies listed here. Pointing the list at this
            // test assembly makes Test.Order available.
            Nirvana.Core.Properties.Settings.Default["ScenarioMapAssemblies"] = new System.Collections.Specialized.StringCollection { "Nirvana.Data.Tests" };
            OrderController.Calls.Clear();
            NavigationManager.Start();

            Xunit.Assert.True(NavigationManager.RunScenario("Test.Order"));
            var controller = (OrderController)ControllerBase.Current;
            Xunit.Assert.Equal("Edit", controller.CurrentStepName);
            controller.DoAction("Save", new SaveCallbacks(), new TestView());

            Xunit.Assert.Equal("Review", ControllerBase.Current.CurrentStepName);
            // The action completes before the step changes: Save and "after Save" come before
            // "leave Edit", and Review is entered last.
            Xunit.Assert.Equal(new[] { "Enter", "Edit", "Save", "after Save", "leave Edit", "Review" }, OrderController.Calls);
            Xunit.Assert.Equal(7, ControllerBase.Current.ScenarioParameter["OrderId"]);
            Xunit.Assert.Null(TestNavigationProvider.LastException);
            // Stopping navigation clears the current controller.
            NavigationManager.Stop();
            Xunit.Assert.Null(ControllerBase.Current);
        }

        [Fact]
        public void Test_state_provider_keeps_application_state_in_the_http_cache_and_the_rest_per_app_domain()
        {
            // in an AppDomain of its own: under Mono, touching HttpRuntime hides the configuration file's sections afterwards
            var domain = AppDomain.CreateDomain("TestStateProvider", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Failures inside the domain come back as exceptions from DoCallBack, which is why
                // the callback throws InvalidOperationException instead of using assertions.
                domain.DoCallBack(UseTestStateProvider);
            }
            finally
            {
                // Unloading in finally discards the domain even when the callback throws.
                AppDomain.Unload(domain);
            }
        }

        private static void UseTestStateProvider()
        {
            var state = new TestStateProvider();
            state.Add("Answer", 42, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration);
            state.Update("Other", "x");
            // A second TestStateProvider instance sees this session value, because state other
            // than application state is kept per AppDomain.
            state.SessionState["User"] = "tester";
            if (!Equals(42, state.GetValue("Answer")) || !Equals(42, state.ApplicationState["Answer"]) || !Equals("tester", new TestStateProvider().SessionState["User"]))
                throw new InvalidOperationException("state not kept");
            // Clearing empties both stores; GetValue then returns null for the removed key.
            state.ClearApplicationState();
            state.ClearSessionState();
            if (state.GetValue("Answer") != null || state.ApplicationState.Count != 0 || state.SessionState.Count != 0)
                throw new InvalidOperationException("state not cleared");
        }

        [Fact]
        public void Action_assert_checks_exception_type_and_message()
        {
            Action fails = () => { throw new InvalidOperationException("outer", new ArgumentException("inner")); };
            // ThrowsException returns the caught exception, so its message can be checked.
            Xunit.Assert.Equal("outer", ActionAssert.ThrowsException<InvalidOperationException>(fails).Message);
            // The message check also accepts a match on the inner exception's message, while a
            // message found nowhere fails.
            ActionAssert.ThrowsException<InvalidOperationException>(fails, "inner");
            Xunit.Assert.Throws<AssertFailedException>(() => ActionAssert.ThrowsException<InvalidOperationException>(fails, "other"));
            // The type must match exactly: an InvalidOperationException does not satisfy
            // Exception.
            Xunit.Assert.Throws<AssertFailedException>(() => ActionAssert.ThrowsException<Exception>(fails));
            // An action that throws nothing fails the assertion as well.
            Xunit.Assert.Throws<AssertFailedException>(() => ActionAssert.ThrowsException<Exception>(() => { }));
        }
    }
}
