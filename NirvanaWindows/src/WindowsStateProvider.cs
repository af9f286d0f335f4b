using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using Nirvana.Core.Common;
using Nirvana.Core.Process;
using Nirvana.Core.State;
using HttpContext=System.Web.HttpContext;

namespace Nirvana.Windows {

	/// <summary>
	/// Application state lives in HttpRuntime.Cache under a key prefix. Session and request state
	/// live in AppDomain data slots, so all threads in the AppDomain share them.
	/// </summary>
	public class WindowsStateProvider : IStateProvider {
		private const string _applicationKeyPrefix = "__KF_ApplicationState__";

		/// <summary>
		/// Retrieves the ApplicationState specific to the IApplication instance.
		/// This ApplicationState will <c>Hashtable</c> uses string
		/// based keys.
		/// </summary>
		public Hashtable ApplicationState {
			get {
				// A new snapshot is returned on every read, and changing it does not touch the
				// cache.
				Hashtable state = new Hashtable();
				IDictionaryEnumerator enumerator = HttpRuntime.Cache.GetEnumerator();

				// if any of the objects in the cache have a key that starts with _applicationKeyPrefix
				// then they are our state values
				enumerator.Reset();
				while(enumerator.MoveNext()) {
					DictionaryEntry entry = (DictionaryEntry) enumerator.Entry;
					// Cache keys are cast to string, so a non-string key in the cache throws. The
					// prefix is stripped: "__KF_ApplicationState__foo" is returned as "foo".
					if(((string) entry.Key).StartsWith(_applicationKeyPrefix)) {
						string keyName = ((string) entry.Key).Substring(_applicationKeyPrefix.Length);
						state.Add(keyName, entry.Value);
					}
				}
				return state;
			}
		}

		/// <summary>
		/// Retrieves the SessionState. This SessionState is stored in the AppDomain for 
		/// WindowsState. The main reason for this is that 'sessions' has no real meaning.
		/// </summary>
		public Hashtable SessionState {
			get {
				// Created on first read and stored, so later reads return the same table.
				Hashtable sessionState = AppDomain.CurrentDomain.GetData("__KF_SessionState__") as Hashtable;
				if(sessionState == null) {
					sessionState = new Hashtable();
					AppDomain.CurrentDomain.SetData("__KF_SessionState__", sessionState);
				}
				return sessionState;
			}
		}

		/// <summary>
		/// Retrieves the RequestState. This RequestState is stored in the AppDomain for 
		/// WindowsState since .NET Windows has no real concept of a 'request'
		/// </summary>
		public Hashtable RequestState {
			get {
				Hashtable requestState = AppDomain.CurrentDomain.GetData("__KF_RequestState__") as Hashtable;
				if(requestState == null) {
					requestState = new Hashtable();
					AppDomain.CurrentDomain.SetData("__KF_RequestState__", requestState);
				}
				return requestState;
			}
		}

		/// <summary>
		/// Returns the _stackState from the current session if available.
		/// If no session is currently available, null is returned
		/// as it is not feasible without a session to store state.
		///</summary>
		public Stack<ControllerBase> StackState {
			get {
				Stack<ControllerBase> stackState = null;

				if(SessionState != null) {
					// The stack is kept inside session state. ClearSessionState therefore drops it
					// too, and the next read creates an empty stack.
					stackState = SessionState["__KF_StackState__"] as Stack<ControllerBase>;

					if(stackState == null) {
						stackState = new Stack<ControllerBase>();
						SessionState["__KF_StackState__"] = stackState;
					}
				}

				return stackState;
			}
		}

		/// <summary>
		/// WindowsState has no session
		/// </summary>
		public String SessionId {
			get { return "WindowsState provider has no session id"; }
			// The value is ignored.
			set { }
		}

        /// <summary>
        /// Adds an object to application state that has a dependency on the provided
        /// file.
        /// </summary>
        /// <param name="key">The string based key</param>
        /// <param name="value">The object value</param>
        /// <param name="fileNames">The file name the object value will depend upon.</param>
        public void AddDependent(string key, object value, string[] fileNames) {
            using(Tracing.NewTraceInputs(key, value, fileNames)) {
                CacheDependency dependency = new CacheDependency(fileNames);
			
			    // Cache.Add does not replace an existing key, so an earlier value under the same
			    // key stays. NotRemovable keeps the item under memory pressure. It leaves only
			    // through the file dependency, Remove or ClearApplicationState.
			    HttpRuntime.Cache.Add(_applicationKeyPrefix + key, value, dependency, Cache.NoAbsoluteExpiration,
				    Cache.NoSlidingExpiration, CacheItemPriority.NotRemovable, null);
			    dependency.Dispose();
            }
        }

		public void Add(string key, object value, DateTime absoluteExpiration, TimeSpan slidingExpiration) {
			using(Tracing.NewTraceInputs(key, value, absoluteExpiration, slidingExpiration)) {
				// Pass Cache.NoAbsoluteExpiration or Cache.NoSlidingExpiration for one of the two,
				// because the cache rejects setting both. As with AddDependent, an existing key is
				// not replaced.
				HttpRuntime.Cache.Add(_applicationKeyPrefix + key, value, null, absoluteExpiration,
					slidingExpiration, CacheItemPriority.NotRemovable, null);
			}
		}

		public object GetValue(string key) {
			using(Tracing.NewTraceInputs(key)) {
				// GetValue and GetDependent read the same prefixed key. They return null once the
				// item has expired or been removed.
				return HttpRuntime.Cache[_applicationKeyPrefix + key];
			}
		}

		public void Remove(string key) {
			using(Tracing.NewTraceInputs(key)) {
				HttpRuntime.Cache.Remove(_applicationKeyPrefix + key);
			}
		}

		public void RemoveDependent(string key) {
			using(Tracing.NewTraceInputs(key))
				HttpRuntime.Cache.Remove(_applicationKeyPrefix + key);
		}

		public object GetDependent(string key) {
			using(Tracing.NewTraceInputs(key)) {
				return HttpRuntime.Cache[_applicationKeyPrefix + key];
			}
		}

		/// <summary>
		/// Clears out ApplicationState
		/// </summary>
		public void ClearApplicationState() {
			using(Tracing.NewTraceInputs()) {
				if(HttpRuntime.Cache != null) {
					IDictionaryEnumerator enumerator = HttpRuntime.Cache.GetEnumerator();

					// if any of the objects in the cache have a key that starts with _applicationKeyPrefix
					// then they are our state values
					enumerator.Reset();
					while(enumerator.MoveNext()) {
						DictionaryEntry entry = (DictionaryEntry) enumerator.Entry;
						string keyValue = (string) entry.Key;
						if(keyValue.StartsWith(_applicationKeyPrefix)) {
							HttpRuntime.Cache.Remove(keyValue);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears out SessionState
		/// </summary>
		public void ClearSessionState() {
			using(Tracing.NewTraceInputs()) {
				SessionState.Clear();
			}
		}

		/// <summary>
		/// Clears out RequestState
		/// </summary>
		public void ClearRequestState() {
			using(Tracing.NewTraceInputs()) {
				RequestState.Clear();
			}
		}

		/// <summary>
		/// Clears out StackState
		/// </summary>
		public void ClearStackState() {
			using(Tracing.NewTraceInputs()) {
				StackState.Clear();
			}
		}
        /// <summary>
        /// Updates the value of the key in ApplicationState
        /// </summary>
        public void Update(string key, object value) {
            using(Tracing.NewTraceInputs(key, value)) {
                // The indexer stores the item with no expiry, no dependency and default priority.
                // An earlier expiration, file dependency or NotRemovable setting is therefore not
                // kept. If the key is missing, Remove does nothing.
                HttpRuntime.Cache.Remove(_applicationKeyPrefix + key); // Mono's cache cannot replace an item put there by Add
                HttpRuntime.Cache[_applicationKeyPrefix + key] = value;
            }
        }
    }
}
