/*
 * Runs resource assignments through the service agent in the order validate, process, save and
 * update Project Server. The validate and process steps each take the previous step's table, and
 * the last two both receive the processed table. The test then checks the stored rows and the
 * resource's OBS-MV field in Project Server.
 */
using System;
using System.Linq;
using Nirvana.Core;
using Norvotor.Epm.ServiceAgents;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceResource;
using ProjectServerPsi;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class ResourceAssignmentsTests
    {
        private static void Add(ResourceAssignmentsDataTable table, string person, string obs, int fromYear, int toYear)
        {
            var row = table.NewResourceAssignmentsRow();
            row.PersonnelNumber = person; row.OBSName = obs; row.StartDate = new DateTime(fromYear, 1, 1); row.EndDate = new DateTime(toYear, 12, 31);
            table.AddResourceAssignmentsRow(row);
        }

        [Fact]
        public void AssignmentsAreSavedAndTheCurrentObsWrittenToTheResourcesObsMvField()
        {
            var context = Epm.Job("resource assignments", out var log);
            var resource = Epm.CreatePsiResource("Assigned Anna (RA1)");
            Epm.Sql("insert into resources (personnelnumber, epm_resourceuid, resourcename_calc) values ('RA1', @p0, 'Assigned Anna (RA1)')", resource);
            var input = new ResourceAssignmentsDataTable();
            // RA1 gets three assignments to known OBS, one of which ended in 2012, plus one to an
            // unknown OBS; XX9 is not a known resource.
            Add(input, "RA1", "NORV.IT.DEV", 2020, 2040); Add(input, "RA1", "NORV.IT.OPS", 2021, 2041); Add(input, "RA1", "NORV", 2010, 2012);
            Add(input, "RA1", "NORV.NOPE", 2020, 2040); Add(input, "XX9", "NORV.IT.DEV", 2020, 2040);

            var agent = NirvanaContainer.Default.ResourceAssignmentsServiceAgent();
            input = agent.ValidateResourceAssignmentsConstraints(context, input);
            input = agent.ProcessResourceAssignments(context, input);
            agent.SaveResourceAssignments(context, input);
            agent.UpdateProjectServer(context, input);

            // The three rows of RA1 with a known OBS are stored with a resource uid.
            Assert.Equal(3L, Epm.Scalar("select count(*) from resource_assignments where resourceuid is not null"));
            var psi = new WebServiceResourceServiceAgent(Epm.Url, Epm.ConfigPath).ReadResource(resource);
            var obsMv = psi.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>().Single(f => f.MD_PROP_UID == ProjectServerStore.Uid("field:OBS-MV"));
            // Only the two assignments still running end up in the field; the NORV one that ended
            // in 2012 does not.
            Assert.Equal("NORV.IT.DEV, NORV.IT.OPS", obsMv.TEXT_VALUE);
            // A null checkout shows that the resource is not left checked out after the update.
            Assert.True(psi.Resources[0].IsRES_CHECKOUTBYNull());
            Assert.Contains(log, m => m.Contains("assigned to an unknown OBS 'NORV.NOPE'"));
            Assert.Contains(log, m => m.Contains("Resource with employeeid 'XX9' not known"));
        }
    }
}
