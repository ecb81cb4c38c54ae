// Stand-in for the native engineering libraries' heap and object identity (parts 004, 010, 011):
// native objects are blocks of unmanaged memory of the size the wrappers pass; what a native
// object holds lives in a managed state object keyed by the block's address. A null object pointer
// (wrappers that never allocate their native object) maps to one shared state per kind.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace EngineeringDatabase
{
    internal static unsafe class NativeObjects
    {
        private static readonly Dictionary<Tuple<IntPtr, Type>, object> states = new Dictionary<Tuple<IntPtr, Type>, object>();

        /// <summary>Allocates a zero-filled block (operator new).</summary>
        public static void* Allocate(ulong size)
        {
            IntPtr block = Marshal.AllocHGlobal(new IntPtr((long)Math.Max(size, 1UL)));
            byte* p = (byte*)block;
            for (ulong i = 0; i < size; i++)
            {
                p[i] = 0;
            }
            return p;
        }

        /// <summary>Frees a block and forgets every state kept for it (operator delete).</summary>
        public static void Free(void* block)
        {
            if (block == null)
            {
                return;
            }
            lock (states)
            {
                List<Tuple<IntPtr, Type>> keys = new List<Tuple<IntPtr, Type>>();
                foreach (Tuple<IntPtr, Type> key in states.Keys)
                {
                    if (key.Item1 == (IntPtr)block)
                    {
                        keys.Add(key);
                    }
                }
                foreach (Tuple<IntPtr, Type> key in keys)
                {
                    IDisposable disposable = states[key] as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                    states.Remove(key);
                }
            }
            Marshal.FreeHGlobal((IntPtr)block);
        }

        /// <summary>The state of kind T held by the native object at p, made on first use.</summary>
        public static T State<T>(void* p) where T : class, new()
        {
            Tuple<IntPtr, Type> key = Tuple.Create((IntPtr)p, typeof(T));
            lock (states)
            {
                object state;
                if (!states.TryGetValue(key, out state))
                {
                    state = new T();
                    states.Add(key, state);
                }
                return (T)state;
            }
        }
    }
}
