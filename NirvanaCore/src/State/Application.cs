/*
 * Wraps the configured state provider as application-wide storage. Reads go straight to the
 * provider. Writes replace any existing entry and can carry expiry times. A separate set of
 * file-dependent entries is added, read and removed through the provider, and each of those calls
 * is traced.
 */
using System;

using SCom = Nirvana.Core.Common;

namespace Nirvana.Core.State
{
    public class Application
    {
        private readonly IStateProvider _provider;

        internal Application(IStateProvider provider)
        {
            _provider = provider;
        }

        public object this[string key]
        {
            get { return _provider.GetValue(key); }
            // Stores the value with no expiry: the cache constants mean no absolute end time and
            // no sliding window.
            set { this[key, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration] = value; }
        }

        /// <summary>
        /// Setting a key always drops any current value first, then adds the new one only if it is
        /// non-null, so assigning null removes the entry.
        /// </summary>
        public object this[string key, DateTime absoluteExpiration, TimeSpan slidingExpiration]
        {
            set
            {
                // If existing, remove
                if (_provider.GetValue(key) != null)
                {
                    _provider.Remove(key);
                }

                // Add
                if (value != null)
                {
                    _provider.Add(key, value, absoluteExpiration, slidingExpiration);
                }
            }
        }

        public void AddDependent(string key, object value, string[] fileNames)
        {
            using (SCom.Tracing.NewTraceInputs(key, value, fileNames))
            {
                _provider.AddDependent(key, value, fileNames);
            }
        }

        public void RemoveDependent(string key)
        {
            using (SCom.Tracing.NewTraceInputs(key))
            {
                _provider.RemoveDependent(key);
            }
        }

        public object GetDependent(string key)
        {
            object value;
            using (SCom.Tracing.NewTraceInputs(key))
            {
                value = _provider.GetDependent(key);
            }
            return value;
        }

        public void Clear()
        {
            using (SCom.Tracing.NewTraceInputs())
            {
                _provider.ClearApplicationState();
            }
        }
    }
}
