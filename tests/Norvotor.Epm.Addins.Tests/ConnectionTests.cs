/*
 * Checks the add-in's connection state and the web-service helper that reads XML back into typed
 * tables. Opening a project under the shared profile gives its server address without the scheme,
 * with both connection flags false. A table serialized with XmlSerializer reads back through
 * DataDeserialize, and XML of another shape gives an empty table instead of an exception.
 */
using System.IO;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Entities.MSPro;
using Xunit;

namespace Norvotor.Epm.Addins.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void Not_connected_when_the_server_of_the_project_does_not_answer()
        {
            Host.Open("Server project");

            Assert.Equal("localhost/pwa", EpmApplication.InstanceUrl);
            Assert.False(EpmApplication.DbConnected);
            Assert.False(EpmApplication.Connected);
        }

        [Fact]
        public void Data_from_the_service_is_read_back_into_the_typed_table()
        {
            var table = new AdminMessagesDataTable();
            var row = table.NewAdminMessagesRow();
            row.MsgId = 7;
            row.Title = "Maintenance";
            row.Message = "PWA is down on Sunday";
            row.StartDate = row.EndDate = System.DateTime.Today;
            row.Interval = 1;
            table.AddAdminMessagesRow(row);
            var xml = new StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(AdminMessagesDataTable)).Serialize(xml, table);

            var back = WSHelper.DataDeserialize<AdminMessagesDataTable>(xml.ToString());

            Assert.Equal("PWA is down on Sunday", back[0].Message);
            // The expected value is the decimal 7m, so MsgId is held as a decimal column.
            Assert.Equal(7m, back[0].MsgId);
        }

        [Fact]
        public void Unreadable_data_gives_an_empty_table()
        {
            Assert.Equal(0, WSHelper.DataDeserialize<AdminMessagesDataTable>("<nothing/>").Count);
        }
    }
}
