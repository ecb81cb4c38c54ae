// Stand-in for the native engineering database libraries: the engineering reference database of
// one station. References are the rows of <project>/<station>/ENGREF.tsv; the definition table
// is made from the station's SEQ_LIBRARY folders (stubs/EngineeringProject/LAYOUT.md).
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Opens the reference and definition tables of one station and answers queries on them.
    /// </summary>
    public class CBKEEdaRefEngWrapper
    {
        private string dbPath;
        private List<BKEEngRefQueryInfo> refTable;
        private List<BKEEngDefTblInfo> defTable;

        /// <summary>
        /// Opens the reference file of a station; the station folder must exist.
        /// </summary>
        public uint DBOpen(string path, int mode, int share)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(Path.GetDirectoryName(path)))
            {
                return EngineeringProjectFolder.FAILED;
            }
            dbPath = path;
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint EngRefTblOpen(int mode, int share)
        {
            if (dbPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            refTable = new List<BKEEngRefQueryInfo>();
            foreach (string[] row in ProjectFolder.ReadRows(dbPath))
            {
                BKEEngRefQueryInfo info = new BKEEngRefQueryInfo();
                info.strFromID = EngineeringProjectFolder.Column(row, 0);
                info.strFromName = EngineeringProjectFolder.Column(row, 1);
                info.strToID = EngineeringProjectFolder.Column(row, 2);
                info.strToName = EngineeringProjectFolder.Column(row, 3);
                refTable.Add(info);
            }
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint EngDefTblOpen(int mode, int share)
        {
            if (dbPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            defTable = new List<BKEEngDefTblInfo>();
            string seqLib = Path.Combine(Path.GetDirectoryName(dbPath), "SEQ_LIBRARY");
            AddDefinitions("SFN_NAME", Path.Combine(seqLib, "SEBOL_USER_FUNCTION"));
            AddDefinitions("SFS_NAME", Path.Combine(seqLib, "SFC_SEQUENCE"));
            AddDefinitions("PRC_NAME", Path.Combine(seqLib, "UNIT_PROCEDURE"));
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint EngRefTblClose()
        {
            refTable = null;
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint EngDefTblClose()
        {
            defTable = null;
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint DBClose()
        {
            dbPath = null;
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Clears a reference condition: no member restricts the query.
        /// </summary>
        public uint EngRefTblInit(ref BKEEngRefTblInfo info)
        {
            info = new BKEEngRefTblInfo();
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// References matching every given (non-empty) ID and name.
        /// </summary>
        public uint EngRefTblList(string fromID, string fromName, string fromOption, string toID, string toName, string toOption, ref BKEEngRefQueryInfo[] result)
        {
            if (refTable == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            List<BKEEngRefQueryInfo> found = new List<BKEEngRefQueryInfo>();
            foreach (BKEEngRefQueryInfo info in refTable)
            {
                if (Matches(fromID, info.strFromID) && Matches(fromName, info.strFromName)
                    && Matches(toID, info.strToID) && Matches(toName, info.strToName))
                {
                    found.Add(info);
                }
            }
            result = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Defined items of one kind (ID), optionally of one name.
        /// </summary>
        public uint EngDefTblList(string id, string name, ref BKEEngDefTblInfo[] result)
        {
            if (defTable == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            List<BKEEngDefTblInfo> found = new List<BKEEngDefTblInfo>();
            foreach (BKEEngDefTblInfo info in defTable)
            {
                if (Matches(id, info.strID) && Matches(name, info.strName))
                {
                    found.Add(info);
                }
            }
            result = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        private void AddDefinitions(string id, string folder)
        {
            foreach (string name in EngineeringProjectFolder.ItemNames(folder))
            {
                BKEEngDefTblInfo info = new BKEEngDefTblInfo();
                info.strID = id;
                info.strName = name;
                defTable.Add(info);
            }
        }

        private static bool Matches(string condition, string value)
        {
            return string.IsNullOrEmpty(condition) || condition == value;
        }
    }
}
