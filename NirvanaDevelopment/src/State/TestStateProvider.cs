/*
 * Keeps test state in process-wide stores rather than in a web request. Application values go into
 * HttpRuntime.Cache under a key prefix, while the session and request tables live in AppDomain
 * data slots. Because those slots belong to the AppDomain, every thread and every test in it
 * shares them until a Clear method runs. The controller stack is kept inside the session table.
 * Dependent entries sit in the same cache without the prefix, so each family of methods sees only
 * its own entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using Nirvana.Core.Common;
using Nirvana.Core.Process;
using Nirvana.Core.State;

namespace Nirvana.Development.State
{
    public class TestStateProvider : IStateProvider
    {
        /// <summary>
        /// Separates values written by Add and Update from other cache entries; ApplicationState
        /// and ClearApplicationState select entries by this prefix.
        /// </summary>
        private const string ApplicationKeyPrefix = "__KF_ApplicationState__";

        /// <summary>
        /// Backing value for SessionId; stays null until set.
        /// </summary>
        private string _id;

        #region IStateProvider Members

        public Hashtable ApplicationState
        {
            get
            {
                // Builds a new table from the cache on each read, keeping only prefixed keys and
                // stripping the prefix. For example, a cache key made of the prefix followed by
                // "user" appears as "user". Writing to the returned table does not change the
                // cache.
                Hashtable localHashtable = new Hashtable();
                IDictionaryEnumerator enumerator = HttpRuntime.Cache.GetEnumerator();
                #region Instrumentation

                enumerator.Reset();
                while (enumerator.MoveNext())
                {
                    DictionaryEntry entry = (DictionaryEntry)enumerator.Entry;
                    #endregion
                    if (!((string)entry.Key).StartsWith(ApplicationKeyPrefix))
                    {
                        continue;
                    }
                    string key = ((string)entry.Key).Substring(ApplicationKeyPrefix.Length);
                    localHashtable.Add(key, entry.Value);
                }

                return localHashtable;
            }
        }

        public Hashtable SessionState
        {
            get
            {
                // Created on first read and stored back into the AppDomain slot, so later reads
                // return the same table.
                Hashtable sessionTable = AppDomain.CurrentDomain.GetData("__KF_SessionState__") as Hashtable;
                if (sessionTable == null)
                {
                    sessionTable = new Hashtable();
                    AppDomain.CurrentDomain.SetData("__KF_SessionState__", sessionTable);
                }

                return sessionTable;
            }
        }

        public Hashtable RequestState
        {
            get
            {
                // Same pattern as SessionState, under its own slot.
                Hashtable requestTable = AppDomain.CurrentDomain.GetData("__KF_RequestState__") as Hashtable;
                if (requestTable == null)
                {
                    requestTable = new Hashtable();
                    AppDomain.CurrentDomain.SetData("__KF_RequestState__", requestTable);
                }

                return requestTable;
            }
        }

        public Stack<ControllerBase> StackState
        {
            get
            {
                Stack<ControllerBase> localStack = null;
                if (SessionState != null)
                {
                    // The stack lives inside the session table, so ClearSessionState also discards
                    // it and the next read starts a new empty stack.
                    localStack = SessionState["__KF_StackState__"] as Stack<ControllerBase>;
                    if (localStack == null)
                    {
                        localStack = new Stack<ControllerBase>();
                        SessionState["__KF_StackState__"] = localStack;
                    }
                }

                return localStack;
            }
        }

        public string SessionId
        {
            get
            {
                if (_id == null)
                {
                    // Returns descriptive text instead of null when no id was set.
                    return "TestState provider has no session id";
                }
                return _id;
            }
            set { _id = value; }
        }

        public void AddDependent(string key, object value, string[] fileNames)
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs(key, value, fileNames))
            #endregion
            {
                // Here we set up how to remove this dependent token.
                CacheDependency dependency = new CacheDependency(fileNames);

                // Stored without the prefix, so this entry is reached only through GetDependent
                // and RemoveDependent and is left out of ApplicationState and
                // ClearApplicationState. The cache removes it when one of the listed files
                // changes.
                HttpRuntime.Cache.Add(key, value, dependency, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration, CacheItemPriority.Normal, null);
                dependency.Dispose();
            }
        }

        public void Add(string key, object value, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            // Cache.Add leaves an existing item under the same key in place instead of replacing
            // it; Update is the way to overwrite.
            HttpRuntime.Cache.Add(ApplicationKeyPrefix + key, value, null, absoluteExpiration, slidingExpiration, CacheItemPriority.Normal, null);
        }

        public void Update(string key, object value)
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs(key, value))
            #endregion
            {
                // The indexer inserts or replaces the entry, without the expiration settings that
                // Add accepts.
                HttpRuntime.Cache[ApplicationKeyPrefix + key] = value;
            }
        }

        public object GetValue(string key)
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs(key))
            #endregion
            {
                // Returns null when the key is absent or its entry has expired.
                return HttpRuntime.Cache[ApplicationKeyPrefix + key];
            }
        }

        public void Remove(string key)
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs(key))
            #endregion
            {
                HttpRuntime.Cache.Remove(ApplicationKeyPrefix + key);
            }
        }

        public void RemoveDependent(string key)
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs(key))
            #endregion
            {
                // Takes the raw key, matching AddDependent, which stores entries without the
                // prefix.
                HttpRuntime.Cache.Remove(key);
            }
        }

        public object GetDependent(string key)
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs(key))
            #endregion
            {
                return HttpRuntime.Cache[key];
            }
        }

        public void ClearApplicationState()
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs())
            #endregion
            {
                IDictionaryEnumerator enumerator;
                if (HttpRuntime.Cache != null)
                {
                    enumerator = HttpRuntime.Cache.GetEnumerator();
                    #region Instrumentation

                    enumerator.Reset();
                    while (enumerator.MoveNext())
                    {
                        DictionaryEntry entry = (DictionaryEntry)enumerator.Entry;
                        #endregion
                        string key = (string)entry.Key;
                        // Only prefixed entries are removed; dependent entries and other cache
                        // items stay.
                        if (key.StartsWith(ApplicationKeyPrefix))
                        {
                            HttpRuntime.Cache.Remove(key);
                        }
                    }
                }
            }
        }

        public void ClearSessionState()
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs())
            #endregion
            {
                // This also drops the controller stack, which StackState keeps inside this table.
                SessionState.Clear();
            }
        }

        public void ClearRequestState()
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs())
            #endregion
            {
                RequestState.Clear();
            }
        }

        public void ClearStackState()
        {
            #region Instrumentation

            using (Tracing.NewTraceInputs())
            #endregion
            {
                // Reading StackState here first creates the stack if the session table has none.
                StackState.Clear();
            }
        }

        #endregion
    }
}
