/*
 * Tests PeregrineFacade's import of service center objects and the mapping of a ServiceNow CSV
 * export into those objects. The first test imports the same object number three times and checks
 * the stored row and the exact log lines. The second parses a semicolon-delimited text with
 * TextFieldParser, maps it with MapSnowFileToServiceCenterFile and imports the result. Object
 * numbers carry the current ticks, so repeated runs against the same database do not reuse a
 * number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DC_SmObjects;
using Norvotor.Epm.Business.Peregrine;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.LoggingBase;
using Microsoft.VisualBasic.FileIO;
using Xunit;

namespace Norvotor.Epm.Business.Tests
{
    public class ImportObjectsTests
    {
        /// <summary>
        /// Records each log call as "Level: text" so the test can compare exact lines; the message
        /// always goes through string.Format.
        /// </summary>
        private class ListLogger : ILogger
        {
            public readonly List<string> Lines = new List<string>();
            public void Write(ELoggingLevel level, string message, params object[] args) { Lines.Add(level + ": " + string.Format(message, args)); }
        }

        /// <summary>
        /// Builds an object with type, number, description and one execution user, then uses
        /// reflection to fill every string field left null. Date-like fields (ending in date,
        /// starting with timestamp, or decidedon) get an empty string and all others get x.
        /// requestdate is then set to 2024-05-02, the value asserted after import.
        /// </summary>
        private static rootPeregrineobject Object(string type, string number, string description)
        {
            var o = new rootPeregrineobject { peregrineobjecttype = type, peregrineobjectnumber = number, description = description, completioncode = 1,
                executionusers = new[] { new ArrayOfExecutionuserExecutionuser { executionusername = "Jan Novak", executionpersonnelnumber = "1001", executionuserid = "jnovak" } } };
            foreach (var field in typeof(rootPeregrineobject).GetFields().Where(f => f.FieldType == typeof(string) && f.GetValue(o) == null))
                field.SetValue(o, field.Name.EndsWith("date") || field.Name.StartsWith("timestamp") || field.Name == "decidedon" ? "" : "x");
            o.requestdate = "2024-05-02";
            return o;
        }

        [Fact]
        public void ImportsNewObjectsUpdatesChangedOnesAndSkipsInvalidOnes()
        {
            var logger = new ListLogger();
            var context = new Context.Context { InstanceUrl = Epm.Url, EpmConfigPath = Epm.ConfigPath, Logger = logger };
            string number = "CHG" + DateTime.Now.Ticks;

            // On the first import the CHG object is inserted and the object with an empty type is
            // rejected with a warning. The second import changes the description and updates the
            // row, and the third is identical and logs nothing.
            PeregrineFacade.ImportObjects(new List<rootPeregrineobject> { Object("CHG", number, "First"), Object("", "X1", "No type") }, context);
            PeregrineFacade.ImportObjects(new List<rootPeregrineobject> { Object("CHG", number, "Second") }, context);
            PeregrineFacade.ImportObjects(new List<rootPeregrineobject> { Object("CHG", number, "Second") }, context);

            var saved = PeregrineFacade.GetAllObjects(Epm.Url, Epm.ConfigPath, "CHG").Single(o => o.PeregrineObjectsNumber == number);
            Assert.Equal("Second", saved.Description);
            // The execution user is stored as the name followed by the personnel number in
            // parentheses.
            Assert.Equal("Jan Novak (1001)", saved.ExecutionUserName);
            Assert.Equal(new DateTime(2024, 5, 2), saved.RequestDate);   // the third, unchanged import logs nothing
            Assert.Equal(new[] { "Warning: Invalid value for SC Object: Object Type is empty. Insert/update record aborted.", "Information: CHG - " + number + " Inserted in Custom Table.",
                "Information: CHG - " + number + " Updated." }, logger.Lines);
        }

        [Fact]
        public void ServiceNowCsvChangesAreMappedAndImportedAsServiceCenterObjects()
        {
            var context = new Context.Context { InstanceUrl = Epm.Url, EpmConfigPath = Epm.ConfigPath, Logger = new ListLogger() };
            string parent = "CHG" + DateTime.Now.Ticks, child = parent + "1";
            // The header names 25 columns. The first data row quotes a description containing the
            // delimiter and writes the workload as 12,5, and a blank line separates it from the
            // child row, whose parent column holds the first number.
            string csv = "number;u_original_ecar_number;u_change_for;parent;short_description;phase_state;urgency;requested_by_date;approval_date;" +
                "u_approved_implementation_date;closed_at;sys_updated_on;u_release_id;u_change_coordinator;u_classification_l1;u_classification_l2;" +
                "u_classification_l3;u_estimated_workload;u_actual_workload;u_registration_code;u_workentity_unumber;u_workentity_name;u_wech_unumber;" +
                "u_steering_committee;assigned_to\n" +
                parent + ";;;;\"Upgrade; phase 1\";open;2;2024-05-02;;;;;R1;Eva Kral;ERP - Finance;GL;;12,5;3;S100.T200.A01;IT.APP/WE1;Apps;;;jnovak\n\n" +
                child + ";;;" + parent + ";Data migration;closed;3;2024-05-03;;;;;R1;Eva Kral;ERP;;;4;4;;;;;;\n";

            // TextFieldParser honours the quotes, so "Upgrade; phase 1" stays one field, and it
            // skips the blank line.
            using (var parser = new TextFieldParser(new StringReader(csv)) { TextFieldType = FieldType.Delimited })
            {
                parser.SetDelimiters(";");
                // The mapped objects are stored under type SNOW. The test expects the relation
                // types Parent and Child, the comma decimal read as 12.5, and the registration
                // code S100.T200.A01 split into strategic, tactical and activity parts.
                PeregrineFacade.ImportObjects(PeregrineFacade.MapSnowFileToServiceCenterFile(context, parser).ToList(), context);
            }

            var saved = PeregrineFacade.GetAllObjects(Epm.Url, Epm.ConfigPath, "SNOW").Where(o => o.PeregrineObjectsNumber.StartsWith(parent)).OrderBy(o => o.PeregrineObjectsNumber).ToList();
            Assert.Equal(new[] { parent, child }, saved.Select(o => o.PeregrineObjectsNumber));
            Assert.Equal(new[] { "Upgrade; phase 1", "Data migration" }, saved.Select(o => o.Description));
            Assert.Equal(new[] { "Parent", "Child" }, saved.Select(o => o.RelationType));
            Assert.Equal(12.5m, saved[0].EstimatedWorkLoad);
            Assert.Equal(new[] { "S100", "T200", "A01", "ERP" }, new[] { saved[0].StrategicFileID, saved[0].TacticalFileID, saved[0].TacticalActivityCode, saved[0].Domain });

            // Input with nothing but a blank line makes the mapping throw a plain Exception with
            // the message "Input file is empty".
            using (var empty = new TextFieldParser(new StringReader("\n")) { TextFieldType = FieldType.Delimited })
            {
                empty.SetDelimiters(";");
                Assert.Equal("Input file is empty", Assert.Throws<Exception>(() => PeregrineFacade.MapSnowFileToServiceCenterFile(context, empty)).Message);
            }
        }
    }
}
