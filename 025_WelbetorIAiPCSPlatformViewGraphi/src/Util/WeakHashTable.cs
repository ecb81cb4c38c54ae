/*
 * Wraps each key in a WeakKey that carries the key's identity hash, and compares WeakKeys through
 * WeakKeyComparer, so two of them match only when they wrap the same live object. Every lookup
 * builds a temporary WeakKey around the key it is given. Every hundredth write scans the table and
 * drops the entries whose keys have been collected.
 */
using System;
using System.Collections;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Util
{
    /// <summary>
    /// A hash table whose keys are held weakly: an entry does not keep its key alive, and entries
    /// whose key has been collected are dropped. Keys are compared by identity.
    /// </summary>
    public class WeakHashTable
    {
        private readonly Hashtable table = new Hashtable(new WeakKeyComparer());
        /// <summary>
        /// Counts indexer sets and Add calls since the last purge; reads never advance it.
        /// </summary>
        private int addsSincePurge;

        public object this[object key]
        {
            get { return table[new WeakKey(key)]; }
            set
            {
                PurgeIfDue();
                // Setting replaces the value of a key that is already present, while Add below
                // goes through Hashtable.Add, which throws on a duplicate.
                table[new WeakKey(key)] = value;
            }
        }

        public void Add(object key, object value)
        {
            PurgeIfDue();
            table.Add(new WeakKey(key), value);
        }

        public bool Contains(object key)
        {
            return ContainsKey(key);
        }

        public bool ContainsKey(object key)
        {
            return table.ContainsKey(new WeakKey(key));
        }

        private void PurgeIfDue()
        {
            // The count is incremented before the test: writes 1 to 99 return early, and write 100
            // resets the count and scans.
            if (++addsSincePurge < 100)
            {
                return;
            }
            addsSincePurge = 0;

            // Dead keys are collected into a list first, because removing from a Hashtable while
            // enumerating its Keys invalidates the enumerator.
            ArrayList dead = new ArrayList();
            foreach (WeakKey key in table.Keys)
            {
                if (!key.IsAlive)
                {
                    dead.Add(key);
                }
            }
            foreach (object key in dead)
            {
                table.Remove(key);
            }
        }

        /// <summary>
        /// A weak reference to a key that keeps the key's identity hash code.
        /// </summary>
        private sealed class WeakKey : WeakReference
        {
            private readonly int hashCode;

            public WeakKey(object key)
                : base(key)
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                // The identity hash is taken and stored while the key is still alive, so the entry
                // stays in the same bucket after its target is collected.
                // RuntimeHelpers.GetHashCode also ignores any overridden GetHashCode, which
                // matches the reference comparison.
                hashCode = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(key);
            }

            public override int GetHashCode()
            {
                return hashCode;
            }
        }

        private sealed class WeakKeyComparer : IEqualityComparer
        {
            bool IEqualityComparer.Equals(object x, object y)
            {
                // Matching by reference lets the purge remove a dead key by passing the key object
                // itself, even though its Target is already null.
                if (ReferenceEquals(x, y))
                {
                    return true;
                }
                WeakKey wx = x as WeakKey;
                WeakKey wy = y as WeakKey;
                if (wx == null || wy == null || wx.GetHashCode() != wy.GetHashCode())
                {
                    return false;
                }
                object tx = wx.Target;
                // A collected target never matches, so two dead keys that share a hash are not
                // equal.
                return tx != null && ReferenceEquals(tx, wy.Target);
            }

            int IEqualityComparer.GetHashCode(object obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
