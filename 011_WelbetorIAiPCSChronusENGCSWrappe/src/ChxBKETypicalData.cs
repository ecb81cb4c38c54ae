/*
 * Holds a set of strings and integers together with a list of ChxBKEFuncInfo values. It is the
 * outer level of three nested value types: this struct holds ChxBKEFuncInfo values, which hold
 * ChxBKEFuncData values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// In a default value the strings and FuncInfoAry are null and both integers are zero.
    /// </summary>
    public struct ChxBKETypicalData
    {
        public string TypName
        {
            get
            {
                return this.typName;
            }
            set
            {
                this.typName = value;
            }
        }

        public int SerialNo
        {
            get
            {
                return this.serialNo;
            }
            set
            {
                this.serialNo = value;
            }
        }

        public string TypObjName
        {
            get
            {
                return this.typObjName;
            }
            set
            {
                this.typObjName = value;
            }
        }

        public string DrwTYPI
        {
            get
            {
                return this.drwTYPI;
            }
            set
            {
                this.drwTYPI = value;
            }
        }

        /// <summary>
        /// Because the elements are structs, edit one by copying list[i] to a local, changing it
        /// and storing it back. All copies of this struct share the list.
        /// </summary>
        public List<ChxBKEFuncInfo> FuncInfoAry
        {
            get
            {
                return this.funcInfoAry;
            }
            set
            {
                this.funcInfoAry = value;
            }
        }

        public int NeedUpdate
        {
            get
            {
                return this.needUpdate;
            }
            set
            {
                this.needUpdate = value;
            }
        }

        /// <summary>
        /// Uses default value-type equality: typName, typObjName and drwTYPI compare by content,
        /// serialNo and needUpdate by value, and funcInfoAry by reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxBKETypicalData arg1, ChxBKETypicalData arg2)
        {
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxBKETypicalData arg1, ChxBKETypicalData arg2)
        {
            return !arg1.Equals(arg2);
        }

        private string typName;

        private int serialNo;

        private string typObjName;

        private string drwTYPI;

        private List<ChxBKEFuncInfo> funcInfoAry;

        private int needUpdate;
    }
}
