/*
 * Exercises the budget code and OBS checks on a seeded task and the messages built from their
 * results. DoObsBudgetCodeChecks compares an old and a new budget code and OBS for one project
 * task and returns flags per side. GetBudgetCodeMessages and GetObsMessages turn such results,
 * with task actuals and dates, into localized BtawMessage items that carry an action level.
 * Further tests read task and assignment actuals and the reorganised OBS.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.Btaw;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.Common.Enumerables.Btaw;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norvotor.Epm.Business.Tests
{
    public class BtawTests
    {
        /// <summary>
        /// The Task handed to the message builders; its Name is what the blocking delete message is
        /// expected to quote.
        /// </summary>
        private static readonly Task ErpTask = new Task { ID = 7, Name = "Analysis" };

        /// <summary>
        /// Runs the checks with default-constructed check sets on the seeded project and task;
        /// arguments go old code, old OBS, new code, new OBS.
        /// </summary>
        private static Results Check(string oldBc, string oldObs, string newBc, string newObs)
        {
            return BtawFacade.DoObsBudgetCodeChecks(Epm.Url, Epm.ConfigPath, new BudgetCodeChecks(), new ObsChecks(),
                oldBc, oldObs, newBc, newObs, Epm.ErpProject, Epm.ErpTask);
        }

        [Fact]
        public void ChecksTheNewBudgetCodeAndObsAgainstTheActualsOfTheTask()
        {
            Results r = Check("S100.T200.A01", "NORV.IT.DEV", "S100.T300.A01", "NORV.IT.DEV");

            Assert.False(r.OldBudgetCodeResults.CheckBcIsNotClosedFailed);
            Assert.True(r.NewBudgetCodeResults.CheckBcIsNotClosedFailed);
            Assert.True(r.NewBudgetCodeResults.CheckBcIsInRelationToObsFailed);   // RUN codes belong to NORV.IT.OPS
            Assert.True(r.NewBudgetCodeResults.CheckTaskWithBcCanBeDeletedFailed); // the task carries actuals
            Assert.False(r.NewObsResults.CheckObsIsNotArchivedFailed);
        }

        [Fact]
        public void FlagsUnknownArchivedEmptyAndOutOfPeriodCodes()
        {
            // An empty old code, an unknown new code and an empty new OBS each raise their own
            // flag in the same call.
            Results r = Check("", "NORV.HR", "NOPE", "");

            Assert.True(r.NewBudgetCodeResults.CheckBcExistsFailed);
            Assert.True(r.OldBudgetCodeResults.CheckBcIsNotEmptyFailed);
            Assert.True(r.OldObsResults.CheckObsIsNotArchivedFailed);
            Assert.True(r.OldObsResults.CheckCodeEndDateFailed);                  // NORV.HR ended in 2018
            Assert.True(r.NewObsResults.CheckObsIsNotEmptyFailed);
            Assert.True(Check("", "", "S100.T200.A02", "").NewBudgetCodeResults.CheckCodeStartDateFailed); // actuals from 2020-12-28
        }

        [Fact]
        public void OnlyTheChecksAskedForAreReported()
        {
            // Only the archived check is switched on, and the test expects only it to be reported:
            // ToInt gives 2 for the new budget code results and 0 for the OBS results built from
            // ObsChecks(0).
            var bcChecks = new BudgetCodeChecks(0) { CheckBcIsNotArchived = true };
            Results r = BtawFacade.DoObsBudgetCodeChecks(Epm.Url, Epm.ConfigPath, bcChecks, new ObsChecks(0),
                "", "", "S200.T100.A01", "NORV.IT.DEV", Epm.ErpProject, Epm.ErpTask);

            Assert.Equal(2, r.NewBudgetCodeResults.ToInt());
            Assert.Equal(0, r.NewObsResults.ToInt());
        }

        [Fact]
        public void ReadsTheActualsOfTaskAndAssignment()
        {
            // Seeded actuals give 18.5 on the task up to 2021-02-03, first registered on
            // 2020-12-28, and an unknown task gives null instead of a date.
            ActualWorkOnTask actual = BtawFacade.GetTsActualWorkOnTaskOperation(Epm.Url, Epm.ConfigPath, Epm.ErpProject, Epm.ErpTask);

            Assert.Equal(18.5m, actual.ActualWork);
            Assert.Equal(new DateTime(2021, 2, 3), actual.HighDate);
            Assert.Equal(new DateTime(2020, 12, 28), BtawFacade.GetFristRegistrationDateOnTask(Epm.Url, Epm.ConfigPath, Epm.ErpProject, Epm.ErpTask));
            Assert.Equal(14.5m, BtawFacade.GetActualWorkOnAssignmentByAssignmentUid(Epm.Url, Epm.ConfigPath, new Guid("d0000000-0000-0000-0000-000000000001")));
            Assert.Null(BtawFacade.GetFristRegistrationDateOnTask(Epm.Url, Epm.ConfigPath, Epm.ErpProject, Guid.NewGuid()));
        }

        [Fact]
        public void GivesTheReorganisedObs()
        {
            // An OBS with a reorganisation entry maps to its successor, and one without gives an
            // empty string.
            Assert.Equal("NORV.IT.OPS", BtawFacade.GetObsReorg(Epm.Url, Epm.ConfigPath, "NORV.HR", ""));
            Assert.Equal("", BtawFacade.GetObsReorg(Epm.Url, Epm.ConfigPath, "NORV.IT.DEV", ""));
        }

        /// <summary>
        /// Sets the managed-period flag on the results before building messages, so the builder
        /// sees it with the check flags. The fixed dates passed match the actuals read in
        /// ReadsTheActualsOfTaskAndAssignment (first registration 2020-12-28, last 2021-02-03).
        /// </summary>
        private static BtawMessage[] Messages(Results r, bool delete, decimal actualWork, string oldBc, string newBc, bool managedPeriodFailed = false)
        {
            r.ManagedPeriodsLimitDateTestFailed = managedPeriodFailed;
            return BtawFacade.GetBudgetCodeMessages(Epm.Url, Epm.ConfigPath, Epm.LocalDirectory, 1033, r, ErpTask, delete, true,
                new DateTime(2020, 12, 28), new DateTime(2021, 2, 3), new DateTime(2020, 1, 6), new DateTime(2019, 12, 30),
                actualWork, newBc, oldBc, "NORV.IT.DEV", "NORV.IT.DEV").ToArray();
        }

        [Fact]
        public void DeletingATaskWithActualsIsBlocked()
        {
            // Removing the task (delete true) with 18.5 of actuals yields exactly one message.
            BtawMessage message = Assert.Single(Messages(Check("S100.T200.A01", "NORV.IT.DEV", "", "NORV.IT.DEV"), true, 18.5m, "S100.T200.A01", ""));

            Assert.Equal(BtawActionLevel.Blocking, message.Level);           // BCe_7 is configured Blocking
            Assert.Contains("Analysis", message.Message);
        }

        [Fact]
        public void AClosedOldBudgetCodeKeepsItsActuals()
        {
            BtawMessage message = Assert.Single(Messages(Check("S100.T300.A01", "NORV.IT.DEV", "S100.T200.A01", "NORV.IT.DEV"), false, 18.5m, "S100.T300.A01", "S100.T200.A01"));

            Assert.Contains("S100.T300.A01", message.Message);
            Assert.Equal(BtawActionLevel.Blocking, message.Level);           // BCe_5 Closed
        }

        [Fact]
        public void ActualsBeforeTheManagedPeriodComeFirst()
        {
            // With the managed-period flag set, the single message reported is the one about
            // actuals before the managed period, and it quotes the 2019-12-30 date passed in.
            BtawMessage message = Assert.Single(Messages(Check("S100.T200.A01", "", "S100.T200.A02", ""), false, 18.5m, "S100.T200.A01", "S100.T200.A02", true));

            Assert.Contains("2019-12-30", message.Message);
        }

        [Fact]
        public void ATaskWithoutActualsMayBeDeleted()
        {
            // With no actuals and delete true, no message is produced at all.
            Assert.Empty(Messages(Check("S100.T200.A01", "", "", ""), true, 0m, "S100.T200.A01", ""));
        }

        [Fact]
        public void MiscellaneousMessagesAreTranslated()
        {
            BtawMessage message = Assert.Single(BtawFacade.GetMessageNotConnectedToProjectServer(Epm.Url, Epm.ConfigPath, Epm.LocalDirectory, 1033));

            Assert.Contains("not connected", message.Message);
        }
    }
}

namespace Norvotor.Epm.Business.Tests
{
    public class BtawObsTests
    {
        [Fact]
        public void AnArchivedNewObsIsReported()
        {
            Results r = BtawFacade.DoObsBudgetCodeChecks(Epm.Url, Epm.ConfigPath, new BudgetCodeChecks(), new ObsChecks(),
                "S100.T200.A01", "NORV.IT.DEV", "S100.T200.A01", "NORV.HR", Epm.ErpProject, Epm.ErpTask);

            // GetObsMessages takes the same shape of arguments as GetBudgetCodeMessages; here only
            // the new OBS NORV.HR produces a message.
            BtawMessage message = Assert.Single(BtawFacade.GetObsMessages(Epm.Url, Epm.ConfigPath, Epm.LocalDirectory, 1033, r,
                new Task { ID = 3, Name = "Build" }, false, false, DateTime.Today, DateTime.Today, DateTime.Today, DateTime.Today,
                0m, "S100.T200.A01", "S100.T200.A01", "NORV.HR", "NORV.IT.DEV"));

            Assert.Contains("OBS 'NORV.HR'", message.Message);
        }
    }
}
