/*
 * Tests the core framework through its static managers and the settings in app.config: named
 * service containers, application, session and request state, message contexts and exception
 * masking, logging and tracing into files, sessions with undo actions, batch jobs and scenario
 * maps. Tests that change shared static settings, such as a log filter or tracing, put them back
 * in a finally block so later tests see the configured values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using CommonServiceLocator;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Filters;
using Nirvana.Core.Batch;
using Nirvana.Core.Business;
using Nirvana.Core.Common;
using Nirvana.Core.State;
using Nirvana.Core.Transactions;
using Xunit;

namespace Nirvana.Core.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void Containers_and_instances_come_from_app_config()
        {
            // Each container has its own instance named Greeting, so the two strings show which
            // container answered.
            Assert.Equal("from the Nirvana container", NirvanaContainer.Default.GetInstance<string>("Greeting"));
            var batch = NirvanaContainer.ServiceLocators["Batch"];
            Assert.Equal("from the Batch container", batch.GetInstance<string>("Greeting"));
            // the child container inherits the parent's singleton registrations
            Assert.Same(NirvanaContainer.Default.GetInstance<IStateProvider>(), batch.GetInstance<IStateProvider>());
        }

        [Fact]
        public void Service_locator_extension_gives_the_configured_service()
        {
            // Session() is an extension on the service locator that resolves the configured
            // session service.
            var service = NirvanaContainer.Default.Session();
            Assert.IsType<SessionService>(service);
            using (var session = service.CreateSession())
            {
                Assert.NotNull(session.CreateTransaction());
            }
        }
    }

    public class StateTests
    {
        [Fact]
        public void Application_session_and_request_state_keep_and_clear_values()
        {
            StateManager.Application["answer"] = 42;
            StateManager.Session["user"] = "jdoe";
            StateManager.Request["page"] = "home";
            Assert.Equal(42, StateManager.Application["answer"]);
            // Assigning null makes the value read back as null.
            StateManager.Application["answer"] = null;
            Assert.Null(StateManager.Application["answer"]);

            // Clearing one scope leaves the others: the session value survives the request clear.
            StateManager.Request.Clear();
            Assert.Null(StateManager.Request["page"]);
            Assert.Equal("jdoe", StateManager.Session["user"]);
            StateManager.Session.Clear();
            Assert.Null(StateManager.Session["user"]);
        }
    }

    public class MessageContextTests
    {
        [Fact]
        public void Messages_are_kept_by_type_with_their_parameters()
        {
            var mc = new MessageContext();
            mc.AddErrorMessage("ERR_1", 7, "x");
            mc.AddWarningMessage("WRN_1");
            Assert.True(mc.HasErrorMessages());
            Assert.False(mc.HasInformationMessages());
            // Parameters are kept as strings: the number 7 comes back as "7".
            Assert.Equal(new object[] { "7", "x" }, mc.GetMessageParameters(mc.GetErrorMessages()[0]));

            string[] codes = null;
            string[][] parameters = null;
            // Both arrays are filled in the order the messages were added; a message added without
            // parameters has null in place of its array.
            mc.GetAllMessagesAndParameters(ref codes, ref parameters);
            Assert.Equal(new[] { "ERR_1", "WRN_1" }, codes);
            Assert.Null(parameters[1]);

            // Only error messages are removed; the warning stays, so one message is left.
            mc.ClearErrorMessages();
            Assert.False(mc.HasErrorMessages());
            Assert.Equal(1, mc.MessageCount);
        }

        [Fact]
        public void Merge_copies_messages_of_another_context()
        {
            var source = new MessageContext();
            source.AddInformationMessage("INF_1", "a");
            var target = new MessageContext();
            target.MergeMessage(source.Messages);
            // The merged row keeps both the code and the parameters of the source message.
            var row = (MessageSet.MessageRow)target.GetInformationMessages().Single();
            Assert.Equal("INF_1", row.Code);
            Assert.Equal(new object[] { "a" }, target.GetMessageParameters(row));
        }

        [Fact]
        public void Untranslated_code_shows_its_parameters()
        {
            // A code without a translation gives a text with one placeholder per parameter,
            // numbered from zero; here 2 gives {0} and {1}.
            Assert.Equal("Untranslated code [X], with parameters [{0}][{1}]", MessageContext.TranslateCode("X", null, 2));
        }

        [Fact]
        public void Business_exception_keeps_its_message_context()
        {
            // A BusinessException passes its own code through as the error message.
            var mc = ExceptionHandler.ExceptionToMessageContext(new BusinessException("BUS_1", 3));
            Assert.Equal("BUS_1", ((MessageSet.MessageRow)mc.GetErrorMessages()[0]).Code);
        }

        [Fact]
        public void Unexpected_exception_is_masked_and_logged()
        {
            // Any other exception is replaced by code ERR_002, whose first parameter is an
            // identifier starting with the machine name; the original text is written to
            // nirvana.log.
            var mc = ExceptionHandler.ExceptionToMessageContext(new InvalidOperationException("disk on fire"));
            var row = mc.GetErrorMessages().Single();
            Assert.Equal("ERR_002", row["Code"]);
            var identifier = (string)mc.GetMessageParameters(row)[0];
            Assert.StartsWith(Environment.MachineName, identifier);
            Assert.Contains("disk on fire", LogFiles.Read("nirvana.log"));
        }
    }

    public class LoggingTests
    {
        [Fact]
        public void Errors_reach_the_log_file_and_information_below_the_level_does_not()
        {
            // A fresh id per run keeps lines from earlier runs or other tests from matching.
            var id = Guid.NewGuid().ToString("N");
            Logging.LogFrameworkError("error {0}", id);
            Logging.LogFrameworkInfo("info {0}", id);
            var log = LogFiles.Read("nirvana.log");
            // Error lines carry an Error [Nirvana] prefix; information lies below the configured
            // level and is dropped.
            Assert.Contains("Error [Nirvana] error " + id, log);
            Assert.DoesNotContain("info " + id, log);
        }

        [Fact]
        public void Disabled_log_filter_stops_logging()
        {
            var id = Guid.NewGuid().ToString("N");
            // The logger shares this filter, so finally turns it back on for later tests.
            var filter = Logger.GetFilter<LogEnabledFilter>();
            filter.Enabled = false;
            try
            {
                Logging.LogFrameworkError(id);
            }
            finally
            {
                filter.Enabled = true;
            }
            Assert.DoesNotContain(id, LogFiles.Read("nirvana.log"));
        }

        [Fact]
        public void Tracing_writes_messages_and_traces_only_configured_assemblies()
        {
            // TracingEnabled is static; finally switches it off again.
            Tracing.TracingEnabled = true;
            try
            {
                var id = Guid.NewGuid().ToString("N");
                Tracing.Trace("hello {0}", id);
                using (Tracing.NewTraceInputs(id)) { }  // traced method of this test assembly
                StateManager.Session.Clear();          // traced method of Nirvana.Core
                var trace = LogFiles.Read("trace.log");
                // Plain trace messages get a Verbose [NirvanaTrace] prefix and an empty bracket
                // pair before the text.
                Assert.Contains("Verbose [NirvanaTrace] []hello " + id, trace);
                // No line names this test's method, because only assemblies listed in the
                // configuration are traced and the test assembly is not one of them.
                Assert.DoesNotContain("Tracing_writes_messages", trace);
                Assert.Contains("->Nirvana.Core.State.Session.Clear()", trace);
            }
            finally
            {
                Tracing.TracingEnabled = false;
            }
        }
    }

    public class SessionTests
    {
        [Fact]
        public void Rollback_runs_undo_actions_in_reverse_order()
        {
            var undone = new List<int>();
            Transaction provider;
            // Disposing a transaction that was neither committed nor rolled back rolls it back.
            using (var session = SessionManager.CreateSession())
            using (var transaction = session.CreateTransaction())
            {
                provider = (Transaction)transaction.ProviderTransaction;
                // While open, the provider transaction is the ambient System.Transactions
                // transaction.
                Assert.Same(provider, Transaction.Current);
                transaction.AddUndoAction(() => undone.Add(1));
                transaction.AddUndoAction(() => undone.Add(2));
            }
            // Undo actions run last added first: 2, then 1.
            Assert.Equal(new[] { 2, 1 }, undone);
            Assert.Equal(TransactionStatus.Aborted, provider.TransactionInformation.Status);
        }

        [Fact]
        public void Commit_commits_and_drops_undo_actions()
        {
            var undone = false;
            using (var session = SessionManager.CreateSession())
            {
                var transaction = session.CreateTransaction();
                transaction.AddUndoAction(() => undone = true);
                // Commit ends the transaction and drops its undo actions; a later Rollback throws
                // InvalidOperationException.
                transaction.Commit();
                Assert.Equal(TransactionStatus.Committed, ((Transaction)transaction.ProviderTransaction).TransactionInformation.Status);
                Assert.Throws<InvalidOperationException>(() => transaction.Rollback());
            }
            Assert.False(undone);
        }

        [Fact]
        public void Implicit_commit_commits_on_dispose_and_open_transactions_roll_back_with_the_session()
        {
            ITransaction implicitCommit, leftOpen;
            var undone = 0;
            using (var session = SessionManager.CreateSession())
            {
                implicitCommit = session.CreateTransaction();
                // With ImplicitCommit set, Dispose commits instead of rolling back, so this undo
                // action never runs.
                implicitCommit.ImplicitCommit = true;
                implicitCommit.AddUndoAction(() => undone++);
                implicitCommit.Dispose();

                leftOpen = session.CreateTransaction();
                // This transaction is never disposed; disposing the session rolls it back and runs
                // its undo action.
                leftOpen.AddUndoAction(() => undone += 10);
            }
            Assert.Equal(TransactionStatus.Committed, ((Transaction)implicitCommit.ProviderTransaction).TransactionInformation.Status);
            // The total is 10 and not 11: only the open transaction's undo action ran.
            Assert.Equal(10, undone);
        }
    }

    public class BatchTests
    {
        [Fact]
        public void Null_job_runs_from_the_job_map()
        {
            // The job name is looked up in the configured job map; 0 means it ran.
            Assert.Equal(0, BatchManager.Run(new Hashtable { { "/job", "null" } }));
        }

        [Fact]
        public void Unknown_missing_or_wrong_jobs_return_an_error_code()
        {
            // An unknown name, no /job switch, or a name that is not a job each give 1.
            Assert.Equal(1, BatchManager.Run(new Hashtable { { "/job", "Nothing" } }));
            Assert.Equal(1, BatchManager.Run(new Hashtable()));
            Assert.Equal(1, BatchManager.Run("NotAJob"));
        }

        [Fact]
        public void A_switch_value_keeps_its_colons()
        {
            // Only the first colon separates switch and value, so the drive colon stays in the
            // path.
            Assert.Equal(@"C:\data\in.csv", Nirvana.Core.Common.Utils.GetParameters(new[] { @"/file:C:\data\in.csv" })["/file"]);
        }
    }
}

namespace Nirvana.Core.Tests
{
    using Nirvana.Core.Navigation;

    public class ScenarioMapTests
    {
        [Fact]
        public void Scenario_map_with_included_action_groups_loads_from_the_map_assembly()
        {
            // Mono reads <applicationSettings> from the entry program's config only (here the xunit runner's): set it directly.
            Nirvana.Core.Properties.Settings.Default["ScenarioMapAssemblies"] = new System.Collections.Specialized.StringCollection { "Nirvana.Core.Tests" };
            // The map named Test is read from the assembly named in ScenarioMapAssemblies.
            Assert.Equal("Test", ScenarioParser.FindScenarioMap("Test").Name);
            var scenario = ScenarioParser.FindScenario("Test.Order");
            // The Order scenario has the steps Edit and Review, in that order.
            Assert.Equal(new[] { "Edit", "Review" }, scenario.Steps.Select(s => s.name));

            // The Save action found for [Entry] names step Review and feature Orders.
            var save = ScenarioParser.FindActionInScenarioStep(scenario, "[Entry]", "Save");
            Assert.Equal("Review", save.step);
            Assert.Equal("Orders", save.feature);

            // An empty step name still finds Cancel, whose verb is set to RunScenario.
            var cancel = ScenarioParser.FindActionInScenarioStep(scenario, "", "Cancel");
            Assert.True(cancel.verbSpecified);
            Assert.Equal(Nirvana.Core.Navigation.Map.verb.RunScenario, cancel.verb);
            // Save is not found for step Review, so the search gives null.
            Assert.Null(ScenarioParser.FindActionInScenarioStep(scenario, "Review", "Save"));
        }
    }
}
