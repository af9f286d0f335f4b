using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Norvotor.Epm.Business.Exports.Tests
{
    /// <summary>The EPM instance of the tests: EPM2010_Config.xml (NorvotorEpmCommon) next to the tests, PostgreSQL loaded by .ci/db.</summary>
    internal static class Epm
    {
        public const string Url = "https://localhost:8443/pwa";
        public static readonly string ConfigPath = Path.GetDirectoryName(typeof(Epm).Assembly.Location);
        /// <summary>
        /// The trailing separator lets callers append a file name directly.
        /// </summary>
        public static readonly string LocalDirectory = ConfigPath + Path.DirectorySeparatorChar;

        /// <summary>The facades demand an authenticated caller (PrincipalPermission).</summary>
        public static void SignIn()
        {
            // A GenericIdentity with a non-empty name counts as authenticated, which is what
            // PrincipalPermission checks. It is set for the current thread only.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("NORVOTOR\\epmadmin"), new[] { "" });
        }
    }

    /// <summary>A job's context whose logger keeps what the job wrote.</summary>
    internal class Job : Norvotor.Epm.LoggingBase.ILogger
    {
        public readonly List<string> Lines = new List<string>();
        public readonly Norvotor.Epm.Context.Context Context;
        public Job(int moduleId) { Context = new Norvotor.Epm.Context.Context { Logger = this, InstanceUrl = Epm.Url, EpmConfigPath = Epm.ConfigPath, ModuleID = moduleId }; }
        /// <summary>
        /// Lines read "Level: text", for example "Error: The parameter HoursInDay...", which is
        /// what the tests match with StartsWith and Contains.
        /// </summary>
        public void Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel level, string message, params object[] args) { Lines.Add(level + ": " + string.Format(message, args)); }
    }

}
