using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Norvotor.Epm.Business.Tests
{
    /// <summary>The EPM instance of the tests: EPM2010_Config.xml (NorvotorEpmCommon) next to the tests, PostgreSQL loaded by .ci/db.</summary>
    internal static class Epm
    {
        public const string Url = "https://localhost:8443/pwa";
        /// <summary>
        /// The config file is read from the folder the test assembly runs from.
        /// </summary>
        public static readonly string ConfigPath = Path.GetDirectoryName(typeof(Epm).Assembly.Location);
        /// <summary>
        /// This is ConfigPath with a trailing separator, the form the message facades take.
        /// </summary>
        public static readonly string LocalDirectory = ConfigPath + Path.DirectorySeparatorChar;
        /// <summary>
        /// The seeded ERP project and task. UpdateMassHrIdsTests uses the same project guid
        /// literal.
        /// </summary>
        public static readonly Guid ErpProject = new Guid("b0000000-0000-0000-0000-000000000001");
        public static readonly Guid ErpTask = new Guid("c0000000-0000-0000-0000-000000000001");

        /// <summary>The facades demand an authenticated caller (PrincipalPermission).</summary>
        public static void SignIn()
        {
            // GenericIdentity counts as authenticated because its name is not empty. The principal
            // is set only on the current thread.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("NORVOTOR\\epmadmin"), new[] { "" });
        }
    }

}
