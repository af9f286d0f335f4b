using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Threading;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Norvotor.Epm.Business.Part3.Tests
{
    /// <summary>The EPM instance of the tests: EPM2010_Config.xml (005) next to the tests, PostgreSQL loaded by .ci/db.</summary>
    internal static class Epm
    {
        public const string Url = "https://localhost:8443/pwa";
        public static readonly string ConfigPath = Path.GetDirectoryName(typeof(Epm).Assembly.Location);
        public static readonly string LocalDirectory = ConfigPath + Path.DirectorySeparatorChar;

        /// <summary>The facades demand an authenticated caller (PrincipalPermission).</summary>
        public static void SignIn()
        {
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("NORVOTOR\\epmadmin"), new[] { "" });
        }
    }

    /// <summary>A job's context whose logger keeps what the job wrote.</summary>
    internal class Job : Norvotor.Epm.LoggingBase.ILogger
    {
        public readonly List<string> Lines = new List<string>();
        public readonly Norvotor.Epm.Context.Context Context;
        public Job(int moduleId) { Context = new Norvotor.Epm.Context.Context { Logger = this, InstanceUrl = Epm.Url, EpmConfigPath = Epm.ConfigPath, ModuleID = moduleId }; }
        public void Write(Norvotor.Epm.Common.Enumerables.Logging.ELoggingLevel level, string message, params object[] args) { Lines.Add(level + ": " + string.Format(message, args)); }
    }

    /// <summary>Nirvana state kept in memory (registered in app.config).</summary>
    public class MemoryStateProvider : IStateProvider
    {
        private readonly Hashtable _application = new Hashtable();
        private readonly Hashtable _session = new Hashtable();
        private readonly Hashtable _request = new Hashtable();
        private readonly Stack<ControllerBase> _stack = new Stack<ControllerBase>();

        public void AddDependent(string key, object value, string[] fileNames) { _application[key] = value; }
        public void Add(string key, object value, DateTime absoluteExpiration, TimeSpan slidingExpiration) { _application[key] = value; }
        public object GetValue(string key) { return _application[key]; }
        public Hashtable ApplicationState { get { return _application; } }
        public void ClearApplicationState() { _application.Clear(); }
        public void ClearRequestState() { _request.Clear(); }
        public void ClearSessionState() { _session.Clear(); }
        public void ClearStackState() { _stack.Clear(); }
        public object GetDependent(string key) { return _application[key]; }
        public void RemoveDependent(string key) { _application.Remove(key); }
        public Hashtable RequestState { get { return _request; } }
        public string SessionId { get; set; }
        public Hashtable SessionState { get { return _session; } }
        public Stack<ControllerBase> StackState { get { return _stack; } }
        public void Update(string key, object value) { _application[key] = value; }
        public void Remove(string key) { _application.Remove(key); }
    }
}
