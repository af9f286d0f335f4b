/*
 * Checks the service-center export. Approved hours are prepared per session and turned into one
 * file of all actual work plus one file per object type. They are then marked exported, so the
 * next run sends only what was approved since. The automatic distribution spreads
 * distribution-code hours over the objects, and a missing hours-per-day parameter stops the export
 * with a logged error. Approve is shared with the export tests to set up approved actuals.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.ServiceCenter;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.TsValidationChecks;
using Xunit;

namespace Norvotor.Epm.Business.Exports.Tests
{
    public class ServiceCenterTests
    {
        public ServiceCenterTests() { Epm.SignIn(); }

        /// <summary>Petra Dvorak's hours on a task (assignment d..assn) submitted and approved.</summary>
        internal static void Approve(string assn, DateTime day, decimal hours)
        {
            var actuals = new JsGridTableTypeDataTable();
            actuals.AddJsGridTableTypeRow(new Guid("d0000000-0000-0000-0000-0000000000" + assn), day, hours);
            int? count = 0, lines = 0, values = 0;
            new UpdateSubmittedTimesheetTableTableAdapter(Epm.Url, Epm.ConfigPath).UpdateSubmittedTimesheet(Guid.NewGuid(), actuals, ref count, ref lines, ref values);
            new UpdateApprovedTimesheetTableTableAdapter(Epm.Url, Epm.ConfigPath).UpdateApprovedTimesheet(actuals, ref count, ref lines, ref values);
        }

        /// <summary>
        /// Runs one full export in this order: prepare the session's data, read the support data,
        /// build both files from it, then update the database, which keeps later runs from sending
        /// the same work again. Returns the all-data file as comma-joined
        /// objecttype/objectnumber=days entries, and sets byType to space-joined type:number=days
        /// groups.
        /// </summary>
        private static string Export(Job job, bool autoDistribute, out string byType)
        {
            var session = Guid.NewGuid();
            ServiceCenterFacade.PrepareData(job.Context, session, Epm.Url, autoDistribute);
            var support = ServiceCenterFacade.GetSupportData(job.Context);
            var all = ServiceCenterFacade.CreateExportFileAllData(job.Context, support);
            byType = string.Join(" ", ServiceCenterFacade.CreateExportFileDataByTypes(job.Context, support).Select(t => t.Key + ":" + string.Join(",", t.Value.actualwork.Select(w => w.objectnumber + "=" + Days(w)))));
            ServiceCenterFacade.UpdateDatabaseAfterExport(job.Context, session, Epm.Url);
            return string.Join(",", all.actualwork.Select(w => w.objecttype + "/" + w.objectnumber + "=" + Days(w)));
        }

        /// <summary>
        /// Prints days with at most two decimals in the invariant culture, so 1.50 prints as "1.5"
        /// and a whole number has no decimal point.
        /// </summary>
        private static string Days(Data.ServiceCenter.root.actualworkRow work) { return work.actualwork.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture); }

        [Fact]
        public void ExportsTheApprovedDaysPerObjectOnceAllAndByType()
        {
            var job = new Job(34);
            Approve("08", new DateTime(2021, 1, 11), 12m);
            Approve("09", new DateTime(2021, 1, 12), 4m);
            string byType;

            // 12 hours give 1.5 days and 4 hours give 0.5, which means 8 hours per day; both files
            // list the same work.
            Assert.Equal("INC/INC0100=0.5,RFC/RFC0001=1.5", Export(job, false, out byType));
            Assert.Equal("INC:INC0100=0.5 RFC:RFC0001=1.5", byType);
            // Accepted: only what was approved since is sent.
            Approve("08", new DateTime(2021, 1, 13), 4m);
            // Only the 4 new hours go out, as 0.5 days, and a third run with nothing new returns
            // an empty string.
            Assert.Equal("RFC/RFC0001=0.5", Export(job, false, out byType));
            Assert.Equal("", Export(job, false, out byType));

            // Automatic distribution: hours on the distribution code are spread over the objects by their share.
            // (the day count depends on the distribution-code hours other tests of this assembly approved: check the shares)
            Approve("0a", new DateTime(2021, 1, 4), 8m);
            // Parses the days after each '='. The shares follow the 4 and 16 hours approved
            // earlier on the two objects, so the second object gets four times the days of the
            // first.
            decimal[] days = Export(job, true, out byType).Split(',').Select(w => decimal.Parse(w.Split('=')[1], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.True(days[0] > 0);
            Assert.Equal(days[0] * 4, days[1]);
        }

        [Fact]
        public void TheExportNeedsTheHoursInADay()
        {
            var job = new Job(99);
            // With this job's context, GetSupportData throws a plain Exception, and the same
            // message is logged as an error line.
            var e = Assert.Throws<Exception>(() => ServiceCenterFacade.GetSupportData(job.Context));
            Assert.Equal("The parameter HoursInDay was not found!", e.Message);
            Assert.Contains(job.Lines, l => l.StartsWith("Error: The parameter HoursInDay"));
        }
    }
}
