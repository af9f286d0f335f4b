/*
 * Gives tests a session service that hands out sessions from SessionManager, and reads a log file
 * from the logs folder under the application base directory, returning an empty string when that
 * file does not exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Nirvana.Core.Process;
using Nirvana.Core.State;
using Nirvana.Core.Transactions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nirvana.Core.Tests
{

    /// <summary>Session service registered in app.config.</summary>
    public class SessionService : ISessionService
    {
        public ISession CreateSession() { return SessionManager.CreateSession(); }
    }

    internal static class LogFiles
    {
        public static string Read(string name)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", name);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }
    }
}
