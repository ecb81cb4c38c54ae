// Stand-in for a native engineering database file object (CBKEEdaRDBFile and the unit, FCS and tag
// reference objects built on it): the database folder it opened, its open tables and its
// transaction. Changes are kept until CommitTrans writes them; Rollback and DbClose drop them.
// A change outside BeginTrans starts a transaction implicitly. Only one object may hold a folder
// open exclusively.
using System.Collections.Generic;
using System.IO;

namespace EngineeringDatabase
{
    internal sealed class RdbFile
    {
        private static readonly Dictionary<string, int> openCount = new Dictionary<string, int>();

        private static readonly HashSet<string> exclusive = new HashSet<string>();

        private readonly Dictionary<string, RdbTable> tables = new Dictionary<string, RdbTable>();

        public string Folder { get; private set; }

        public bool ReadOnly { get; private set; }

        public bool InTransaction { get; private set; }

        public bool IsOpen
        {
            get { return Folder != null; }
        }

        public uint Open(string name, bool bExclusive, bool bReadOnly)
        {
            if (name == null)
            {
                return EdaStatus.InvalidArgument;
            }
            if (IsOpen)
            {
                return EdaStatus.AlreadyOpen;
            }
            EngProject project = EngProject.Find(name);
            if (project == null)
            {
                return EdaStatus.NotFound;
            }
            string folder = project.Folder;
            lock (openCount)
            {
                int count;
                openCount.TryGetValue(folder, out count);
                if (exclusive.Contains(folder) || (bExclusive && count > 0))
                {
                    return EdaStatus.AlreadyOpen;
                }
                openCount[folder] = count + 1;
                if (bExclusive)
                {
                    exclusive.Add(folder);
                }
            }
            if (File.Exists(Path.Combine(folder, "STATIONS.txt")))
            {
                EngProject.Current = project;
            }
            Folder = folder;
            ReadOnly = bReadOnly;
            return EdaStatus.OK;
        }

        public uint Close()
        {
            if (!IsOpen)
            {
                return EdaStatus.NotOpen;
            }
            foreach (RdbTable table in tables.Values)
            {
                table.Close();
            }
            tables.Clear();
            InTransaction = false;
            lock (openCount)
            {
                openCount[Folder] = openCount[Folder] - 1;
                exclusive.Remove(Folder);
            }
            Folder = null;
            return EdaStatus.OK;
        }

        public uint BeginTrans()
        {
            if (!IsOpen)
            {
                return EdaStatus.NotOpen;
            }
            InTransaction = true;
            return EdaStatus.OK;
        }

        public uint Commit()
        {
            if (!IsOpen)
            {
                return EdaStatus.NotOpen;
            }
            foreach (RdbTable table in tables.Values)
            {
                table.Save();
            }
            InTransaction = false;
            return EdaStatus.OK;
        }

        public uint Rollback()
        {
            if (!IsOpen)
            {
                return EdaStatus.NotOpen;
            }
            if (InTransaction)
            {
                foreach (RdbTable table in tables.Values)
                {
                    table.Load();
                }
            }
            InTransaction = false;
            return EdaStatus.OK;
        }

        public uint OpenTable(string name, bool denyWrite, bool readOnly)
        {
            if (!IsOpen)
            {
                return EdaStatus.NotOpen;
            }
            if (tables.ContainsKey(name))
            {
                return EdaStatus.AlreadyOpen;
            }
            RdbTable table;
            uint status = RdbTable.Open(Folder, name, denyWrite, readOnly || ReadOnly, out table);
            if (status == EdaStatus.OK)
            {
                tables.Add(name, table);
            }
            return status;
        }

        public uint CloseTable(string name)
        {
            RdbTable table;
            if (!tables.TryGetValue(name, out table))
            {
                return EdaStatus.TableNotOpen;
            }
            if (table.Dirty)
            {
                table.Load();
            }
            table.Close();
            tables.Remove(name);
            return EdaStatus.OK;
        }

        public uint Delete(string name, params string[] keys)
        {
            if (!IsOpen)
            {
                return EdaStatus.NotOpen;
            }
            RdbTable table;
            if (!tables.TryGetValue(name, out table))
            {
                return EdaStatus.TableNotOpen;
            }
            foreach (string key in keys)
            {
                if (key == null)
                {
                    return EdaStatus.InvalidArgument;
                }
            }
            InTransaction = true;
            return table.Delete(keys);
        }
    }
}
