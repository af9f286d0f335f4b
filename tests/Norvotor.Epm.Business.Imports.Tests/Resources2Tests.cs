/*
 * Imports resources from the XML in File through ResourcesFacade. The support data is read once
 * and each resource row is processed with it; DeactivateResourcesNotInInput then uses the same
 * data for resources absent from the file. The setup stores an ID2 user and role for 3001 and a
 * complete resource OLD9 that the file lacks. Both the creation and the deactivation can then be
 * checked in Project Server and in the database.
 */
using System;
using System.IO;
using System.Linq;
using Norvotor.Epm.Business.Resources2;
using Norvotor.Epm.Data.ImportResources;
using Norvotor.Epm.Services.WebServiceResource;
using ProjectServerPsi;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class Resources2ImportTests
    {
        /// <summary>
        /// 3001 has every field, 3002 has type EXT, and 3003 lacks a first name, which is logged.
        /// </summary>
        private const string File = @"<NewDataSet>
  <resource><employeeid>3001</employeeid><firstname>Karel</firstname><lastname>Novy</lastname><email>knovy@norvotor.cz</email><userid>knovy</userid>
    <type>Default</type><entrancedate>2020-01-01</entrancedate><exitdate>9999-12-31</exitdate><officialemploymentpercentage>80</officialemploymentpercentage>
    <keybasecalenderepm>80</keybasecalenderepm>
    <timeregistrationperiods><period><startdate>2024-01-03</startdate><enddate>2024-12-31</enddate></period></timeregistrationperiods></resource>
  <resource><employeeid>3002</employeeid><firstname>Lada</firstname><lastname>Bila</lastname><type>EXT</type>
    <entrancedate>2021-05-01</entrancedate><exitdate>2030-01-01</exitdate><officialemploymentpercentage>100</officialemploymentpercentage></resource>
  <resource><employeeid>3003</employeeid><lastname>Bez</lastname><entrancedate>2021-05-01</entrancedate><exitdate>2030-01-01</exitdate></resource>
</NewDataSet>";

        [Fact]
        public void ResourcesAreImportedFromTheXmlFileAndThoseNotInItDeactivated()
        {
            var context = Epm.Job("resources2", out var log);
            // The ID2 user with personnel number 3001 supplies the account and, through role 2,
            // the group membership asserted below.
            Epm.Sql("insert into id2_users (userid, name, personnelnumber, domain) values ('knovy', 'Novy Karel', '3001', 'NORVOTOR')");
            Epm.Sql("insert into id2_roles (userid, roleid) values ('knovy', 2)");
            var gone = Epm.CreatePsiResource("Pryc Jan (OLD9)");
            // OLD9 gets a resource row, an Employee ID field value and a resources row, so
            // deactivation can find it.
            Epm.Sql("insert into msp_resources values (@p0, (select max(res_id) + 1 from msp_resources), 'Pryc Jan (OLD9)', null)", gone);
            Epm.Sql("insert into msp_resource_custom_field_values values (@p0, @p1, 'OLD9', null)", gone, ProjectServerStore.Uid("field:Employee ID"));
            Epm.Sql("insert into resources (personnelnumber, epm_resourceuid, resourcename_calc) values ('OLD9', @p0, 'Pryc Jan (OLD9)')", gone);
            var input = new NewDataSet();
            input.ReadXml(new StringReader(File));

            // The support data is read after the setup inserts, so it includes them.
            var support = ResourcesFacade.GetResourceSupportData(context);
            foreach (NewDataSet.resourceRow resource in input.resource)
                ResourcesFacade.ProcessResource(context, new InputIndividualResourceData(input, resource), support);
            ResourcesFacade.DeactivateResourcesNotInInput(context, input.resource, support);

            var agent = new WebServiceResourceServiceAgent(Epm.Url, Epm.ConfigPath);
            var karel = (Guid)Epm.Scalar("select epm_resourceuid from resources where personnelnumber = '3001'");
            var psi = agent.ReadResource(karel);
            // The name is the last name, the first name and the personnel number in brackets.
            Assert.Equal("Novy Karel (3001)", psi.Resources[0].RES_NAME);
            Assert.Equal(ProjectServerStore.Uid("calendar:Part time 80%"), psi.Resources[0].BaseCalendarUniqueId);
            Assert.Contains(psi.ResourceCustomFields.Cast<ResourceDataSet.ResourceCustomFieldsRow>(), f => f.MD_PROP_UID == ProjectServerStore.Uid("field:Employee ID") && f.TEXT_VALUE == "3001");
            var authorization = agent.ReadResourceAuthorization(karel);
            Assert.Equal(@"i:0#.w|NORVOTOR\knovy", authorization.Resources[0].WRES_ACCOUNT);
            Assert.Equal(ProjectServerStore.Uid("group:Project Managers"), authorization.GroupMemberships[0].WSEC_GRP_UID);
            // The stored start is the first of January, although the file gives 2024-01-03.
            Assert.Equal(new DateTime(2024, 1, 1), (DateTime)Epm.Scalar("select startdatetrp from registration_periods where personnelnumber = '3001'"));
            Assert.Equal("External", Epm.Scalar("select t.epm_name from resources r join ref_resource_types t on t.resourcetype_id = r.type_calc where personnelnumber = '3002'"));
            Assert.Contains(log, m => m.Contains("Missing or empty firstname for resource with personnelNumber '3003'"));

            // Deactivation keeps the resource, gives it a RES_TYPE of 100 or more and flags its
            // resources row as no longer interfaced.
            Assert.True(agent.ReadResource(gone).Resources[0].RES_TYPE >= 100);
            Assert.Equal(true, Epm.Scalar("select nolongerinterfaced from resources where personnelnumber = 'OLD9'"));
        }
    }
}
