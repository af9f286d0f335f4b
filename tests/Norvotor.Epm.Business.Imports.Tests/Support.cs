using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.LoggingBase;
using Npgsql;
using Xunit;

// The jobs share one database and one in-memory Project Server: run the tests one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norvotor.Epm.Business.Imports.Tests
{
    /// <summary>The EPM instance of the tests: EPM2010_Config.xml (NorvotorEpmCommon) next to the tests, PostgreSQL loaded by .ci/db.</summary>
    internal static class Epm
    {
        public const string Url = "https://localhost:8443/pwa";
        public static readonly string ConfigPath = Path.GetDirectoryName(typeof(Epm).Assembly.Location);

        /// <summary>What a job host sets up: the caller, and a Context whose logger keeps the messages.</summary>
        public static Context.Context Job(string name, out List<string> log)
        {
            // Every job runs as NORVOTOR\epmadmin. The principal is set for the current thread
            // only.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("NORVOTOR\\epmadmin"), new[] { "" });
            var logger = new ListLogger();
            // The caller gets the logger's own list, so messages written later show up in it.
            log = logger.Messages;
            // A fixed point of view, 2024-06-12, makes date-dependent outcomes the same on every
            // run.
            return new Context.Context { JobName = name, InstanceUrl = Url, InstancePwaUrl = Url, EpmConfigPath = ConfigPath,
                Logger = logger, POVDate = new DateTime(2024, 6, 12), Settings = new Dictionary<string, object>() };
        }

        public static int Sql(string sql, params object[] args)
        {
            using (var connection = new NpgsqlConnection(new Common.Configuration.Instance(Url, ConfigPath).ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                // The parameters are named p0, p1, … to match @p0 in the SQL. A null becomes
                // DBNull because ADO.NET treats a null Value as no value at all.
                for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Creates an enterprise resource in the in-memory Project Server (as PWA's resource center does).</summary>
        public static Guid CreatePsiResource(string name)
        {
            var ds = new Services.WebServiceResource.ResourceDataSet();
            var row = ds.Resources.NewResourcesRow();
            row.RES_UID = Guid.NewGuid(); row.RES_NAME = name; row.RES_TYPE = 2;
            ds.Resources.AddResourcesRow(row);
            new Services.WebServiceResource.WebServiceResourceServiceAgent(Url, ConfigPath).CreateResources(ds, false, true);
            return row.RES_UID;
        }

        public static object Scalar(string sql)
        {
            using (var connection = new NpgsqlConnection(new Common.Configuration.Instance(Url, ConfigPath).ConnectionString))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // Returns the first column of the first row. PostgreSQL count(*) is bigint, so it
                // comes back as long, hence 3L and 1L in the asserts.
                return command.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// Keeps each message as "Level: text", the form the tests match on, e.g. "Warning: …".
    /// </summary>
    internal class ListLogger : ILogger
    {
        public readonly List<string> Messages = new List<string>();

        public void Write(ELoggingLevel level, string message, params object[] args)
        {
            // string.Format runs only when arguments are given, so a message with braces and no
            // arguments passes unchanged. "Read {0} rows" with 3 becomes "Information: Read 3
            // rows".
            Messages.Add(level + ": " + (args != null && args.Length > 0 ? string.Format(message, args) : message));
        }
    }
}

namespace Norvotor.Epm.Business.Imports.Tests
{
    using System.Collections;
    using Nirvana.Core.Process;
    using Nirvana.Core.State;

}
