/*
 * Feeds a users file and a roles file, in the fixed-width layout built by User and Role, to the
 * ID2 service agent and checks which users and roles it keeps. Setup maps the instance URL to the
 * key NORV01 and personnel number 2002 to a new domain, then MainProcess reads both temp files.
 * The test reads the stored users before the import and writes them back at the end.
 */
using System.IO;
using System.Linq;
using Nirvana.Core;
using Norvotor.Epm.Business.ID2;
using Norvotor.Epm.ServiceAgents;
using Xunit;

namespace Norvotor.Epm.Business.Imports.Tests
{
    public class ID2ImportTests
    {
        // Fixed-width lines as laid out in id2_flat_file_layout (users: 1, roles: 2); the first line is a header.
        private static string User(string number, string userId, string last, string first, string domain) =>
            number.PadRight(8) + userId.PadRight(12) + last.PadRight(20) + first.PadRight(15) + "NL" + domain.PadRight(10);

        /// <summary>
        /// Widths 12, 6, 4, 6, 10 and 8 make a 46-character line; an empty end leaves the last 8
        /// columns blank, and "20301231" is read back below as an end date in 2030.
        /// </summary>
        private static string Role(string userId, string application, string key, string role, string end) =>
            userId.PadRight(12) + application.PadRight(6) + "EPM ".PadRight(4) + key.PadRight(6) + role.PadRight(10) + end.PadRight(8);

        [Fact]
        public void UsersAndRolesAreImportedFromFlatFilesWithTheirEpmProfiles()
        {
            var context = Epm.Job("id2", out var log);
            var before = ID2Facade.GetUsers(context);
            // Ties this instance to key NORV01; ruzicka's role under NORV02 is not among the
            // stored roles.
            Epm.Sql("insert into map_id2key_epm_instance values (@p0, 'NORV01')", Epm.Url);
            // Ruzicka's line has personnel number 2002 and an empty domain, so the stored domain
            // becomes NEWDOM.
            Epm.Sql("insert into ref_addomain_reorg values ('2002', 'NEWDOM')");
            var users = Path.GetTempFileName();
            File.WriteAllLines(users, new[] { "HEADER", User("2001", "dvorak", "Dvorak", "Ales", "NORV"), User("2002", "ruzicka", "Ruzicka", "Iva", ""),
                User("2003", "noroles", "Novy", "Jan", "NORV") });
            var roles = Path.GetTempFileName();
            File.WriteAllLines(roles, new[] { "HEADER", Role("ghost", "EPM", "NORV01", "EPM_PM", ""), Role("ghost", "EPM", "NORV01", "EPM_TM", ""), Role("dvorak", "EPM", "NORV01", "EPM_PM", "20301231"), Role("ruzicka", "EPM", "NORV01", "EPM_TM", ""),
                Role("ruzicka", "OTHER", "NORV01", "EPM_ADM", ""), Role("ruzicka", "EPM", "NORV02", "EPM_ADM", ""), Role("ruzicka", "EPM", "NORV01", "NOPE", "") });

            NirvanaContainer.Default.ID2ServiceAgent().MainProcess(context, users, roles, "DEFDOM", "EPM", "EPM");

            var saved = ID2Facade.GetUsers(context);
            // noroles is in the users file but has no role lines, and it is not kept.
            Assert.Equal(new[] { "dvorak", "ruzicka" }, saved.Select(u => u.UserID));
            var savedRoles = ID2Facade.GetRoles(context);
            Assert.Equal(new[] { 1m, 2m }, savedRoles.Where(r => r.UserID == "dvorak").Select(r => r.RoleID));
            Assert.Equal(2030, savedRoles.First(r => r.UserID == "dvorak").EndDate.Year);
            Assert.Equal(new[] { 1m }, savedRoles.Where(r => r.UserID == "ruzicka").Select(r => r.RoleID));
            Assert.DoesNotContain(savedRoles, r => r.UserID == "ghost");   // not in the users file: none of its roles is kept
            Assert.Equal("NEWDOM", Epm.Scalar("select domain from id2_users where userid = 'ruzicka'"));
            // The stored name is the last name, a space, then the first name.
            Assert.Equal("Dvorak Ales", Epm.Scalar("select name from id2_users where userid = 'dvorak'"));
            Assert.Contains(log, m => m.Contains("Application 'OTHER' for authorisations does not match"));
            Assert.Contains(log, m => m.Contains("presented an invalid RoleId 'NOPE'"));

            // SetAdded turns each unchanged row read at the start into an added row, so Save
            // writes those users again, together with an empty roles table.
            foreach (var row in before) row.SetAdded();
            NirvanaContainer.Default.ID2ServiceAgent().Save(context, before, new Entities.ID2.RolesDataTable());
        }
    }
}
