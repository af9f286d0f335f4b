/*
 * Provides two sequence helpers: one joins formattable values into a comma-separated string, and
 * the other cuts a sequence into consecutive chunks of at most a given size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Nirvana.Data.Ado
{
    public static class IEnumerableExtensions
    {
        public static string ToCsv<T>(this IEnumerable<T> source, IFormatProvider provider) where T : IFormattable
        {
            StringBuilder result = new StringBuilder();

            foreach (T elem in source)
            {
                // The "0" format rounds to a whole number, so 2.6 becomes "3". An empty source
                // yields an empty string.
                result.Append(elem.ToString("0", provider)).Append(',');
            }
            if (result.Length > 0) result.Remove(result.Length - 1, 1); // remove last comma

            return result.ToString();
        }

        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> source, int maxNumberOfElements)
        {
            if (maxNumberOfElements < 1) throw new ArgumentOutOfRangeException("maxNumberOfElements");

            // The source is enumerated twice, once by Count and once by the list copy.
            int total = source.Count();

            List<IEnumerable<T>> result = new List<IEnumerable<T>>();

            List<T> temp = new List<T>(source);
            int i = 0;
            int currentTake = maxNumberOfElements;
            while (i != total)
            {
                // The last chunk is shortened, so 7 items with a maximum of 3 give chunks of 3, 3
                // and 1. An empty source gives no chunks.
                if (i + currentTake > total) currentTake = total - i;

                result.Add(temp.GetRange(i, currentTake));
                i += currentTake;
            }

            return result;
        }
    }
}
