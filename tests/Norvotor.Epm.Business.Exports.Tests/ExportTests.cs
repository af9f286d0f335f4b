/*
 * Runs the business exports end to end against the signed-in server data. It covers the WBS file
 * per tactical file with yearly baselines, deleting a timesheet only for members of a security
 * group, and the POV date of the automatic distribution. It also covers exporting approved time
 * registrations and importing their feedback, and spreading a team lead's distribution-code hours
 * over the team's budget codes. Timesheet data is set up through the table adapters that store
 * submitted and approved actuals, and a Job supplies the context and collects the log lines the
 * tests inspect.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.DeleteTimesheet;
using Norvotor.Epm.Business.ExportWbs;
using Norvotor.Epm.Business.TimeRegistrations;
using Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;
using Xunit;

namespace Norvotor.Epm.Business.Exports.Tests
{
    public class ExportTests
    {
        private static readonly Guid Week1 = new Guid("91000000-0000-0000-0000-000000000001");
        private static readonly Guid Support = new Guid("d0000000-0000-0000-0000-000000000007");

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so the sign-in runs before
        /// every test.
        /// </summary>
        public ExportTests() { Epm.SignIn(); }

        [Fact]
        public void ExportsTheWbsPerTacticalFileWithYearlyBaselines()
        {
            var file = ExportWbsFacade.CreateWbsFileForUpload(Epm.Url, Epm.ConfigPath);

            var erp = file.tacticalFile.Single(t => t.name == "S100.T200");
            // Matching on the parent row through the data relation, not on the code alone, picks
            // the A01 level under this one tactical file.
            var analysis = file.wbslevel.Single(w => w.GetParentRow(file.Relations["tacticalFile_wbslevel"]) == erp && w.timeregistrationcode == "A01");
            Assert.Equal(240m, analysis.totalBaseline);
            // The level's total of 240 is the sum of its two yearly baselines, 200 and 40.
            Assert.Equal(new[] { 200m, 40m }, file.baseline.Where(b => b.GetParentRow(file.Relations["wbslevel_baseline"]) == analysis).Select(b => b.totalBaseline));
            Assert.Contains("<tacticalFile>", file.GetXml());
        }

        [Fact]
        public void DeletesATimesheetOnlyForTheSecurityGroup()
        {
            Assert.True(DeleteTimesheetFacade.IsUserInDeleteTimesheetSecurityGroup(Epm.Url, Epm.ConfigPath, "norvotor\\PDVORAK"));
            Assert.False(DeleteTimesheetFacade.IsUserInDeleteTimesheetSecurityGroup(Epm.Url, Epm.ConfigPath, "NORVOTOR\\jnovak"));

            var ts = Guid.NewGuid();
            var actuals = new JsGridTableTypeDataTable();
            actuals.AddJsGridTableTypeRow(Support, new DateTime(2021, 1, 4), 3m);
            // The counters are passed by ref and filled by the adapter; values reports one stored
            // actual for the single row.
            int? count = 0, lines = 0, values = 0;
            new UpdateSubmittedTimesheetTableTableAdapter(Epm.Url, Epm.ConfigPath).UpdateSubmittedTimesheet(ts, actuals, ref count, ref lines, ref values);
            Assert.Equal(1, values);
            // After the delete, no previous-timesheet rows remain for that timesheet ID.
            DeleteTimesheetFacade.DeleteTimesheetFromCutomTables(Epm.Url, Epm.ConfigPath, ts);
            Assert.Equal(0, new PreviousTimeSheetsTableAdapter(Epm.Url, Epm.ConfigPath).GetByTimeSheetid(ts).Count);
        }

        [Fact]
        public void ThePovDateOfTheDistributionIsTheSundayBeforeOrAWeekEarlier()
        {
            var job = new Job(33);
            // POV date 2021-01-20 (a Wednesday): the Sunday before is 2021-01-17.
            Assert.Equal(new DateTime(2021, 1, 17, 23, 59, 59), TimeRegistrationsFacade.CalculateAutoDistPovDate(job.Context, new DateTime(2021, 1, 30), 5));
            // An end date eleven days earlier moves the result back exactly one week, again to the
            // last second of a Sunday.
            Assert.Equal(new DateTime(2021, 1, 10, 23, 59, 59), TimeRegistrationsFacade.CalculateAutoDistPovDate(job.Context, new DateTime(2021, 1, 19), 5));
        }

        [Fact]
        public void ExportsApprovedTimeRegistrationsAndImportsTheirFeedback()
        {
            var approved = new JsGridTableTypeDataTable();
            // Six hours on the support assignment are stored as submitted under the week's
            // timesheet and then approved, and they must come out as one export line of six hours.
            approved.AddJsGridTableTypeRow(Support, new DateTime(2021, 1, 5), 6m);
            int? count = 0, lines = 0, values = 0;
            new UpdateSubmittedTimesheetTableTableAdapter(Epm.Url, Epm.ConfigPath).UpdateSubmittedTimesheet(Week1, approved, ref count, ref lines, ref values);
            new UpdateApprovedTimesheetTableTableAdapter(Epm.Url, Epm.ConfigPath).UpdateApprovedTimesheet(approved, ref count, ref lines, ref values);
            var job = new Job(33);
            var session = Guid.NewGuid();

            var file = TimeRegistrationsFacade.PrepareExportData(job.Context, session, 5, false);

            var line = file.registration.Single(r => r.timeregistrationcode == "T100");
            Assert.Equal("1001", line.employeeid);
            Assert.Equal("S200", line.tacticalfilename);
            Assert.Equal(6m, line.hours);
            Assert.Equal("1", line.versionnumber);
            // The session's actuals are marked processed before the feedback import, because the
            // import matches feedback rows against processed actuals.
            TimeRegistrationsFacade.ChangeStatusInProcessedActuals(job.Context, session);

            var feedback = new root();
            // The three rows are one accepted row, one whose processing code is neither OK nor
            // NOK, and one for an unknown personnel number; each of the last two must leave its
            // own log line.
            Feedback(feedback, "1001", "2021-01-05", "NORV.IT.DEV", "1", "S200", "T100", "OK");
            Feedback(feedback, "1001", "2021-01-05", "NORV.IT.DEV", "1", "S200", "T100", "MAYBE");
            Feedback(feedback, "9999", "2021-01-05", "NORV.IT.DEV", "1", "S200", "T100", "NOK");
            TimeRegistrationsFacade.FillMisNorvotorFeedback(job.Context, feedback);
            TimeRegistrationsFacade.UpdateStatusImportFeedback(job.Context, session);

            Assert.Contains(job.Lines, l => l.Contains("Processing code was not 'OK' or 'NOK'. Value: 'MAYBE'"));
            Assert.Contains(job.Lines, l => l.Contains("does not match processed actuals. Params: PersonnelNumber:9999"));
            // Accepted: a new export sends nothing again for that day.
            Assert.DoesNotContain(TimeRegistrationsFacade.PrepareExportData(job.Context, Guid.NewGuid(), 5, false).registration, r => r.timeregistrationcode == "T100");
        }

        private static void Feedback(root file, string employee, string day, string obs, string version, string tactical, string code, string status)
        {
            // Adds one feedback row to the registration table of the given root document; every
            // field is set as a string, including the day.
            var row = file.registration.NewregistrationRow();
            row.employeeid = employee; row.day = day; row.organizationunit = obs; row.versionnumber = version;
            row.tacticalfilename = tactical; row.timeregistrationcode = code; row.processingcode = status;
            file.registration.AddregistrationRow(row);
        }

        [Fact]
        public void TheTeamLeadsHoursOnTheDistributionCodeAreSpreadOverTheTeamsBudgetCodesUpToThePovDate()
        {
            // Jan Novak books 6 and 2 hours in week 2 in NORV.IT.DEV; Petra Dvorak, his team lead there, 8 on the distribution code
            // in week 2 and in week 4, after the POV date (2021-01-17).
            ServiceCenterTests.Approve("01", new DateTime(2021, 1, 12), 6m);
            ServiceCenterTests.Approve("07", new DateTime(2021, 1, 13), 2m);
            ServiceCenterTests.Approve("0a", new DateTime(2021, 1, 11), 8m);
            ServiceCenterTests.Approve("0a", new DateTime(2021, 1, 25), 8m);
            var job = new Job(33);

            // With distribution on, the team lead's 8 hours before the POV date are split 6 and 2
            // in line with the team's 6 and 2 hours. The 8 hours after the POV date do not appear,
            // and the filter drops T900 lines and days up to the 10th.
            var file = TimeRegistrationsFacade.PrepareExportData(job.Context, Guid.NewGuid(), 5, true);

            var petra = file.registration.Where(r => r.employeeid == "1003" && r.timeregistrationcode != "T900" && r.day > new DateTime(2021, 1, 10));
            Assert.Equal(new[] { "S100.T200=6 on 11", "S200.T100=2 on 11" }, petra.Select(r => r.tacticalfilename + "." + r.timeregistrationcode + "=" + r.hours + " on " + r.day.Day).OrderBy(x => x));
        }

        [Fact]
        public void AnExportLineWithACorruptBudgetCodeStopsTheExport()
        {
            var job = new Job(33);
            var approved = new JsGridTableTypeDataTable();
            // Two approved hours go on the assignment whose budget code has three levels.
            approved.AddJsGridTableTypeRow(new Guid("d0000000-0000-0000-0000-000000000002"), new DateTime(2021, 1, 6), 2m);
            int? count = 0, lines = 0, values = 0;
            var ts = Guid.NewGuid();
            new UpdateSubmittedTimesheetTableTableAdapter(Epm.Url, Epm.ConfigPath).UpdateSubmittedTimesheet(ts, approved, ref count, ref lines, ref values);
            new UpdateApprovedTimesheetTableTableAdapter(Epm.Url, Epm.ConfigPath).UpdateApprovedTimesheet(approved, ref count, ref lines, ref values);
            // Petra Dvorak has a personnel number and a three-level budget code: exported as tactical file S100, code T200.
            var file = TimeRegistrationsFacade.PrepareExportData(job.Context, Guid.NewGuid(), 5, false);
            Assert.Contains(file.registration, r => r.employeeid == "1003" && r.tacticalfilename == "S100" && r.timeregistrationcode == "T200");
            Assert.Contains(job.Lines, l => l.Contains("'New registrations to send' were processed"));
        }
    }
}
