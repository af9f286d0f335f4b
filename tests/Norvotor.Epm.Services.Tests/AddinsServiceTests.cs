/*
 * Hosts the add-in service once per test class, through the Service fixture, and calls it the way
 * the add-in does, through its WSFacade client. Payloads cross the wire as serialized strings:
 * typed DataTables go through DataDeserialize, data contracts through DataContractSerialize and
 * DataContractDeserialize with the expected type. One test makes a round of typical calls, one
 * checks that failures come back as faults without breaking the client, and one checks how an
 * instance name maps to the configured URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.Entities.BudgetSearch;
using Norvotor.Epm.Entities.MSPro;
using Norvotor.Epm.Entities.Peregrine;
using Norvotor.Epm.Services.Addins;
using Xunit;
using FilterType = Norvotor.Epm.Common.Enumerables.Peregrine.FilterType;

namespace Norvotor.Epm.Services.Tests
{
    /// <summary>
    /// The service on a free port of localhost over https, with the EPM config file (NorvotorEpmCommon) next to the tests; the add-in's
    /// client names the instance by host:port/path as it does from a ServerURL, the service maps it to the configured instance.
    /// </summary>
    public sealed class Service : IDisposable
    {
        /// <summary>
        /// The config file is looked up beside the test assembly.
        /// </summary>
        public static readonly string ConfigPath = Path.Combine(Path.GetDirectoryName(typeof(Service).Assembly.Location), "EPM2010_Config.xml");
        public readonly string InstanceUrl;
        private readonly ServiceHost _host;

        public Service()
        {
            // Binding to port 0 makes the OS pick a free port; the listener is stopped again so
            // the service host can bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // No scheme, and host:port/path, the form in which the client names the instance.
            InstanceUrl = "localhost:" + port + "/pwa";
            _host = AddinsServiceHost.Open("https://" + InstanceUrl, ConfigPath);
        }

        public void Dispose()
        {
            // xUnit disposes the fixture after the last test of the class, closing the host.
            _host.Close();
        }
    }

    public class AddinsServiceTests : IClassFixture<Service>
    {
        private readonly Service _service;

        /// <summary>
        /// xUnit passes in the one shared Service fixture.
        /// </summary>
        public AddinsServiceTests(Service service)
        {
            _service = service;
        }

        [Fact]
        public void The_addin_client_reads_ribbon_budget_codes_filters_and_btaw_messages()
        {
            // The facade is disposed at the end of the block, closing its client.
            using (var fb = WSFacadeBase.CreateFacade(_service.InstanceUrl))
            {
                string url = _service.InstanceUrl;
                Assert.True(WSFacadeBase.IsConnected(fb, url));

                var tabs = WSHelper.DataDeserialize<RibbonTabDataTable>(fb.Client.MSPro_GetAllRibbonTabsByLcId(url, 1033));
                var codes = WSHelper.DataDeserialize<BudgetCodeDataTable>(fb.Client.BudgetSearch_SearchBudgetCodes(url, 10, true, "S100", "", "", "", "", "", "", ""));
                var project = Guid.NewGuid();
                // A fresh project, so the filter list read back must hold exactly this filter.
                int filterId = fb.Client.Peregrine_InsertFilter(url, project, FilterType.CustomFilter, "Open RFCs", "Status = 'Open'", "<grid/>", "jnovak", DateTime.Today);
                var filters = WSHelper.DataDeserialize<FilterListDataTable>(fb.Client.Peregrine_GetFiltersByProject(url, project));
                // The checks start from empty check objects; the codes passed in are the budget
                // codes and OBS codes being compared, and the result is deserialized as Results.
                var checks = (Results)WSHelper.DataContractDeserialize(fb.Client.Btaw_DoObsBudgetCodeChecks(url, WSHelper.DataContractSerialize(new BudgetCodeChecks()),
                    WSHelper.DataContractSerialize(new ObsChecks()), "S100.T200.A01", "NORV.IT.DEV", "S100.T200.A01", "NORV.HR", null, null), typeof(Results));
                // The Results from the previous call are serialized again and fed in, so the
                // messages depend on those check outcomes.
                var messages = (IEnumerable<BtawMessage>)WSHelper.DataContractDeserialize(fb.Client.Btaw_GetObsMessages(url, Path.GetDirectoryName(Service.ConfigPath) + "/",
                    1033, WSHelper.DataContractSerialize(checks), WSHelper.DataContractSerialize(new Task { ID = 3, Name = "Build" }), false, false, DateTime.Today,
                    DateTime.Today, DateTime.Today, DateTime.Today, 0m, "S100.T200.A01", "S100.T200.A01", "NORV.HR", "NORV.IT.DEV"), typeof(IEnumerable<BtawMessage>));

                Assert.Equal("NORVOTOR", Assert.Single(tabs).RibbonId);
                Assert.Equal(new[] { "S100.T200.A01", "S100.T200.A02" }, codes.Select(b => b.BudgetCodeName));
                Assert.Equal(filterId, Assert.Single(filters).FilterListId);
                // A single message is expected, and it names OBS 'NORV.HR'.
                Assert.Contains("OBS 'NORV.HR'", Assert.Single(messages).Message);
            }
        }

        [Fact]
        public void A_failing_operation_comes_back_as_a_fault_and_the_client_goes_on()
        {
            using (var fb = WSFacadeBase.CreateFacade(_service.InstanceUrl))
            {
                // ThrowsAny also accepts the typed FaultException subclasses, so any fault
                // contract passes.
                Assert.ThrowsAny<FaultException>(() => fb.Client.Posum_GetOwnerAndMemberShip(_service.InstanceUrl, "not a project id"));
                Assert.ThrowsAny<FaultException>(() => fb.Client.MSPro_GetAllRibbonTabsByLcId("otherhost/pwa", 1033));
                // After two faults the same client must still report a connection.
                Assert.True(WSFacadeBase.IsConnected(fb, _service.InstanceUrl));
            }
        }

        [Fact]
        public void An_instance_is_found_by_host_and_path_whatever_its_scheme_and_port()
        {
            // The service class is built directly from the config path, with no host, to test its
            // URL mapping.
            var service = new AddinsService(Service.ConfigPath);

            // Scheme, port, case and trailing slash are ignored, so both names map to the
            // configured URL.
            Assert.Equal("https://localhost:8443/pwa", service.Url("localhost/pwa"));
            Assert.Equal("https://localhost:8443/pwa", service.Url("LOCALHOST:1234/pwa/"));
            // A name matching no instance is returned unchanged.
            Assert.Equal("localhost/other", service.Url("localhost/other"));
        }
    }
}
