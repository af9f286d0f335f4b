/*
 * Checks timesheet population against the server. A new timesheet gets its resource's assignments
 * as lines exactly once, even when it is populated twice. For a submitted timesheet no lines are
 * added, and the facade reports which lines are orphans and which are to be deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Business.TsPopulation;
using Norvotor.Epm.Services.WebServiceTimeSheet;
using Xunit;

namespace Norvotor.Epm.Business.Exports.Tests
{
    public class PopulationTests
    {
        private static Guid[] Lines(Guid tsUid)
        {
            // Reads the timesheet back through the service agent and returns its assignment IDs
            // sorted, so the comparisons do not depend on line order.
            return new WebServiceTimeSheetServiceAgent(Epm.Url, Epm.ConfigPath).ReadTimesheet(tsUid).Lines.Select(l => l.ASSN_UID).OrderBy(a => a).ToArray();
        }

        /// <summary>
        /// Appends n to a fixed prefix to form the fixture assignment IDs; n must be exactly two
        /// hex digits, or the Guid constructor throws.
        /// </summary>
        private static Guid Assn(string n) { return new Guid("d0000000-0000-0000-0000-0000000000" + n); }

        [Fact]
        public void ANewTimesheetGetsTheAssignmentsOfItsResourceOnce()
        {
            var eva = new Guid("91000000-0000-0000-0000-000000000013");
            List<Guid> toDelete, orphans;

            TsPopulationFacade.PopulateTimeSheet(Epm.Url, Epm.ConfigPath, eva, Guid.NewGuid(), 1033, out toDelete, out orphans);
            // The second run, under a fresh ID, must not add the same assignments again.
            TsPopulationFacade.PopulateTimeSheet(Epm.Url, Epm.ConfigPath, eva, Guid.NewGuid(), 1033, out toDelete, out orphans);

            Assert.Equal(new[] { Assn("05"), Assn("06") }, Lines(eva));
            Assert.Empty(toDelete);
            Assert.Empty(orphans);
        }

        [Fact]
        public void ASubmittedTimesheetGetsNoLinesAndOnlyLinesNoLongerShownAreToBeDeleted()
        {
            var janWeek1 = new Guid("91000000-0000-0000-0000-000000000001");
            List<Guid> toDelete, orphans;

            TsPopulationFacade.PopulateTimeSheet(Epm.Url, Epm.ConfigPath, janWeek1, Guid.NewGuid(), 1033, out toDelete, out orphans);

            Assert.Equal(new[] { Assn("01"), Assn("03"), Assn("04"), Assn("ff") }, Lines(janWeek1));
            Assert.Equal(new[] { Assn("ff") }, orphans);
            Assert.Equal(new[] { Assn("04") }, toDelete);
        }
    }
}
