/*
 * Wraps another code provider and serves its code and code-value lookups through an ICache,
 * building a string key from a method identifier plus the call's arguments. Each read hands the
 * cache a delegate that calls the wrapped provider, so the inner provider is reached only if the
 * cache runs that delegate. Object creation passes straight through without caching. The wrapped
 * provider is not a constructor argument: CachedCodeProvider must be set before any read or create
 * call, or the calls that reach it fail on a null reference.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nirvana.Core.Caching;
using Nirvana.Core.Codes;
using Nirvana.Core.Transactions;
using Nirvana.Core.Common;

namespace Nirvana.Common.Codes
{
    [Serializable]
    public class CachingCodeProvider : ICodeProvider
    {
        /// <summary>
        /// Null until assigned through CachedCodeProvider; each delegating call dereferences it.
        /// </summary>
        private ICodeProvider _cachedCodeProvider;
        private ICache _cache;

        /// <summary>
        /// Initializes a new instance of the CachingCodeProvider class.
        /// </summary>
        /// <param name="cache">The cache implementation to use.</param>
        public CachingCodeProvider(ICache cache)
        {
            _cache = cache;
        }

        #region Properties

        /// <summary>
        /// Gets the cache.
        /// </summary>
        /// <value>The cache.</value>
        public virtual ICache Cache
        {
            get { return _cache; }
        }

        public virtual ICodeProvider CachedCodeProvider
        {
            get { return _cachedCodeProvider; }
            set { _cachedCodeProvider = value; }
        }

        #endregion

        #region ICodeProvider Members

        public ICollection<ICode> GetCodes(ISession session)
        {
            using (Tracing.NewTraceInputs(session))
            {
                // The session is not part of the key, so every session's call produces the same
                // "GetCodes" key.
                return Cache.Get<ICollection<ICode>>(GenerateCacheKey("GetCodes"), () => _cachedCodeProvider.GetCodes(session));
            }
        }

        public void SaveCode(ICode code, ISession session)
        {
            using (Tracing.NewTraceInputs(code, session))
            {
                throw new NotImplementedException("SaveCode is not Implemented on the CachingCodeProvider");
            }
        }

        public ICollection<ICodeValue> GetCodeValues(string typeName, bool activeOnly, ISession session)
        {
            using (Tracing.NewTraceInputs(typeName, activeOnly, session))
            {
                // Keyed as the method identifier plus type name and flag, e.g. typeName "Status"
                // with activeOnly true gives "GetCodeValuesByTypeName:Status:True", so active and
                // full lists sit under separate keys.
                return Cache.Get<ICollection<ICodeValue>>(GenerateCacheKey("GetCodeValuesByTypeName", typeName, activeOnly),
                    () => _cachedCodeProvider.GetCodeValues(typeName, activeOnly, session));
            }
        }

        public ICollection<ICodeValue> GetCodeValues(int codeId, bool activeOnly, ISession session)
        {
            using (Tracing.NewTraceInputs(codeId, activeOnly, session))
            {
                // The distinct identifier keeps this key apart from the type-name overload, so
                // codeId 5 gives "GetCodeValuesByCodeId:5:False" and never matches a type name
                // "5".
                return Cache.Get<ICollection<ICodeValue>>(GenerateCacheKey("GetCodeValuesByCodeId", codeId, activeOnly),
                    () => _cachedCodeProvider.GetCodeValues(codeId, activeOnly, session));
            }
        }

        protected virtual string GenerateCacheKey(string methodIdentifier, params object[] parameters)
        {
            // Joins the identifier and each parameter with ":" using invariant-culture formatting,
            // so keys do not vary with the thread's culture; a null parameter becomes an empty
            // segment, e.g. ("X", null, true) yields "X::True".
            StringBuilder result = new StringBuilder();
            result.Append(methodIdentifier);

            foreach (var parameter in parameters)
            {
                result.Append(":").Append(Convert.ToString(parameter, System.Globalization.CultureInfo.InvariantCulture));
            }

            return result.ToString();
        }

        public void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session)
        {
            using (Tracing.NewTraceInputs(codeValues, session))
            {
                throw new NotImplementedException("SaveCodeValues is not implemented on the CachingCodeProvider");
            }
        }

        public ICode CreateCode()
        {
            // Creation is not cached; each call goes to the wrapped provider.
            using (Tracing.NewTraceInputs())
            {
                return _cachedCodeProvider.CreateCode();
            }
        }

        public ICodeValue CreateCodeValue(int codeId)
        {
            using (Tracing.NewTraceInputs(codeId))
            {
                return _cachedCodeProvider.CreateCodeValue(codeId);
            }
        }

        public void DeleteCode(ICode code, ISession session)
        {
            using (Tracing.NewTraceInputs(code, session))
            {
                throw new NotImplementedException("DeleteCode is not implemented on the CachingCodeProvider");
            }
        }

        public void DeleteCodeValue(ICodeValue codeValue, ISession session)
        {
            using (Tracing.NewTraceInputs(codeValue, session))
            {
                throw new NotImplementedException("DeleteCodeValue is not implemented on the CachingCodeProvider");
            }
        }
        #endregion

    }
}
