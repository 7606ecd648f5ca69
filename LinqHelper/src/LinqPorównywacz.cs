/*
 * Compares values by keys pulled out with delegates, using Object.Equals on those keys.
 */
using System;
using System.Collections.Generic;

namespace LinqHelper
{
    public class LinqPorównywacz<T> : IEqualityComparer<T>
    {
        private Func<T, Object> F1 = null;
        private Func<T, Object> F2 = null;

        public LinqPorównywacz(Func<T, Object> f1, Func<T, Object> f2 = null)
        {
            if (f1 == null) throw new ArgumentNullException("F1");

            F1 = f1;
            F2 = f2;
        }

        public bool Equals(T x, T y)
        {
            // x always goes through F1, and y goes through F2 when one was given.
            return Object.Equals(F1(x), F2 == null ? F1(y) : F2(y));
        }

        public int GetHashCode(T obj)
        {
            // Every item gets the same hash, so hash-based callers decide equality through Equals
            // alone.
            return 0;
        }
    }
}
