/*
 * Groups a few strings and integers with a list of ChxBKEFuncData values into one value type;
 * ChxBKETypicalData keeps such values in its FuncInfoAry list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// A default value leaves every string and the list null, so callers must create FuncDataAry
    /// before adding to it.
    /// </summary>
    public struct ChxBKEFuncInfo
    {
        public string TagName
        {
            get
            {
                return this.tagName;
            }
            set
            {
                this.tagName = value;
            }
        }

        public string Inst
        {
            get
            {
                return this.inst;
            }
            set
            {
                this.inst = value;
            }
        }

        public int ChkNo
        {
            get
            {
                return this.chkNo;
            }
            set
            {
                this.chkNo = value;
            }
        }

        public int BlockKind
        {
            get
            {
                return this.blockKind;
            }
            set
            {
                this.blockKind = value;
            }
        }

        public int DtlEdit
        {
            get
            {
                return this.dtlEdit;
            }
            set
            {
                this.dtlEdit = value;
            }
        }

        public string CsSrc
        {
            get
            {
                return this.csSrc;
            }
            set
            {
                this.csSrc = value;
            }
        }

        /// <summary>
        /// Elements are struct copies, so changing one means reading list[i], editing the copy and
        /// assigning it back. Copies of this struct share the same list object.
        /// </summary>
        public List<ChxBKEFuncData> FuncDataAry
        {
            get
            {
                return this.funcDataAry;
            }
            set
            {
                this.funcDataAry = value;
            }
        }

        /// <summary>
        /// Uses the default value-type Equals: strings compare by content, integers by value and
        /// funcDataAry by reference. Two values are equal only if they point to the same list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxBKEFuncInfo arg1, ChxBKEFuncInfo arg2)
        {
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxBKEFuncInfo arg1, ChxBKEFuncInfo arg2)
        {
            return !arg1.Equals(arg2);
        }

        private string tagName;

        private string inst;

        private int chkNo;

        private int blockKind;

        private int dtlEdit;

        private string csSrc;

        private List<ChxBKEFuncData> funcDataAry;
    }
}
