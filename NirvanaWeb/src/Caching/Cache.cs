/*
 * Keeps application values in the single process-wide ASP.NET cache (HttpRuntime.Cache), giving
 * each instance its own key space inside it. Every key is stored with the instance's
 * CacheIdentifier in front, so separate instances can share the one store without seeing each
 * other's entries. Items go in through Add, with optional absolute and sliding expiry and the
 * instance's priority. They come back through Get by key, through the read-through Get<T>, which
 * fills a missing entry from a callback, or through a predicate scan of the whole store that keeps
 * this instance's entries only.
 */
#region References

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.Caching;
using Nirvana.Core.Caching;
using Nirvana.Core.Common;

#endregion References

namespace Nirvana.Web.Caching
{
    [Serializable]
    public class Cache : ICache
    {
        #region Fields

        /// <summary>
        /// The prefix for every key this instance reads or writes; lookups always use its current
        /// value.
        /// </summary>
        private string _cacheIdentifier;
        /// <summary>
        /// Passed to each later Add call, so changing it affects only items added after the change.
        /// </summary>
        private CacheItemPriority _cacheItemPriority = CacheItemPriority.Normal;
        /// <summary>
        /// One hour; the two-argument Add uses it as an absolute expiry measured from the moment of
        /// adding.
        /// </summary>
        private TimeSpan _defaultExpiration = new TimeSpan(1, 0, 0);

        #endregion Fields

        #region Constructors

        public Cache()
        {
            // A new GUID plus a colon, so an entry "user" is stored as "<guid>:user" and two
            // default-built instances never share entries.
            _cacheIdentifier = Guid.NewGuid().ToString(null, CultureInfo.InvariantCulture) +
                               ":";
        }

        #endregion Constructors

        #region Properties

        public string CacheIdentifier
        {
            get { return _cacheIdentifier; }
            // Entries added under an earlier identifier remain in the cache but can no longer be
            // reached through Get, because every lookup prepends the current value.
            set { _cacheIdentifier = value; }
        }

        /// <summary>
        /// The priority that ASP.NET weighs when it evicts entries under memory pressure.
        /// </summary>
        public CacheItemPriority CacheItemPriority
        {
            get { return _cacheItemPriority; }
            set { _cacheItemPriority = value; }
        }

        /// <summary>
        /// Stores the value under the prefixed key and returns what HttpRuntime.Cache.Add returns:
        /// the item already held under that key, which Add does not replace, or null when the value
        /// was newly stored. An absolute expiry is turned into a UTC time from now; for example, 30
        /// minutes added at 10:00 UTC expires at 10:30 UTC. A null argument means no expiry of that
        /// kind. ASP.NET rejects a call that sets both kinds at once.
        /// </summary>
        public object Add(string key, object value, TimeSpan? absoluteExpiration,
                          TimeSpan? slidingExpiration)
        {
            object retValue;

            using (Tracing.NewTraceInputs(key,
                                          value,
                                          absoluteExpiration,
                                          slidingExpiration))
                retValue = System.Web.HttpRuntime.Cache.Add(_cacheIdentifier + key,
                                                            value,
                                                            null,
                                                            absoluteExpiration != null
                                                                ? DateTime.Now.
                                                                      ToUniversalTime()
                                                                      .Add(absoluteExpiration.
                                                                               Value)
                                                                : System.Web.Caching.Cache.
                                                                      NoAbsoluteExpiration,
                                                            slidingExpiration != null
                                                                ? slidingExpiration.Value
                                                                : System.Web.Caching.Cache.
                                                                      NoSlidingExpiration,
                                                            CacheItemPriority,
                                                            null);

            return retValue;
        }

        /// <summary>
        /// Delegates to the four-argument Add with DefaultExpiration as the absolute expiry and no
        /// sliding expiry.
        /// </summary>
        public object Add(string key, object value)
        {
            object retValue;

            using (Tracing.NewTraceInputs(key,
                                          value))
                retValue = Add(key,
                               value,
                               DefaultExpiration,
                               null);

            return retValue;
        }

        #endregion Properties

        #region ICache Members

        public TimeSpan DefaultExpiration
        {
            get { return _defaultExpiration; }
            set { _defaultExpiration = value; }
        }

        /// <summary>
        /// Returns null when the prefixed key is absent or has expired.
        /// </summary>
        public object Get(string key)
        {
            object retValue;

            using (Tracing.NewTraceInputs(key))
                retValue = System.Web.HttpRuntime.Cache.Get(_cacheIdentifier + key);

            return retValue;
        }

        /// <summary>
        /// Read-through lookup: a cached value is cast to T, and a stored value of another type
        /// makes the cast throw InvalidCastException. On a miss, func supplies the value and a
        /// non-null result is cached with the default expiry. A null result is returned but not
        /// stored, so func runs again on the next call.
        /// </summary>
        public T Get<T>(string key, Func<T> func)
        {
            object cachedValue = Get(key);
            T retValue = default(T);

            if (cachedValue != null)
                retValue = (T)cachedValue;
            else
            {
                retValue = func();
                if (retValue != null)
                    Add(key, retValue);
            }

            return retValue;
        }

        /// <summary>
        /// Walks every entry in the process cache, including entries from other instances and from
        /// ASP.NET itself. It keeps only keys that start with this instance's prefix, strips that
        /// prefix, and adds the entry when the predicate accepts the stripped key and the value.
        /// The result is a snapshot; later cache changes do not alter it.
        /// </summary>
        public Dictionary<string, object> Get(Func<string, object, bool> func)
        {
            Dictionary<string, object> retValue = new Dictionary<string, object>();

            IDictionaryEnumerator enumerator = System.Web.HttpRuntime.Cache.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                string cacheKey = (string)enumerator.Entry.Key;
                if (cacheKey.StartsWith(_cacheIdentifier))
                {
                    string key = cacheKey.Substring(_cacheIdentifier.Length);
                    if (func(key, enumerator.Entry.Value))
                        retValue.Add(key, enumerator.Entry.Value);
                }
            }

            return retValue;
        }

        #endregion
    }
}
