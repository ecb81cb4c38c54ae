// Stand-in for the native engineering database libraries: the tag reference database of a
// project. The tag table is made from the function block files
// <project>/<station>/FUNCTION_BLOCK/<drawing>/<tag>.edf (stubs/EngineeringProject/LAYOUT.md).
using System;
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Opens the tag table of a project and answers queries on it.
    /// </summary>
    public class CBKEEdaRefTagWrapper
    {
        /// <summary>
        /// Instrument categories of unit instruments.
        /// </summary>
        private static readonly uint[] UnitCategories = { 8, 32, 33, 34, 35, 36, 37, 38, 39 };

        private string dbPath;
        private List<BKETagTblInfo> tagTable;

        public uint DBOpen(string path, int mode, int share)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return EngineeringProjectFolder.FAILED;
            }
            dbPath = path;
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint TagTblOpen(int mode, int share)
        {
            if (dbPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            tagTable = new List<BKETagTblInfo>();
            foreach (string station in EngineeringProjectFolder.Stations(dbPath))
            {
                string blocks = Path.Combine(dbPath, station, "FUNCTION_BLOCK");
                if (!Directory.Exists(blocks))
                {
                    continue;
                }
                string[] drawings = Directory.GetDirectories(blocks);
                Array.Sort(drawings, StringComparer.Ordinal);
                foreach (string drawing in drawings)
                {
                    foreach (string tagName in EngineeringProjectFolder.ItemNames(drawing))
                    {
                        EdfFile tagFile = EdfFile.Read(Path.Combine(drawing, tagName + ".edf"));
                        BKETagTblInfo info = new BKETagTblInfo();
                        info.strStatinName = station;
                        info.strFileName = Path.GetFileName(drawing) + ".edf";
                        info.strTagName = tagName;
                        info.strTagType = tagFile.Field("TYPE", string.Empty);
                        info.strInstName = tagFile.Field("INSTRUMENT", string.Empty);
                        uint category;
                        uint.TryParse(tagFile.Field("CATEGORY", string.Empty), out category);
                        info.nInstCategory = category;
                        info.strTagComment = tagFile.Field("COMMENT", string.Empty);
                        tagTable.Add(info);
                    }
                }
            }
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint TagTblClose()
        {
            tagTable = null;
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint DBClose()
        {
            dbPath = null;
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Clears a search condition: no member restricts the search.
        /// </summary>
        public uint TagTblInit(ref BKETagTblInfo info, uint mode)
        {
            info = new BKETagTblInfo();
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint TagTblSortInit(ref BKETagTblSortInfo info)
        {
            info = new BKETagTblSortInfo();
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Tags matching every given (non-empty) value exactly.
        /// </summary>
        public uint TagTblList(string stationName, string fileName, string tagName, string tagType, string instName, ref BKETagTblInfo[] result)
        {
            if (tagTable == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            List<BKETagTblInfo> found = new List<BKETagTblInfo>();
            foreach (BKETagTblInfo info in tagTable)
            {
                if (Matches(stationName, info.strStatinName) && Matches(fileName, info.strFileName) && Matches(tagName, info.strTagName)
                    && Matches(tagType, info.strTagType) && Matches(instName, info.strInstName))
                {
                    found.Add(info);
                }
            }
            result = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// Tags matching the condition's station and category (0 = any), in the given order.
        /// Unlike TagTblList, these rows name the drawing itself (e.g. "DR0001"), not its file.
        /// </summary>
        public uint TagTblListAll(BKETagTblInfo condition, BKETagTblSortInfo sort, ref BKETagTblInfo[] result)
        {
            return List(condition, sort, false, ref result);
        }

        /// <summary>
        /// Unit instrument tags matching the condition's station, in the given order.
        /// </summary>
        public uint TagTblListUnitAll(BKETagTblInfo condition, BKETagTblSortInfo sort, ref BKETagTblInfo[] result)
        {
            return List(condition, sort, true, ref result);
        }

        private uint List(BKETagTblInfo condition, BKETagTblSortInfo sort, bool unitsOnly, ref BKETagTblInfo[] result)
        {
            BKETagTblInfo[] all = null;
            uint ret = TagTblList(condition.strStatinName, condition.strFileName, condition.strTagName, condition.strTagType, condition.strInstName, ref all);
            if (ret != EngineeringProjectFolder.SUCCEED)
            {
                return ret;
            }
            List<BKETagTblInfo> found = new List<BKETagTblInfo>();
            foreach (BKETagTblInfo info in all)
            {
                if (unitsOnly ? Array.IndexOf(UnitCategories, info.nInstCategory) >= 0
                              : (condition.nInstCategory == 0 || condition.nInstCategory == info.nInstCategory))
                {
                    BKETagTblInfo drawingRow = new BKETagTblInfo();
                    drawingRow.strStatinName = info.strStatinName;
                    drawingRow.strFileName = Path.GetFileNameWithoutExtension(info.strFileName);
                    drawingRow.strTagName = info.strTagName;
                    drawingRow.strTagType = info.strTagType;
                    drawingRow.strInstName = info.strInstName;
                    drawingRow.nInstCategory = info.nInstCategory;
                    drawingRow.strTagComment = info.strTagComment;
                    found.Add(drawingRow);
                }
            }
            if (sort != null && sort.nTagName == 1)
            {
                found.Sort(delegate(BKETagTblInfo a, BKETagTblInfo b) { return string.CompareOrdinal(a.strTagName, b.strTagName); });
            }
            else if (sort != null && sort.nTagName == 2)
            {
                found.Sort(delegate(BKETagTblInfo a, BKETagTblInfo b) { return string.CompareOrdinal(b.strTagName, a.strTagName); });
            }
            result = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }

        private static bool Matches(string condition, string value)
        {
            return string.IsNullOrEmpty(condition) || condition == value;
        }
    }
}
