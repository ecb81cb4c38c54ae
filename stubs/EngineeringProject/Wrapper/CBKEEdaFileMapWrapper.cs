// Stand-in for the native EDA item-file access: opens one plain `.edf` item file
// (stubs/EngineeringProject/LAYOUT.md) and reads its fields, HISR text and lists.
// Fields: COMMENT, MODIFIED, NAME, INSTRUMENT, SFCSEQUENCE, MATRIX, INITOPERATION,
// MONOPERATION1, MONOPERATION2, UNITPROCEDURE. TAB-row sections:
// [TRAINPATH] train, path | [FORMULA] common block, data item, index 1, index 2, value, comment |
// [EQUIPMENT] unit recipe no, unit instruments (comma-separated) | [UNITRECIPE] unit recipe no, comment |
// [TAGGENERIC] generic name, array number, tag | [OPEGENERIC] generic name, operation tag |
// [ITEMS] data item, data type, data size, array 1, array 2, initial, low limit, high limit, access level, comment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using EngineeringProject;
using System.Threading;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Reads one item file through the header handed out by Open.
    /// </summary>
    public class CBKEEdaFileMapWrapper
    {
        private static int lastHeader;

        private EdfFile file;
        private IntPtr openHeader = IntPtr.Zero;

        public uint Open(string path, uint mode, ref IntPtr header, int flags)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return EngineeringProjectFolder.FAILED;
            }
            file = EdfFile.Read(path);
            openHeader = new IntPtr(Interlocked.Increment(ref lastHeader));
            header = openHeader;
            return EngineeringProjectFolder.SUCCEED;
        }

        public void Close()
        {
            file = null;
            openHeader = IntPtr.Zero;
        }

        public bool GetModifyTime(IntPtr header, ref string time)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            time = file.Field("MODIFIED", null)
                ?? File.GetLastWriteTime(file.Path).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            return true;
        }

        public bool GetHISR(IntPtr header, ref string hisr)
        {
            if (!IsOpen(header) || !file.HasSection("HISR"))
            {
                return false;
            }
            hisr = string.Join("\r\n", file.Section("HISR").ToArray());
            return true;
        }

        public bool GetMatrixComment(IntPtr header, ref string comment)
        {
            return GetField(header, "COMMENT", ref comment);
        }

        public bool GetRecipeOperationComment(IntPtr header, ref string comment)
        {
            return GetField(header, "COMMENT", ref comment);
        }

        public bool GetCommentOfSeqLib(IntPtr header, ref string comment)
        {
            return GetField(header, "COMMENT", ref comment);
        }

        public bool GetInstrumentName(IntPtr header, ref string instrumentName)
        {
            return GetField(header, "INSTRUMENT", ref instrumentName);
        }

        public bool GetSfcSeqNameOfOperationTag(IntPtr header, ref string sequenceName)
        {
            return GetField(header, "SFCSEQUENCE", ref sequenceName);
        }

        public bool GetMatrxNameReferencedByUnitInst(IntPtr header, ref string matrixName)
        {
            return GetField(header, "MATRIX", ref matrixName);
        }

        public bool GetRecipeNameAndComment(IntPtr header, ref RecipeBaseInfo info)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            info = new RecipeBaseInfo();
            info.RecipeName = file.Field("NAME", string.Empty);
            info.RecipeComment = file.Field("COMMENT", string.Empty);
            return true;
        }

        public bool GetBLIFFcBIUnitClistInfo(IntPtr header, ref BLIFFcBIUnitClistInfo info)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            info = new BLIFFcBIUnitClistInfo();
            info.InitOperation = file.Field("INITOPERATION", string.Empty);
            info.MonOperation1 = file.Field("MONOPERATION1", string.Empty);
            info.MonOperation2 = file.Field("MONOPERATION2", string.Empty);
            info.SfcProgName = file.Field("UNITPROCEDURE", string.Empty);
            return true;
        }

        public bool GetTranPathNameList(IntPtr header, ref List<BKETrainPathNameInfo> list)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            list = new List<BKETrainPathNameInfo>();
            foreach (string[] row in file.Rows("TRAINPATH"))
            {
                BKETrainPathNameInfo info = new BKETrainPathNameInfo();
                info.TrainName = EngineeringProjectFolder.Column(row, 0);
                info.PathName = EngineeringProjectFolder.Column(row, 1);
                list.Add(info);
            }
            return true;
        }

        public bool GetFormulaList(IntPtr header, ref List<BKERcpFormulaInfo> list)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            list = new List<BKERcpFormulaInfo>();
            foreach (string[] row in file.Rows("FORMULA"))
            {
                BKERcpFormulaInfo info = new BKERcpFormulaInfo();
                info.CommonBlockName = EngineeringProjectFolder.Column(row, 0);
                info.ItemName = EngineeringProjectFolder.Column(row, 1);
                info.Array1 = (ushort)EngineeringProjectFolder.IntColumn(row, 2);
                info.Array2 = (ushort)EngineeringProjectFolder.IntColumn(row, 3);
                info.Value = EngineeringProjectFolder.Column(row, 4);
                info.Comment = EngineeringProjectFolder.Column(row, 5);
                list.Add(info);
            }
            return true;
        }

        public bool GetInstrumentRequirementUnitList(IntPtr header, ref BKEInstrumentRequirementUnit[] units)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            List<BKEInstrumentRequirementUnit> list = new List<BKEInstrumentRequirementUnit>();
            foreach (string[] row in file.Rows("EQUIPMENT"))
            {
                BKEInstrumentRequirementUnit info = new BKEInstrumentRequirementUnit();
                info.UnitRecipeNo = EngineeringProjectFolder.IntColumn(row, 0);
                info.UnitInstNameList = new List<string>();
                foreach (string name in EngineeringProjectFolder.Column(row, 1).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    info.UnitInstNameList.Add(name.Trim());
                }
                list.Add(info);
            }
            units = list.ToArray();
            return true;
        }

        /// <summary>
        /// Unit recipe comments indexed by unit recipe number - 1.
        /// </summary>
        public bool GetUnitRecipeCommentList(IntPtr header, ref BKEUnitRcpControlInfo[] comments)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            List<BKEUnitRcpControlInfo> list = new List<BKEUnitRcpControlInfo>();
            foreach (string[] row in file.Rows("UNITRECIPE"))
            {
                int no = EngineeringProjectFolder.IntColumn(row, 0);
                while (list.Count < no)
                {
                    BKEUnitRcpControlInfo empty = new BKEUnitRcpControlInfo();
                    empty.UnitRecipeComment = string.Empty;
                    list.Add(empty);
                }
                if (no > 0)
                {
                    list[no - 1].UnitRecipeComment = EngineeringProjectFolder.Column(row, 1);
                }
            }
            comments = list.ToArray();
            return true;
        }

        public bool GetTagGenericNameList(IntPtr header, ref List<TagGenericItem> list)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            list = new List<TagGenericItem>();
            foreach (string[] row in file.Rows("TAGGENERIC"))
            {
                TagGenericItem item = new TagGenericItem();
                item.GenericName = EngineeringProjectFolder.Column(row, 0);
                item.ArrayNumber = EngineeringProjectFolder.IntColumn(row, 1);
                item.TagName = EngineeringProjectFolder.Column(row, 2);
                list.Add(item);
            }
            return true;
        }

        public bool GetOperationGenericNameList(IntPtr header, ref List<OperationGenericItem> list)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            list = new List<OperationGenericItem>();
            foreach (string[] row in file.Rows("OPEGENERIC"))
            {
                OperationGenericItem item = new OperationGenericItem();
                item.GenericName = EngineeringProjectFolder.Column(row, 0);
                item.TagName = EngineeringProjectFolder.Column(row, 1);
                list.Add(item);
            }
            return true;
        }

        public bool GetCommonBlockDataItemList(IntPtr header, ref List<CommonBlockDataItemDef> list)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            list = new List<CommonBlockDataItemDef>();
            foreach (string[] row in file.Rows("ITEMS"))
            {
                CommonBlockDataItemDef item = new CommonBlockDataItemDef();
                item.ItemName = EngineeringProjectFolder.Column(row, 0);
                item.DataType = EngineeringProjectFolder.IntColumn(row, 1);
                item.DataSize = EngineeringProjectFolder.IntColumn(row, 2);
                item.Array1 = EngineeringProjectFolder.IntColumn(row, 3);
                item.Array2 = EngineeringProjectFolder.IntColumn(row, 4);
                item.InitValue = EngineeringProjectFolder.Column(row, 5);
                item.MinValue = EngineeringProjectFolder.Column(row, 6);
                item.MaxValue = EngineeringProjectFolder.Column(row, 7);
                item.AccessLevle = EngineeringProjectFolder.IntColumn(row, 8);
                item.ItemComment = EngineeringProjectFolder.Column(row, 9);
                list.Add(item);
            }
            return true;
        }

        private bool GetField(IntPtr header, string name, ref string value)
        {
            if (!IsOpen(header))
            {
                return false;
            }
            value = file.Field(name, string.Empty);
            return true;
        }

        private bool IsOpen(IntPtr header)
        {
            return file != null && header != IntPtr.Zero && header == openHeader;
        }
    }
}
