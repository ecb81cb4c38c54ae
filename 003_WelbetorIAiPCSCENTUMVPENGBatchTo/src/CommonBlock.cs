using System;
using System.Collections.Generic;
using System.Globalization;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Analyser of a common block definition file: its data items, their types and limits.
    /// </summary>
    internal class CommonBlock
    {
        private List<CommonBlockDataItemDef> commonBlockDataItemList;

        /// <summary>
        /// Reads the data items of the common block file; a file that cannot be read throws.
        /// </summary>
        /// <param name="path">common block definition file</param>
        public CommonBlock(string path)
        {
            CommonBlockContents contents = new CommonBlockContents(path);
            if (!contents.GetCommonBlockDataItemList(ref commonBlockDataItemList) || commonBlockDataItemList == null)
            {
                throw new Exception("Can not read the data items of the common block " + path + ".");
            }
        }

        /// <summary>
        /// Data items of the common block.
        /// </summary>
        public List<CommonBlockDataItemDef> CommonBlockDataItemList
        {
            get { return commonBlockDataItemList; }
        }

        /// <summary>
        /// Finds a data item by name (case is ignored).
        /// </summary>
        /// <returns>true: the item is defined</returns>
        public bool GetDataItemInfo(string itemName, ref CommonBlockDataItemDef dataItemDef)
        {
            foreach (CommonBlockDataItemDef item in commonBlockDataItemList)
            {
                if (string.Compare(item.ItemName, itemName, true) == 0)
                {
                    dataItemDef = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Name of a data type code (Misc.FCDB*); a character string shows its size.
        /// </summary>
        public string GetDataType(uint dataType, uint dataSize)
        {
            if (dataType == Misc.FCDBI16) return "word";
            if (dataType == Misc.FCDBU16) return "unsigned";
            if (dataType == Misc.FCDBI32) return "dword";
            if (dataType == Misc.FCDBU32) return "udword";
            if (dataType == Misc.FCDBF32) return "real";
            if (dataType == Misc.FCDBF64) return "long";
            if (dataType == Misc.FCDBCHR) return "char*" + dataSize.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Whether a formula value lies outside what the data item holds: a character string
        /// longer than its size, or a number below the low limit or above the high limit (the
        /// range of the integer type where the item sets no limit).
        /// </summary>
        public bool IsValueExceededRange(string value, CommonBlockDataItemDef dataItemDef)
        {
            if (dataItemDef.DataType == Misc.FCDBCHR)
            {
                return value.Length > dataItemDef.DataSize;
            }

            double number;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }

            double low;
            double high;
            GetTypeRange((uint)dataItemDef.DataType, out low, out high);
            double limit;
            if (double.TryParse(dataItemDef.MinValue, NumberStyles.Float, CultureInfo.InvariantCulture, out limit))
            {
                low = limit;
            }
            if (double.TryParse(dataItemDef.MaxValue, NumberStyles.Float, CultureInfo.InvariantCulture, out limit))
            {
                high = limit;
            }
            return number < low || number > high;
        }

        private static void GetTypeRange(uint dataType, out double low, out double high)
        {
            low = double.MinValue;
            high = double.MaxValue;
            if (dataType == Misc.FCDBI16) { low = short.MinValue; high = short.MaxValue; }
            else if (dataType == Misc.FCDBU16) { low = ushort.MinValue; high = ushort.MaxValue; }
            else if (dataType == Misc.FCDBI32) { low = int.MinValue; high = int.MaxValue; }
            else if (dataType == Misc.FCDBU32) { low = uint.MinValue; high = uint.MaxValue; }
            else if (dataType == Misc.FCDBF32) { low = float.MinValue; high = float.MaxValue; }
        }
    }
}
