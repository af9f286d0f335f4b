/*
 * Checks the mass HR-ID update. The test seeds two Project Server resources whose Employee ID
 * custom field holds an old number, and maps their uids in the resources table to a new number for
 * one and the same number for the other. It expects the changed resource to be renamed and given
 * the new Employee ID, and the team names of the project it belongs to to be refreshed. The
 * unchanged resource is expected to be skipped with a verbose log line.
 */
using System;
using System.Linq;
using Nirvana.Core;
using Norvotor.Epm.ServiceAgents;
using Norvotor.Epm.Services.WebServiceResource;
using ProjectServerPsi;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class UpdateMassHrIdsTests
    {
        private static readonly Guid EmployeeId = ProjectServerStore.Uid("field:Employee ID");

        [Fact]
        public void ResourcesWithANewHrIdAreRenamedAndTheirProjectTeamsRefreshed()
        {
            var context = Epm.Job("mass hr ids", out var log);
            var changed = Epm.CreatePsiResource("Nova Eva (OLD1)");
            var same = Epm.CreatePsiResource("Stary Petr (SAME1)");
            foreach (var (uid, name, number) in new[] { (changed, "Nova Eva (OLD1)", "OLD1"), (same, "Stary Petr (SAME1)", "SAME1") })
            {
                // Each resource also gets an msp_resources row with the next res_id and an
                // Employee ID value holding its current number, OLD1 or SAME1.
                Epm.Sql("insert into msp_resources values (@p0, (select max(res_id) + 1 from msp_resources), @p1, null)", uid, name);
                Epm.Sql("insert into msp_resource_custom_field_values values (@p0, @p1, @p2, null)", uid, EmployeeId, number);
            }
            // The resources table maps NEW1 to the first uid and SAME1 to the second, so only the
            // first has a changed number.
            Epm.Sql("insert into resources (personnelnumber, epm_resourceuid, resourcename_calc, firstname, lastname) values " +
                "('NEW1', @p0, 'x', 'Eva', 'Nova'), ('SAME1', @p1, 'x', 'Petr', 'Stary')", changed, same);
            var erp = new Guid("b0000000-0000-0000-0000-000000000001");
            // The ERP project has both resources in its team, while the portal project has none.
            ProjectServerStore.For(Epm.Url).AddProject(erp, "ERP upgrade", changed, same);
            ProjectServerStore.For(Epm.Url).AddProject(new Guid("b0000000-0000-0000-0000-000000000002"), "Portal refresh");

            // Resource accounts are updated first and project plans second, and each call is
            // expected to return 0.
            Assert.Equal(0m, NirvanaContainer.Default.UpdateMassHrIdsServiceAgent().UpdateResourceAccounts(context, true));
            Assert.Equal(0m, NirvanaContainer.Default.UpdateMassHrIdsServiceAgent().UpdateProjectPlans(context, true, true));

            var psi = new WebServiceResourceServiceAgent(Epm.Url, Epm.ConfigPath).ReadResource(changed);
            Assert.Equal("Nova Eva (NEW1)", psi.Resources[0].RES_NAME);
            Assert.Equal("NEW1", psi.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>().Single(f => f.MD_PROP_UID == EmployeeId).TEXT_VALUE);
            Assert.Equal(new[] { "Nova Eva (NEW1)", "Stary Petr (SAME1)" }, ProjectServerStore.For(Epm.Url).ProjectTeamNames(erp));
            Assert.Contains("Verbose: IGNORED resource account: Stary Petr (SAME1)", log);
        }
    }
}
