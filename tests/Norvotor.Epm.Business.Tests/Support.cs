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
    /// <summary>The EPM instance of the tests: EPM2010_Config.xml (005) next to the tests, PostgreSQL loaded by .ci/db.</summary>
    internal static class Epm
    {
        public const string Url = "https://localhost:8443/pwa";
        public static readonly string ConfigPath = Path.GetDirectoryName(typeof(Epm).Assembly.Location);
        public static readonly string LocalDirectory = ConfigPath + Path.DirectorySeparatorChar;
        public static readonly Guid ErpProject = new Guid("b0000000-0000-0000-0000-000000000001");
        public static readonly Guid ErpTask = new Guid("c0000000-0000-0000-0000-000000000001");

        /// <summary>The facades demand an authenticated caller (PrincipalPermission).</summary>
        public static void SignIn()
        {
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("NORVOTOR\\epmadmin"), new[] { "" });
        }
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
