/*
 * Tests the clean-up of old global template copies in a profile folder. Each test creates a
 * uniquely named profile folder under the user's application data and writes files with staggered
 * write times. It then has the template class list the files and delete the old ones, reads what
 * remains and removes the folder. The two newest numbered copies and the unnumbered global must
 * survive whatever the case of its extension, and nothing is deleted when only two copies exist.
 */
using System;
using System.IO;
using System.Linq;
using Norvotor.Epm.Addins.Common;
using Xunit;

namespace Norvotor.Epm.Addins.Tests
{
    public class EnterpriseGlobalTemplateTests
    {
        // the folder as the add-in builds it for a profile (a Windows path: under Mono it needs MONO_IOMAP=all)
        private static string Folder(string profile)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\MS Project\\14\\" + profile + "\\";
        }

        private static string[] Create(string profile, params string[] files)
        {
            Directory.CreateDirectory(Folder(profile));
            for (int i = 0; i < files.Length; i++)
            {
                File.WriteAllText(Folder(profile) + files[i], files[i]);
                // File i is given a write time files.Length - i days ago, so later names are
                // newer; with five files the first is five days old and the last one day old.
                File.SetLastWriteTime(Folder(profile) + files[i], DateTime.Now.AddDays(i - files.Length));
            }
            return files;
        }

        private static string[] Left(string profile)
        {
            // Sorting makes the comparison independent of the order in which the file system lists
            // files, and deleting the folder leaves nothing behind for the next run.
            var left = Directory.GetFiles(Folder(profile)).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Directory.Delete(Folder(profile), true);
            return left;
        }

        [Fact]
        public void Clean_up_keeps_the_two_newest_copies_and_the_real_global()
        {
            // A GUID-suffixed profile name keeps each test's folder apart from the other tests and
            // from real profiles.
            string profile = "EPM-" + Guid.NewGuid().ToString("N");
            Create(profile, "Global.MPT", "Global (1).MPT", "Global (2).MPT", "Global (3).MPT", "Global (4).MPT");

            var template = new EntrepriseGlobalTemplate();
            template.GetVersions(profile);
            template.CleanOld();

            Assert.Equal(new[] { "Global (3).MPT", "Global (4).MPT", "Global.MPT" }, Left(profile));
        }

        [Fact]
        public void The_real_global_is_kept_whatever_the_case_of_its_name()
        {
            string profile = "EPM-" + Guid.NewGuid().ToString("N");
            Create(profile, "Global.mpt", "Global (1).MPT", "Global (2).MPT", "Global (3).MPT");

            var template = new EntrepriseGlobalTemplate();
            template.GetVersions(profile);
            template.CleanOld();

            Assert.Equal(new[] { "Global (2).MPT", "Global (3).MPT", "Global.mpt" }, Left(profile));
        }

        [Fact]
        public void Nothing_is_deleted_when_there_are_only_two_copies()
        {
            string profile = "EPM-" + Guid.NewGuid().ToString("N");
            Create(profile, "Global (1).MPT", "Global (2).MPT");

            var template = new EntrepriseGlobalTemplate();
            template.GetVersions(profile);
            template.CleanOld();

            Assert.Equal(2, Left(profile).Length);
        }
    }
}
