/*
 * Wraps an equality delegate, and optionally a hash delegate, as an IEqualityComparer<T>, falling
 * back to the object's own hash code when no hash delegate is given.
 */
using System.Collections.Generic;

namespace Nirvana.Core.Common
{
    public class EqualityComparer<T> : IEqualityComparer<T>
    {
        private HashCodeGenerator<T> _hasher;
        private Equality<T> _comparer;

        public EqualityComparer(Equality<T> comparer, HashCodeGenerator<T> hasher)
        {
            _comparer = comparer;
            _hasher = hasher;
        }

        /// <summary>
        /// Hashes from the fallback must still agree with the comparer for hashed collections to
        /// find equal items.
        /// </summary>
        public EqualityComparer(Equality<T> comparer) : this(comparer, null)
        {
        }

        public bool Equals(T x, T y)
        {
            return _comparer(x, y);
        }

        public int GetHashCode(T obj)
        {
            if (_hasher != null)
                return _hasher(obj);

            // A null obj throws here when no hash delegate is set.
            return obj.GetHashCode();
        }
    }
}
