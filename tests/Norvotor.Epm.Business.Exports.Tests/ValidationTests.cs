/*
 * Runs the timesheet and approval validation facade against the test EPM instance and checks the
 * message texts it returns. Each test signs in through the constructor first, then builds a
 * TimeSheet from Week and Line and passes it with a language number to a facade call. The returned
 * messages are then compared, mostly grouped by their BWinValue through Texts. The second test
 * depends on UpdateSubmittedTimesheetTable being called before ValidateTimesheet, and the settings
 * test writes user settings that stay stored after the run.
 */
using System;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Xunit;

namespace Norvotor.Epm.Business.Exports.Tests
{
    public class ValidationTests
    {
        private static readonly Guid Jan = new Guid("a0000000-0000-0000-0000-000000000001");
        private static readonly Guid Week3 = new Guid("91000000-0000-0000-0000-000000000003");
        /// <summary>
        /// xUnit creates a new instance for each test, so each test runs with the signed-in
        /// principal the facades require.
        /// </summary>
        public ValidationTests() { Epm.SignIn(); }

        /// <summary>A timesheet line of week 3 2021 (Monday 18 January) with the hours of each day.</summary>
        internal static Assignment Line(string assn, params decimal[] hours)
        {
            // The GUID text has 34 characters before assn, so assn must be exactly two hex digits
            // such as "01"; hours[i] lands on 18 January plus i days, so seven values run Monday
            // to Sunday.
            return new Assignment { AssignmentId = new Guid("d0000000-0000-0000-0000-0000000000" + assn), Actuals = hours.Select((h, i) => new ActualWork(h, new DateTime(2021, 1, 18).AddDays(i))).ToArray() };
        }

        private static TimeSheet Week(Guid tsUid, Guid resUid, params Assignment[] lines)
        {
            return new TimeSheet { TimeSheetId = tsUid, ResourceId = resUid, StartDateTime = new DateTime(2021, 1, 18), Assignments = lines };
        }

        /// <summary>
        /// Keeps the texts in the order the facade returned them, which is the order the
        /// Assert.Equal calls compare.
        /// </summary>
        private static string[] Texts(Results results, decimal severity) { return results.Messages.Where(m => m.BWinValue == severity).Select(m => m.Text).ToArray(); }

        [Fact]
        public void ValidatesATimesheetAgainstTheRulesOfItsResource()
        {
            var results = TsValidationChecksFacade.ValidateTimesheet(Epm.Url, Epm.ConfigPath, 1033, Week(Week3, Jan,
                Line("01", 8, 12, 8, 8, 8, 0, 0), Line("03", 1, 0, 0, 0, 0, 0, 0), Line("04", 1, 0, 0, 0, 0, 0, 0)));

            Assert.Equal(new[] {
                "Rejected line Archive scanning of Week 1 2021 (04/01/2021 - 10/01/2021) has to be reworked.",
                "The week has more hours than the maximum of 45.",
                "Week Tuesday: 2 hours above the maximum per day.",
                "Task \"Build\" has no budget code.",
                "Budget code S100.T300.A01 of task \"Archive scanning\" is closed.",
                "OBS NORV.HR of task \"Archive scanning\" does not exist." }, Texts(results, 3));
            Assert.Equal(new[] {
                "Timesheet Week 2 2021 (11/01/2021 - 17/01/2021) is missing.",
                "Timesheet Week 1 2021 (04/01/2021 - 10/01/2021) has a line whose task was deleted.",
                "OBS NORV.IT.DEV on budget code S100.T200.A01: 62.5 hours more than the remaining work." }, Texts(results, 2));
            Assert.Equal(0, results.NumberOfApprovedAssignments);
        }

        [Fact]
        public void OnlyNewOrChangedLinesOfASubmittedTimesheetAreCheckedAgainAndMessagesFallBackToEnglish()
        {
            // A fresh timesheet id keeps the submitted version recorded below apart from Week3 and
            // from earlier runs.
            var ts = Guid.NewGuid();
            var week = Week(ts, Jan, Line("04", 1, 0, 0, 0, 0, 0, 0), Line("03", 1, 0, 0, 0, 0, 0, 0));
            TsValidationChecksFacade.UpdateSubmittedTimesheetTable(Epm.Url, Epm.ConfigPath, week);
            week.Assignments = new[] { Line("04", 1, 11, 0, 0, 0, 0, 0), Line("03", 1, 0, 0, 0, 0, 0, 0) };

            var texts = TsValidationChecksFacade.ValidateTimesheet(Epm.Url, Epm.ConfigPath, 1043, week).Messages.Select(m => m.Text).ToList();

            // Tuesday's 11 hours come back as 1 above the daily maximum in the Dutch text returned
            // for 1043, while the budget code message below stays English.
            Assert.Contains("Week dinsdag: 1 uren boven het maximum per dag.", texts);
            Assert.Contains("Task \"Build\" has no budget code.", texts);
            // The missing closed-budget-code message shows that the unchanged line was not checked
            // again.
            Assert.DoesNotContain(texts, t => t.Contains("Archive scanning\" is closed"));
        }

        [Fact]
        public void ATimesheetWithAnActiveFilterIsNotValidated()
        {
            var week = Week(Week3, Jan, Line("04", 20, 0, 0, 0, 0, 0, 0));
            week.HasActiveFilter = true;
            // The 20 hours on Monday would otherwise produce their own messages; the filter makes
            // this one message the whole result.
            var message = Assert.Single(TsValidationChecksFacade.ValidateTimesheet(Epm.Url, Epm.ConfigPath, 1033, week).Messages);
            Assert.Equal("The timesheet has an active filter: remove it and validate again.", message.Text);
        }

        [Fact]
        public void ValidatesAnApprovalAgainstTheEngagementOfTheProject()
        {
            var approval = new TimeSheet { ResourceLogin = "NORVOTOR\\ekral", StartDateTime = new DateTime(2021, 1, 18), Assignments = new[] { Line("05", 6, 0, 0, 0, 0, 0, 0) } };

            // ResourceId is left unset on the approval; the call resolves it from ResourceLogin
            // and writes it back, which the last assertion reads.
            var results = TsValidationChecksFacade.ValidateApprovals2(Epm.Url, Epm.ConfigPath, 1033, approval);

            Assert.Contains(results.Messages, m => m.Text == "Eva Kral: engagement Portal support grants 20 hours, 22 hours are booked.");
            Assert.Equal(new Guid("a0000000-0000-0000-0000-000000000002"), approval.ResourceId);
        }

        [Fact]
        public void GivesTheScreenLabelsPerModuleAndKeepsEachUsersSettings()
        {
            var ts = TsValidationChecksFacade.GetLabels(Epm.Url, Epm.ConfigPath, 1043, "TsValidationChecks");
            Assert.Equal(new object[] { "Urenstaat validatie", "Submit", 600, 10 }, new object[] { ts.Title, ts.Submit, ts.Width, ts.AutomaticScreenClosureTime });
            var ac = TsValidationChecksFacade.GetLabels(Epm.Url, Epm.ConfigPath, 1033, "AcValidationChecks");
            Assert.Equal(new object[] { "Approval validation", "Approve", 700 }, new object[] { ac.Title, ac.Submit, ac.Width });
            // An unknown module name still yields a labels object, but one with a null Title.
            Assert.Null(TsValidationChecksFacade.GetLabels(Epm.Url, Epm.ConfigPath, 1033, "Other").Title);

            // The login is written in different case here and at the read below, yet both calls
            // reach the same stored settings.
            var settings = TsValidationChecksFacade.GetUserSettingsByUserName(Epm.Url, Epm.ConfigPath, "norvotor\\EKRAL");
            Assert.False(settings.TimesheetShowOnlyWarningsAndErrors);
            settings.TimesheetShowOnlyWarningsAndErrors = settings.ApprovalCenterAutomaticallyCloseTheScreen = true;
            TsValidationChecksFacade.UpdateUserSettings(Epm.Url, Epm.ConfigPath, settings);
            var read = TsValidationChecksFacade.GetUserSettingsByUserName(Epm.Url, Epm.ConfigPath, "NORVOTOR\\ekral");
            Assert.True(read.TimesheetShowOnlyWarningsAndErrors && read.ApprovalCenterAutomaticallyCloseTheScreen && !read.TimesheetAutomaticallyCloseTheScreen);
        }

        [Fact]
        public void ATimesheetIsSubmittedWhenItsLastQueueJobIsASubmit()
        {
            Assert.True(TsValidationChecksFacade.IsTimesheetSubmitted(Epm.Url, Epm.ConfigPath, new Guid("91000000-0000-0000-0000-000000000001")));
            // IsTimesheetSubmitted returns a nullable bool and gives null, not false, for Week3.
            Assert.Null(TsValidationChecksFacade.IsTimesheetSubmitted(Epm.Url, Epm.ConfigPath, Week3));
        }
    }
}
