/*
 * Integration tests run the resource import pipeline of ResourcesFacade end to end against a live
 * Project Server and its database, through the Epm test helper. Each test builds input rows in
 * memory, then validates, processes, updates Project Server and saves, in that order. It then
 * reads back both the PSI resource and the database rows. One test creates new resources with
 * registration periods and group memberships; the other updates existing resources where one
 * update fails partway.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.Resources;
using Norvotor.Epm.Common.Enumerables.Batch;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceResource;
using ProjectServerPsi;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class ResourceSyncTests
    {
        /// <summary>
        /// Appends a resource row with fixed dates, calendar, type and profile values, so each test
        /// only varies identity. Mala, Vera, 4001 gives the name "Mala Vera (4001)" and the
        /// initials "VMa". The first name needs at least one character and the last name at least
        /// two, or Substring throws.
        /// </summary>
        private static void Add(ResourcesDataTable table, string number, string first, string last, string userId)
        {
            var row = table.NewResourcesRow();
            row.PersonnelNumber = number; row.FirstName = first; row.LastName = last; row.ResourceName_Calc = last + " " + first + " (" + number + ")";
            row.Initials_Calc = first.Substring(0, 1) + last.Substring(0, 2); row.Email = first + "@norvotor.cz"; row.EntranceDate = new DateTime(2020, 1, 1);
            row.ExitDate = new DateTime(2040, 1, 1); row.CalendarID_Calc = 100; row.Type_Calc = 1; row.OfficialAssignmentPercentage = 100;
            row.WorkingTimePerWeek = 40; row.ManualEpmUser = false; row.NoLongerInterfaced = false; row.TSProfileID_Calc = 1; row.ACProfileID_Calc = 1; row.PSISyncMISKBC = false;
            // A null userId leaves UserID as DBNull, while an empty string sets it to an empty
            // value, as the second test does.
            if (userId != null) row.UserID = userId;
            table.AddResourcesRow(row);
        }

        [Fact]
        public void NewResourcesAreCreatedInProjectServerWithTheirPeriodsAndAuthorizations()
        {
            var context = Epm.Job("resources", out var log);
            context.Settings[EConfigurationParameter.ID2_Pillar.ToString()] = "EPM";
            // Seeds an ID2 user and two role rows for vmala; the group membership assertion below
            // depends on these rows.
            Epm.Sql("insert into id2_users (userid, name, personnelnumber, domain) values ('vmala', 'Mala Vera', '4001', 'NORVOTOR')");
            Epm.Sql("insert into id2_roles (userid, roleid) values ('vmala', 1), ('vmala', 3)");
            var input = new ResourcesDataTable();
            Add(input, "4001", "Vera", "Mala", "vmala"); Add(input, "4002", "Ota", "Velky", null);
            var periods = new RegistrationPeriodsDataTable();
            var period = periods.NewRegistrationPeriodsRow();
            // Only 4001 gets a period, and the count check near the end expects exactly one stored
            // row for it.
            period.PersonnelNumber = "4001"; period.SequenceNumber = 1; period.StartDateTRP = new DateTime(2024, 1, 1); period.EndDateTRP = new DateTime(2024, 12, 29); period.Created = DateTime.Now;
            periods.AddRegistrationPeriodsRow(period);

            // Resources are validated before periods because period validation takes the validated
            // resource table as input.
            input = ResourcesFacade.ValidateResources(context, input);
            periods = ResourcesFacade.ValidateRegistrationPeriods(context, periods, input);
            var existing = new ResourcesDataTable();
            // Restricting to the 400 prefix keeps other resources on the shared server out of the
            // comparison with the input.
            foreach (var row in ResourcesFacade.GetResources(Epm.Url, Epm.ConfigPath).Where(r => r.PersonnelNumber.StartsWith("400"))) existing.ImportRow(row);
            var result = ResourcesFacade.ProcessResource(context, existing, input, periods);
            // The table returned by UpdateProjectServer, not the processed one, is what gets
            // saved.
            result = ResourcesFacade.UpdateProjectServer(context, result, "NORVOTOR");
            ResourcesFacade.SaveResources(context, result);
            ResourcesFacade.SaveRegistrationPeriods(context, ResourcesFacade.ProcessRegistrationPeriods(context, periods));

            var saved = ResourcesFacade.GetResources(Epm.Url, Epm.ConfigPath).Where(r => r.PersonnelNumber.StartsWith("400")).ToList();
            // This relies on GetResources returning 4001 before 4002, since saved[0] and saved[1]
            // are used by position below.
            Assert.Equal(new[] { "4001", "4002" }, saved.Select(r => r.PersonnelNumber));
            var agent = new WebServiceResourceServiceAgent(Epm.Url, Epm.ConfigPath);
            var vera = agent.ReadResource(saved[0].EPM_ResourceUID);
            Assert.Equal("Mala Vera (4001)", vera.Resources[0].RES_NAME);
            // A null checkout user means the resource was checked back in after the write.
            Assert.True(vera.Resources[0].IsRES_CHECKOUTBYNull());
            Assert.Contains(vera.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>(), f => f.MD_PROP_UID == ProjectServerStore.Uid("field:RBS"));
            var groups = agent.ReadResourceAuthorization(saved[0].EPM_ResourceUID).GroupMemberships.Cast<ResourceAuthorizationDataSet.GroupMembershipsRow>().Select(g => g.WSEC_GRP_NAME);
            Assert.Equal(new[] { "Resource Managers", "Team Members" }, groups.OrderBy(g => g));
            Assert.True(saved[0].PSISyncID2);
            Assert.Equal(1L, Epm.Scalar("select count(*) from registration_periods where personnelnumber = '4001'"));
            Assert.Equal("Velky Ota (4002)", agent.ReadResource(saved[1].EPM_ResourceUID).Resources[0].RES_NAME);
        }

        [Fact]
        public void AChangedResourceIsUpdatedInProjectServer()
        {
            var context = Epm.Job("resources", out var log);
            context.Settings[EConfigurationParameter.ID2_Pillar.ToString()] = "EPM";
            // Each seeded resource exists both in Project Server and as a database row sharing its
            // UID, so processing treats the input as changes to existing resources.
            var uid = Epm.CreatePsiResource("Stara Jana (4101)");
            Epm.Sql("insert into resources (personnelnumber, epm_resourceuid, resourcename_calc, initials_calc, firstname, lastname, entrancedate, exitdate, " +
                "calendarid_calc, type_calc, tsprofileid_calc, acprofileid_calc) values ('4101', @p0, 'Stara Jana (4101)', 'JST', 'Jana', 'Stara', '2020-01-01', '2040-01-01', 100, 1, 1, 1)", uid);
            var failing = Epm.CreatePsiResource("Stary Petr (4102)");
            Epm.Sql("insert into resources (personnelnumber, epm_resourceuid, resourcename_calc, initials_calc, firstname, lastname, entrancedate, exitdate, " +
                "calendarid_calc, type_calc, tsprofileid_calc, acprofileid_calc, workingtimeperweek) values ('4102', @p0, 'Stary Petr (4102)', 'PST', 'Petr', 'Stary', '2020-01-01', '2040-01-01', 100, 1, 1, 1, 40)", failing);
            var input = new ResourcesDataTable();
            Add(input, "4101", "Jana", "Nova", "");
            Add(input, "4102", "Petr", "Novy", "");
            input[1].Type_Calc = 9; input[1]["WorkingTimePerWeek"] = DBNull.Value; // a type without a default working time: its update fails midway

            input = ResourcesFacade.ValidateResources(context, input);
            var existing = new ResourcesDataTable();
            foreach (var row in ResourcesFacade.GetResources(Epm.Url, Epm.ConfigPath).Where(r => r.PersonnelNumber == "4101" || r.PersonnelNumber == "4102")) existing.ImportRow(row);
            var result = ResourcesFacade.ProcessResource(context, existing, input, new RegistrationPeriodsDataTable());
            ResourcesFacade.SaveResources(context, ResourcesFacade.UpdateProjectServer(context, result, "NORVOTOR"));

            var psi = new WebServiceResourceServiceAgent(Epm.Url, Epm.ConfigPath).ReadResource(uid);
            Assert.Equal("Nova Jana (4101)", psi.Resources[0].RES_NAME);
            Assert.True(psi.Resources[0].IsRES_CHECKOUTBYNull());
            // Jana's update reaches both stores, so the second row's failure does not stop the
            // first.
            Assert.Equal("Nova", Epm.Scalar("select lastname from resources where personnelnumber = '4101'"));
            // The failed update leaves the old last name in the database and the old resource name
            // in Project Server.
            Assert.Equal("Stary", Epm.Scalar("select lastname from resources where personnelnumber = '4102'"));
            Assert.Equal("Stary Petr (4102)", new WebServiceResourceServiceAgent(Epm.Url, Epm.ConfigPath).ReadResource(failing).Resources[0].RES_NAME);
        }
    }
}
