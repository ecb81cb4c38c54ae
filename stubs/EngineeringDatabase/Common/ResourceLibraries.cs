// Stand-in for the native engineering message-resource libraries (BKEEngLoadLibrary /
// BKEEngFreeLibrary): a loaded library is a handle block registered under its name.
using System.Collections.Generic;

namespace EngineeringDatabase
{
    internal static unsafe class ResourceLibraries
    {
        private static readonly Dictionary<string, long> loaded = new Dictionary<string, long>();

        public static void* Load(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            lock (loaded)
            {
                long handle;
                if (!loaded.TryGetValue(name, out handle))
                {
                    handle = (long)NativeObjects.Allocate(8);
                    loaded.Add(name, handle);
                }
                return (void*)handle;
            }
        }

        public static int Free(void* handle)
        {
            lock (loaded)
            {
                foreach (KeyValuePair<string, long> library in loaded)
                {
                    if (library.Value == (long)handle)
                    {
                        loaded.Remove(library.Key);
                        NativeObjects.Free(handle);
                        return 1;
                    }
                }
            }
            return 0;
        }
    }
}
