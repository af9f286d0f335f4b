using System;
using System.Collections;
using System.Collections.Generic;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Nirvana.Tests
{
    /// <summary>Nirvana state kept in memory for one process (what a batch host needs); the test projects register it in app.config.</summary>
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
