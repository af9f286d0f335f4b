using System;
using System.IO;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Addins.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norvotor.Epm.Addins.Tests
{
    /// <summary>
    /// MS Project holds one application per process, and so does the add-in (EpmApplication): the tests share this one,
    /// with a server profile whose server does not answer, and the enterprise fields the add-in reads.
    /// </summary>
    internal static class Host
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "addins-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly Application App;

        static Host()
        {
            Directory.CreateDirectory(Root);
            // Set before the Application is created, so anything that reads AllUsersProfile from
            // then on sees this run's temp directory instead of the machine's.
            Environment.SetEnvironmentVariable("AllUsersProfile", Root);
            App = new Application();
            ((ProfileList)App.Profiles).ActiveProfile = new ServerProfile { Name = "EPM", ServerURL = "https://localhost/pwa" };
            foreach (var field in new[] { "BTAW Trace Flag", "OBS", "BudgetCode" })
                App.AddCustomField(field);
            // Assigned last, once the profile and the enterprise fields are in place, because from
            // here on the add-in code works against this instance.
            EpmApplication.Application = App;
        }

        public static Project Open(string name, params string[] tasks)
        {
            var pj = App.FileOpen(name);
            foreach (var task in tasks)
                pj.Tasks.Add(task);
            return pj;
        }
    }
}
