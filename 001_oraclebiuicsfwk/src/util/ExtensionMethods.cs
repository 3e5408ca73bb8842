/*
 * String formatting, bulk copy and map helpers for collections and arrays. The formatters put the
 * joined ToString values of the elements inside braces and return "{}" for empty input. The AddAll
 * overloads copy from the receiver into dest and do nothing when either is null. MapGet and MapAdd
 * wrap non-generic IDictionary access so that a missing key yields null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using oracle.bi.ui.cs.fwk.exception;

namespace oracle.bi.ui.cs.fwk.util
{
    public static class ExtensionMethods
    {
        public static String ToString<T>(IEnumerable<T> source, char separator)
        {
            if (source == null)
            {
                throw new ArgumentException("source is null");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append('{');
            IEnumerator<T> enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Every element must be non-null, since ToString is called on it.
                sb.Append(enumerator.Current.ToString()).Append(separator);
            }
            // Removes the trailing separator; with no elements only '{' is present, so the result
            // is "{}". Example: [1, 2] with ';' gives "{1;2}".
            if (sb.Length > 1)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append('}');
            return sb.ToString();
        }

        public static String ToString<T>(IEnumerable<T> source)
        {
            return ToString(source, ',');
        }

        public static String ToString(IList source, char separator)
        {
            if (source == null)
            {
                throw new ArgumentException("source is null");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append('{');
            IEnumerator enumerator = source.GetEnumerator();
            while (enumerator.MoveNext())
            {
                sb.Append(enumerator.Current.ToString()).Append(separator);
            }
            if (sb.Length > 1)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append('}');
            return sb.ToString();
        }

        public static String ArrayToString(this object[] a)
        {
            // Null and empty arrays both give "{}", so the Remove below always has a trailing
            // comma to drop.
            if (a == null || a.Length == 0)
            {
                return "{}";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append('{');
            foreach (object o in a)
            {
                sb.Append(o.ToString()).Append(',');
            }
            sb.Remove(sb.Length - 1, 1).Append('}');

            return sb.ToString();
        }

        public static bool ArrayEquals(this object[] a, object[] b)
        {
            // If either array is null or the lengths differ, the result is reference equality. Two
            // nulls are equal, null and empty are not, and arrays of different lengths are
            // unequal.
            if (a == null || b == null || a.Length != b.Length) return a == b;
            for (int i = 0; i < a.Length; i++)
            {
                // Elements are compared with object.Equals, so nested arrays match only when they
                // are the same instance.
                if (!Equals(a[i], b[i])) return false;
            }
            return true;
        }

        public static String CollectionToString(ICollection col)
        {
            if (col == null || col.Count == 0)
            {
                return "{}";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append('{');
            IEnumerator enumerator = col.GetEnumerator();
            while (enumerator.MoveNext())
            {
                sb.Append(enumerator.Current.ToString()).Append(',');
            }
            if (sb.Length > 1)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            sb.Append('}');
            return sb.ToString();
        }

        public static void AddAll<K, V>(this Dictionary<K, V> source, Dictionary<K, V> dest)
        {
            if (source == null || dest == null)
            {
                return;
            }
            foreach (KeyValuePair<K, V> pair in source)
            {
                // Dictionary.Add throws on a key already in dest, which can leave dest partly
                // filled.
                dest.Add(pair.Key, pair.Value);
            }
        }

        public static void AddAll<V>(this ICollection<V> source, ICollection<V> dest)
        {
            if (source == null || dest == null)
            {
                return;
            }
            var iter = source.GetEnumerator();
            while(iter.MoveNext()) {
                dest.Add(iter.Current);
            }
        }

        public static void AddAll<V>(this V[] source, ICollection<V> dest)
        {
            if (source == null || dest == null)
            {
                return;
            }
            foreach (V v in source)
            {
                dest.Add(v);
            }
        }

        public static void AddAll(this Object[] source, IList dest)
        {
            if (source == null || dest == null)
            {
                return;
            }
            foreach (Object obj in source)
            {
                dest.Add(obj);
            }
        }

        public static void AddAll(this Array source, IList dest)
        {
            if (source == null || dest == null)
            {
                return;
            }
            foreach (Object obj in source)
            {
                // Enumerating an Array visits every element of a multi-dimensional array in
                // row-major order.
                dest.Add(obj);
            }
        }

        public static V[] CollectionToArray<V>(this ICollection<V> source)
        {
            if (source == null) return null;
            // The array is sized from Count before copying, so the collection must not change
            // during the call.
            V[] result = new V[source.Count];
            source.CopyTo(result, 0);
            return result;
        }

        public static Object[] CollectionToArray(this ICollection source)
        {
            if (source == null) return null;
            Object[] result = new Object[source.Count];
            source.CopyTo(result, 0);
            return result;
        }

        public static Object MapGet(this IDictionary map, Object key)
        {
            // A missing key gives null, and so does a key stored with a null value.
            if (!map.Contains(key)) return null;
            return map[key];
        }

        public static Object MapAdd(IDictionary map, Object key, Object value)
        {
            // Returns the replaced value, or null when the key was new; a stored null also returns
            // null.
            if (map.Contains(key))
            {
                Object oldValue = map[key];
                map[key] = value;
                return oldValue;
            }
            else
            {
                map[key] = value;
                return null;
            }
        }
    }
}
