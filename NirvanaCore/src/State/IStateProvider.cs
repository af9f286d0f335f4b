/*
 * Contract for state kept at application, session and request scope as Hashtables, plus a stack of
 * ControllerBase instances. Keyed entries can be added with absolute and sliding expiration, or as
 * dependents tied to file names, and are then read, updated and removed by key. Each scope has its
 * own Clear method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Nirvana.Core.Process;

namespace Nirvana.Core.State
{
    public interface IStateProvider
    {
        void AddDependent(string key, object value, string[] fileNames);
        /// <summary>
        /// Both an absolute expiry time and a sliding span are required.
        /// </summary>
        void Add(string key, object value, DateTime absoluteExpiration, TimeSpan slidingExpiration);

        object GetValue(string key);

        Hashtable ApplicationState { get; }

        void ClearApplicationState();

        void ClearRequestState();

        void ClearSessionState();

        void ClearStackState();

        object GetDependent(string key);

        void RemoveDependent(string key);

        Hashtable RequestState { get; }

        string SessionId { get; set; }

        Hashtable SessionState { get; }

        Stack<ControllerBase> StackState { get; }

        void Update(string key, object value);

        void Remove(string key);
    }
}
