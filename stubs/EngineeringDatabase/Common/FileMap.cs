// Stand-in for the native engineering file map (CBKEEdaFileMap): maps the current project's
// EDA.map file into native memory. The object's block holds the map address at byte 16 and the
// map base at byte 16 + pointer size. Modified ranges are noted with AddModifyList, written to the
// file by CommitAll and read back from the file by Rollback; Close unmaps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace EngineeringDatabase
{
    internal sealed unsafe class FileMap : IDisposable
    {
        private readonly List<long[]> modified = new List<long[]>();

        private string path;

        private byte* map;

        private long length;

        public bool Mapped
        {
            get { return map != null; }
        }

        public byte* Address
        {
            get { return map; }
        }

        /// <summary>
        /// With bInitialize, maps the file if it is not mapped yet; without, only reports whether
        /// it is mapped.
        /// </summary>
        public uint CheckInitialized(void* self, bool bInitialize)
        {
            if (Mapped)
            {
                return EdaStatus.OK;
            }
            if (!bInitialize)
            {
                return EdaStatus.NotInitialized;
            }
            EngProject project = EngProject.Current;
            if (project == null)
            {
                return EdaStatus.NoProject;
            }
            string file = project.PathOf("EDA.map");
            if (!File.Exists(file))
            {
                return EdaStatus.NotFound;
            }
            byte[] bytes = File.ReadAllBytes(file);
            path = file;
            length = bytes.Length;
            map = (byte*)Marshal.AllocHGlobal(new IntPtr(Math.Max(length, 1)));
            Marshal.Copy(bytes, 0, (IntPtr)map, bytes.Length);
            Publish(self);
            return EdaStatus.OK;
        }

        /// <summary>The file offset of a mapped address (null stays null).</summary>
        public void* ConvFileAddr(void* address)
        {
            return address == null ? null : (void*)((byte*)address - map);
        }

        public uint AddModifyList(void* offset, uint size)
        {
            if (!Mapped)
            {
                return EdaStatus.NotInitialized;
            }
            long start = (long)offset;
            if (start < 0 || start + size > length)
            {
                return EdaStatus.InvalidArgument;
            }
            modified.Add(new long[] { start, size });
            return EdaStatus.OK;
        }

        public uint CommitAll()
        {
            if (!Mapped)
            {
                return EdaStatus.NotInitialized;
            }
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Write))
            {
                foreach (long[] range in modified)
                {
                    byte[] bytes = new byte[range[1]];
                    Marshal.Copy((IntPtr)(map + range[0]), bytes, 0, bytes.Length);
                    file.Seek(range[0], SeekOrigin.Begin);
                    file.Write(bytes, 0, bytes.Length);
                }
            }
            modified.Clear();
            return EdaStatus.OK;
        }

        public uint Rollback()
        {
            if (!Mapped)
            {
                return EdaStatus.NotInitialized;
            }
            byte[] bytes = File.ReadAllBytes(path);
            foreach (long[] range in modified)
            {
                Marshal.Copy(bytes, (int)range[0], (IntPtr)(map + range[0]), (int)range[1]);
            }
            modified.Clear();
            return EdaStatus.OK;
        }

        public void Close(void* self)
        {
            Dispose();
            Publish(self);
        }

        public void Dispose()
        {
            if (map != null)
            {
                Marshal.FreeHGlobal((IntPtr)map);
                map = null;
            }
            modified.Clear();
        }

        private void Publish(void* self)
        {
            if (self != null)
            {
                *(byte**)((byte*)self + 16) = map;
                *(byte**)((byte*)self + 16 + sizeof(void*)) = map;
            }
        }
    }
}
