using System;
using System.Collections.Generic;
using System.Linq;
using DC_SmObjects;
using Norvotor.Epm.Business.Peregrine;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.LoggingBase;
using Xunit;

namespace Norvotor.Epm.Business.Tests
{
    public class ImportObjectsTests
    {
        private class ListLogger : ILogger
        {
            public readonly List<string> Lines = new List<string>();
            public void Write(ELoggingLevel level, string message, params object[] args) { Lines.Add(level + ": " + string.Format(message, args)); }
        }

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

            PeregrineFacade.ImportObjects(new List<rootPeregrineobject> { Object("CHG", number, "First"), Object("", "X1", "No type") }, context);
            PeregrineFacade.ImportObjects(new List<rootPeregrineobject> { Object("CHG", number, "Second") }, context);
            PeregrineFacade.ImportObjects(new List<rootPeregrineobject> { Object("CHG", number, "Second") }, context);

            var saved = PeregrineFacade.GetAllObjects(Epm.Url, Epm.ConfigPath, "CHG").Single(o => o.PeregrineObjectsNumber == number);
            Assert.Equal("Second", saved.Description);
            Assert.Equal("Jan Novak (1001)", saved.ExecutionUserName);
            Assert.Equal(new DateTime(2024, 5, 2), saved.RequestDate);   // the third, unchanged import logs nothing
            Assert.Equal(new[] { "Warning: Invalid value for SC Object: Object Type is empty. Insert/update record aborted.", "Information: CHG - " + number + " Inserted in Custom Table.",
                "Information: CHG - " + number + " Updated." }, logger.Lines);
        }
    }
}
