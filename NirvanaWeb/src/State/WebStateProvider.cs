/*
 * Maps the Nirvana state stores onto ASP.NET. Application values go into HttpRuntime.Cache under a
 * shared key prefix. Session state is a Hashtable in the session, request state is a Hashtable in
 * the request's Items, and the controller stack is kept inside the session Hashtable. The
 * Hashtables are created on first access and handed out by reference, so callers change them in
 * place; ApplicationState is the exception, a fresh copy built from the cache on each read.
 * Outside an HTTP request or a session, the session, request and stack stores are null and their
 * Clear methods do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Nirvana.Web.State
{
    /// <summary>
    /// State of the Nirvana managers in ASP.NET: application state in the ASP.NET cache, session state in the
    /// ASP.NET session, request state in the request's items.
    /// </summary>
    public class WebStateProvider : IStateProvider
    {
        /// <summary>
        /// Separates these entries from other items in the shared cache; every key method adds it
        /// and ApplicationState strips it.
        /// </summary>
        private const string ApplicationKeyPrefix = "__KF_ApplicationState__";
        private const string SessionKey = "__KF_SessionState__";
        private const string RequestKey = "__KF_RequestState__";
        private const string StackKey = "__KF_StackState__";

        public Hashtable ApplicationState
        {
            get
            {
                // A snapshot, so changing the returned table does not change the cache; cache key
                // "__KF_ApplicationState__Menu" appears here as "Menu".
                var state = new Hashtable();
                foreach (DictionaryEntry entry in HttpRuntime.Cache)
                {
                    var key = (string)entry.Key;
                    if (key.StartsWith(ApplicationKeyPrefix, StringComparison.Ordinal))
                        state[key.Substring(ApplicationKeyPrefix.Length)] = entry.Value;
                }
                return state;
            }
        }

        /// <summary>The session's Nirvana state; null outside a session (e.g. handlers without session state).</summary>
        public Hashtable SessionState
        {
            get
            {
                var session = HttpContext.Current == null ? null : HttpContext.Current.Session;
                if (session == null) return null;
                var state = session[SessionKey] as Hashtable;
                // Created once per session and stored back, so later reads return the same table.
                if (state == null) session[SessionKey] = state = new Hashtable();
                return state;
            }
        }

        public Hashtable RequestState
        {
            get
            {
                var context = HttpContext.Current;
                if (context == null) return null;
                var state = context.Items[RequestKey] as Hashtable;
                // Items live for one request only, so each request starts with an empty table.
                if (state == null) context.Items[RequestKey] = state = new Hashtable();
                return state;
            }
        }

        public Stack<ControllerBase> StackState
        {
            get
            {
                var session = SessionState;
                if (session == null) return null;
                var stack = session[StackKey] as Stack<ControllerBase>;
                // The stack sits inside the session table, so ClearSessionState also drops it.
                if (stack == null) session[StackKey] = stack = new Stack<ControllerBase>();
                return stack;
            }
        }

        public string SessionId
        {
            get
            {
                var session = HttpContext.Current == null ? null : HttpContext.Current.Session;
                return session == null ? null : session.SessionID;
            }
            set { }
        }

        public void AddDependent(string key, object value, string[] fileNames)
        {
            // The cache removes the entry when any of the files changes; GetValue then returns
            // null.
            HttpRuntime.Cache.Insert(ApplicationKeyPrefix + key, value, new CacheDependency(fileNames));
        }

        public void Add(string key, object value, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            // The ASP.NET cache accepts only one of the two expirations; the other must be
            // Cache.NoAbsoluteExpiration or Cache.NoSlidingExpiration.
            HttpRuntime.Cache.Insert(ApplicationKeyPrefix + key, value, null, absoluteExpiration, slidingExpiration);
        }

        public object GetValue(string key)
        {
            return HttpRuntime.Cache[ApplicationKeyPrefix + key];
        }

        public object GetDependent(string key)
        {
            return GetValue(key);
        }

        public void Update(string key, object value)
        {
            // Inserting without a dependency or expiration replaces the entry together with any
            // expiration or file dependency it had.
            HttpRuntime.Cache.Insert(ApplicationKeyPrefix + key, value);
        }

        public void Remove(string key)
        {
            HttpRuntime.Cache.Remove(ApplicationKeyPrefix + key);
        }

        public void RemoveDependent(string key)
        {
            Remove(key);
        }

        public void ClearApplicationState()
        {
            // Loops over the snapshot's unprefixed keys, so removing cache entries does not
            // disturb the enumeration; Remove adds the prefix back.
            foreach (string key in ApplicationState.Keys) Remove(key);
        }

        public void ClearRequestState()
        {
            // RequestState creates the table on first access, so within a request this can create
            // an empty table just to clear it.
            if (RequestState != null) RequestState.Clear();
        }

        public void ClearSessionState()
        {
            if (SessionState != null) SessionState.Clear();
        }

        public void ClearStackState()
        {
            if (StackState != null) StackState.Clear();
        }
    }
}
