// Stand-in for one table of the native engineering database (EDA-RDB): a TAB-separated file in the
// opened database folder (LABEL.tsv, UNIT.tsv, USERGROUP.tsv, ELEMENT.tsv), or for the tag table
// the tag files <FCS>/FUNCTION_BLOCK/<DRAWING>/<TAG>.edf. Rows are held in memory; Save writes the
// rows back (a deleted tag row deletes its tag file).
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace EngineeringDatabase
{
    internal sealed class RdbTable
    {
        private static readonly HashSet<string> writeDenied = new HashSet<string>();

        private readonly string path;

        private readonly bool tagTable;

        private List<string[]> rows;

        private RdbTable(string path, bool tagTable)
        {
            this.path = path;
            this.tagTable = tagTable;
        }

        public bool ReadOnly { get; private set; }

        public bool DenyWrite { get; private set; }

        public bool Dirty { get; private set; }

        /// <summary>
        /// Opens a table of the database folder. The file must exist (the tag table needs at least
        /// one station folder); another holder's write denial keeps a writable open out.
        /// </summary>
        public static uint Open(string folder, string name, bool denyWrite, bool readOnly, out RdbTable table)
        {
            table = null;
            bool tags = name == "TAG";
            string path = Path.Combine(folder, tags ? "STATIONS.txt" : name + ".tsv");
            if (!File.Exists(path))
            {
                return EdaStatus.NotFound;
            }
            lock (writeDenied)
            {
                if (writeDenied.Contains(path) && !readOnly)
                {
                    return EdaStatus.TableLocked;
                }
                if (denyWrite)
                {
                    writeDenied.Add(path);
                }
            }
            table = new RdbTable(path, tags);
            table.DenyWrite = denyWrite;
            table.ReadOnly = readOnly;
            table.Load();
            return EdaStatus.OK;
        }

        /// <summary>Closes the table; unsaved changes are dropped.</summary>
        public void Close()
        {
            if (DenyWrite)
            {
                lock (writeDenied)
                {
                    writeDenied.Remove(path);
                }
            }
        }

        /// <summary>Deletes the rows whose leading columns equal the keys; NoInfo when there is none.</summary>
        public uint Delete(params string[] keys)
        {
            if (ReadOnly)
            {
                return EdaStatus.ReadOnly;
            }
            int removed = rows.RemoveAll(row => Matches(row, keys));
            if (removed == 0)
            {
                return EdaStatus.NoInfo;
            }
            Dirty = true;
            return EdaStatus.OK;
        }

        /// <summary>Reads the rows again from the files (drops unsaved changes).</summary>
        public void Load()
        {
            rows = new List<string[]>();
            Dirty = false;
            if (!tagTable)
            {
                rows.AddRange(ProjectFolder.ReadRows(path));
                return;
            }
            string project = Path.GetDirectoryName(path);
            foreach (string[] station in ProjectFolder.ReadRows(path))
            {
                string blocks = Path.Combine(project, station[0], "FUNCTION_BLOCK");
                if (!Directory.Exists(blocks))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(blocks, "*.edf", SearchOption.AllDirectories))
                {
                    rows.Add(new string[] { station[0], Path.GetFileNameWithoutExtension(file), file });
                }
            }
        }

        /// <summary>Writes the rows back to the files.</summary>
        public void Save()
        {
            if (!Dirty)
            {
                return;
            }
            if (!tagTable)
            {
                TsvFile.Write(path, rows);
            }
            else
            {
                HashSet<string> kept = new HashSet<string>();
                foreach (string[] row in rows)
                {
                    kept.Add(row[2]);
                }
                RdbTable before = new RdbTable(path, true);
                before.Load();
                foreach (string[] row in before.rows)
                {
                    if (!kept.Contains(row[2]))
                    {
                        File.Delete(row[2]);
                    }
                }
            }
            Dirty = false;
        }

        private static bool Matches(string[] row, string[] keys)
        {
            if (row.Length < keys.Length)
            {
                return false;
            }
            for (int i = 0; i < keys.Length; i++)
            {
                if (row[i] != keys[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
