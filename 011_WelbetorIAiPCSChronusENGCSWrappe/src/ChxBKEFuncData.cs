/*
 * Holds one managed copy of a native CBKEFuncData record as a mutable value type.
 * ChxBKEMfbEpa.ConvertUnManagedToManagedFuncData fills every property from fixed offsets of the
 * native record, and ChxBKEFuncInfo collects these values in its FuncDataAry list. Because it is a
 * struct, assignments copy it, but copies share the CmbDataArray list by reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// A default value has null strings, a null CmbDataArray and zero numbers. To change an element
    /// stored in a List, read it into a local, set properties and write it back, since setting a
    /// property on list[i] directly does not compile.
    /// </summary>
    public struct ChxBKEFuncData
    {
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string SubId
        {
            get
            {
                return this.subId;
            }
            set
            {
                this.subId = value;
            }
        }

        public int InputType
        {
            get
            {
                return this.inputType;
            }
            set
            {
                this.inputType = value;
            }
        }

        /// <summary>
        /// Getter and setter pass the list reference, so adding items through one copy of the
        /// struct shows up in every copy that holds the same list.
        /// </summary>
        public List<string> CmbDataArray
        {
            get
            {
                return this.cmbDataArray;
            }
            set
            {
                this.cmbDataArray = value;
            }
        }

        public int DataIndex
        {
            get
            {
                return this.dataIndex;
            }
            set
            {
                this.dataIndex = value;
            }
        }

        public int MaxLen
        {
            get
            {
                return this.maxLen;
            }
            set
            {
                this.maxLen = value;
            }
        }

        public int ChildFlg
        {
            get
            {
                return this.childFlg;
            }
            set
            {
                this.childFlg = value;
            }
        }

        public int EditChkFlg
        {
            get
            {
                return this.editChkFlg;
            }
            set
            {
                this.editChkFlg = value;
            }
        }

        public int ChkFuncNo
        {
            get
            {
                return this.chkFuncNo;
            }
            set
            {
                this.chkFuncNo = value;
            }
        }

        public string ChkFuncParam
        {
            get
            {
                return this.chkFuncParam;
            }
            set
            {
                this.chkFuncParam = value;
            }
        }

        public int CombFuncNo
        {
            get
            {
                return this.combFuncNo;
            }
            set
            {
                this.combFuncNo = value;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public string TypicalData
        {
            get
            {
                return this.typicalData;
            }
            set
            {
                this.typicalData = value;
            }
        }

        public string TypObjectData
        {
            get
            {
                return this.typObjectData;
            }
            set
            {
                this.typObjectData = value;
            }
        }

        public string ReplaceStr
        {
            get
            {
                return this.replaceStr;
            }
            set
            {
                this.replaceStr = value;
            }
        }

        public string TypComment
        {
            get
            {
                return this.typComment;
            }
            set
            {
                this.typComment = value;
            }
        }

        public int DispNo
        {
            get
            {
                return this.dispNo;
            }
            set
            {
                this.dispNo = value;
            }
        }

        /// <summary>
        /// Read from a double at offset 88 of the native record; Min comes from offset 96.
        /// </summary>
        public double Max
        {
            get
            {
                return this.max;
            }
            set
            {
                this.max = value;
            }
        }

        public double Min
        {
            get
            {
                return this.min;
            }
            set
            {
                this.min = value;
            }
        }

        public int SaveInputType
        {
            get
            {
                return this.saveInputType;
            }
            set
            {
                this.saveInputType = value;
            }
        }

        public int SubDispNo
        {
            get
            {
                return this.subDispNo;
            }
            set
            {
                this.subDispNo = value;
            }
        }

        /// <summary>
        /// Equals here is the default value-type comparison, which compares every field: strings by
        /// content and cmbDataArray by reference. Two values with equal but separate lists are
        /// therefore not equal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxBKEFuncData arg1, ChxBKEFuncData arg2)
        {
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxBKEFuncData arg1, ChxBKEFuncData arg2)
        {
            return !arg1.Equals(arg2);
        }

        /// <summary>
        /// Offsets in the native record that ConvertUnManagedToManagedFuncData reads for these
        /// fields: id 0, subId 4, inputType 8, dataIndex 32, maxLen 36, childFlg 40, editChkFlg 44,
        /// chkFuncNo 48, chkFuncParam 52, combFuncNo 56.
        /// </summary>
        private string id;

        private string subId;

        private int inputType;

        /// <summary>
        /// Filled item by item from the native array whose count sits at offset 20; a fresh list is
        /// made on each conversion.
        /// </summary>
        private List<string> cmbDataArray;

        private int dataIndex;

        private int maxLen;

        private int childFlg;

        private int editChkFlg;

        private int chkFuncNo;

        private string chkFuncParam;

        private int combFuncNo;

        /// <summary>
        /// The strings title through typComment come from offsets 60 to 76, four bytes apart.
        /// dispNo comes from 80, saveInputType from 104 and subDispNo from 108.
        /// </summary>
        private string title;

        private string typicalData;

        private string typObjectData;

        private string replaceStr;

        private string typComment;

        private int dispNo;

        private double max;

        private double min;

        private int saveInputType;

        private int subDispNo;
    }
}
