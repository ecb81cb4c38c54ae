/*
 * Defines mutable value types that carry block column, limit and instance data. Each struct
 * exposes its private fields through plain get/set properties with no validation, so a default
 * instance has null lists and strings and zero numbers. ChxCBKEInstData holds a list of
 * ChxCBKEColData and a boxed ValueType, and ChxCBKELimitData lists ChxCBKELimitItem entries. Every
 * == and != defers to ValueType.Equals, which compares field by field, so list fields match only
 * when they are the same instance or both null.
 */
using System.Collections.Generic;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper {

    /// <summary>
    /// ブロックの選択肢と項目用名称の構造体
    /// </summary>
    public struct ChxCBKEColData {

        private int type;
        /// <summary>
        /// Copying the struct copies only this reference, so every copy shares one list. Adding to
        /// TitleIDAry on a copy also changes the original's list.
        /// </summary>
        private List<int> titleIDAry;
        private int dataID;
        private int dataIndex;
        private int maxLen;
        /// <summary>
        /// No relation between max and min is enforced here; both default to 0.0 and are stored
        /// exactly as set.
        /// </summary>
        private double max;
        private double min;
        private int cmbDataFnc;
        private int checkFnc;
        /// <summary>
        /// This is null until assigned, as are title and both lists, so a default instance returns
        /// null from these properties rather than an empty value.
        /// </summary>
        private string checkFncParm;
        private string title;
        private List<string> comboItem;


        /// <summary>
        /// Type プロパティの値を取得および設定します。
        /// </summary>
        public int Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }


        /// <summary>
        /// TitleIDary プロパティの値を取得および設定します。
        /// </summary>
        public List<int> TitleIDAry
        {
            // Returns the stored list itself, not a copy, so callers can change its contents
            // without going through the setter.
            get { return titleIDAry; }
            set { titleIDAry = value; }
        }


        /// <summary>
        /// DataID プロパティの値を取得および設定します。
        /// </summary>
        public int DataID
        {
            get { return dataID; }
            set { dataID = value; }
        }


        /// <summary>
        /// DataIndex プロパティの値を取得および設定します。
        /// </summary>
        public int DataIndex
        {
            get { return dataIndex; }
            set { dataIndex = value; }
        }


        /// <summary>
        /// MaxLen プロパティの値を取得および設定します。
        /// </summary>
        public int MaxLen
        {
            get { return maxLen; }
            set { maxLen = value; }
        }


        /// <summary>
        /// Max プロパティの値を取得および設定します。
        /// </summary>
        public double Max
        {
            get { return max; }
            set { max = value; }
        }


        /// <summary>
        /// Min プロパティの値を取得および設定します。
        /// </summary>
        public double Min
        {
            get { return min; }
            set { min = value; }
        }


        /// <summary>
        /// CmbDataFnc プロパティの値を取得および設定します。
        /// </summary>
        public int CmbDataFnc
        {
            get { return cmbDataFnc; }
            set { cmbDataFnc = value; }
        }


        /// <summary>
        /// CheckFnc プロパティの値を取得および設定します。
        /// </summary>
        public int CheckFnc
        {
            get { return checkFnc; }
            set { checkFnc = value; }
        }

        /// <summary>
        /// プロパティの値を取得および設定します。
        /// </summary>
        public string CheckFncParm
        {
            get { return checkFncParm; }
            set { checkFncParm = value; }
        }

        /// <summary>
        /// Title プロパティの値を取得および設定します。
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// ComboItem プロパティの値を取得および設定します。
        /// </summary>
        public List<string> ComboItem
        {
            get { return comboItem; }
            // The setter stores whatever reference it is given, including null.
            set { comboItem = value; }
        }

        /// <summary>
        /// 同値演算子です。
        /// </summary>
        /// <param name="arg1">同値比較を行なう対象です。</param>
        /// <param name="arg2">同値比較を行なう対象です。</param>
        /// <returns>同じ値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxCBKEColData arg1, ChxCBKEColData arg2)
        {
            // Equals is not overridden, so ValueType.Equals compares every field: ints and doubles
            // by value, strings by content, and the List fields by reference. For example, two
            // instances with equal numbers whose ComboItem lists hold the same strings in separate
            // List objects compare unequal; if both lists are null, they compare equal.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// 非同値演算子です。
        /// </summary>
        /// <param name="arg1">非同値比較を行なう対象です。</param>
        /// <param name="arg2">非同値比較を行なう対象です。</param>
        /// <returns>非同値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxCBKEColData arg1, ChxCBKEColData arg2)
        {
            // Negates the same field-by-field comparison, so != is always the exact opposite of
            // ==.
            return !arg1.Equals(arg2);
        }
    }

    /// <summary>
    /// ブロック詳細におけるリミットの定義名称の構造体
    /// </summary>
    public struct ChxCBKELimitItem
    {

        private string setParam;
        /// <summary>
        /// A list of IDs that is shared by reference among copies of the struct.
        /// </summary>
        private List<string> idArray;


        /// <summary>
        /// SetParam プロパティの値を取得および設定します。
        /// </summary>
        public string SetParam
        {
            get { return setParam; }
            set { setParam = value; }
        }


        /// <summary>
        /// IDArray プロパティの値を取得および設定します。
        /// </summary>
        public List<string> IDArray
        {
            get { return idArray; }
            set { idArray = value; }
        }


        /// <summary>
        /// 同値演算子です。
        /// </summary>
        /// <param name="arg1">同値比較を行なう対象です。</param>
        /// <param name="arg2">同値比較を行なう対象です。</param>
        /// <returns>同じ値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxCBKELimitItem arg1, ChxCBKELimitItem arg2)
        {
            // Two items are equal only when their SetParam strings match by content and their
            // IDArray fields refer to the same list instance or are both null.
            return arg1.Equals(arg2);
        }


        /// <summary>
        /// 非同値演算子です。
        /// </summary>
        /// <param name="arg1">非同値比較を行なう対象です。</param>
        /// <param name="arg2">非同値比較を行なう対象です。</param>
        /// <returns>非同値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxCBKELimitItem arg1, ChxCBKELimitItem arg2)
        {
            return !arg1.Equals(arg2);
        }
    }


    /// <summary>
    /// ブロック詳細におけるリミットの構造体
    /// </summary>
    public struct ChxCBKELimitData
    {

        /// <summary>
        /// Holds the limit items as struct values. Reading an element yields a copy, so setting a
        /// property on that copy leaves the stored item unchanged unless the copy is written back
        /// into the list.
        /// </summary>
        private List<ChxCBKELimitItem> limitItemPtrAry;
        private List<string> idArray;


        /// <summary>
        /// LimitItemPtrAry プロパティの値を取得および設定します。
        /// </summary>
        public List<ChxCBKELimitItem> LimitItemPtrAry
        {
            get { return limitItemPtrAry; }
            set { limitItemPtrAry = value; }
        }


        /// <summary>
        /// IDArray プロパティの値を取得および設定します。
        /// </summary>
        public List<string> IDArray
        {
            get { return idArray; }
            set { idArray = value; }
        }


        /// <summary>
        /// 同値演算子です。
        /// </summary>
        /// <param name="arg1">同値比較を行なう対象です。</param>
        /// <param name="arg2">同値比較を行なう対象です。</param>
        /// <returns>同じ値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxCBKELimitData arg1, ChxCBKELimitData arg2)
        {
            // Both fields are lists, so ValueType.Equals compares them by reference; two values
            // with equal contents in separate lists are not equal.
            return arg1.Equals(arg2);
        }


        /// <summary>
        /// 非同値演算子です。
        /// </summary>
        /// <param name="arg1">非同値比較を行なう対象です。</param>
        /// <param name="arg2">非同値比較を行なう対象です。</param>
        /// <returns>非同値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxCBKELimitData arg1, ChxCBKELimitData arg2)
        {
            return !arg1.Equals(arg2);
        }
    }


    /// <summary>
    /// ブロックケーション情報の構造体
    /// </summary>
    public struct ChxCBKEInstData
    {
        private List<string> instAry;
        /// <summary>
        /// Stored as a plain bool; the U1 attributes on its accessors mark it as a one-byte value
        /// when marshalled.
        /// </summary>
        private bool defaultInf;
        /// <summary>
        /// Column descriptions for this instance, stored as struct copies in the same way as the
        /// limit items.
        /// </summary>
        private List<ChxCBKEColData> colDataPtrAry;
        /// <summary>
        /// Typed as ValueType, so any struct assigned here is boxed. Reading it back needs a cast
        /// to the concrete struct type, and an unboxing cast to the wrong type throws
        /// InvalidCastException.
        /// </summary>
        private ValueType limitData;

        /// <summary>
        /// InstAry プロパティの値を取得および設定します。
        /// </summary>
        public List<string> InstAry
        {
            get { return instAry; }
            set { instAry = value; }
        }


        /// <summary>
        /// DefaultInf プロパティの値を取得および設定します。
        /// </summary>
        public bool DefaultInf
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return defaultInf; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { defaultInf = value; }
        }


        /// <summary>
        /// ColDataPtrAry プロパティの値を取得および設定します。
        /// </summary>
        public List<ChxCBKEColData> ColDataPtrAry
        {
            get { return colDataPtrAry; }
            set { colDataPtrAry = value; }
        }


        /// <summary>
        /// LimitData プロパティの値を取得および設定します。
        /// </summary>
        public ValueType LimitData
        {
            // Returns the boxed reference. Casting it unboxes a copy, so any changes made to that
            // copy must be assigned back through the setter.
            get { return limitData; }
            set { limitData = value; }
        }


        /// <summary>
        /// 同値演算子です。
        /// </summary>
        /// <param name="arg1">同値比較を行なう対象です。</param>
        /// <param name="arg2">同値比較を行なう対象です。</param>
        /// <returns>同じ値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxCBKEInstData arg1, ChxCBKEInstData arg2)
        {
            // Equals on the boxed LimitData runs the inner struct's own field comparison, so that
            // field compares by value rather than by box reference. The two list fields still
            // compare by reference and defaultInf by value.
            return arg1.Equals(arg2);
        }


        /// <summary>
        /// 非同値演算子です。
        /// </summary>
        /// <param name="arg1">非同値比較を行なう対象です。</param>
        /// <param name="arg2">非同値比較を行なう対象です。</param>
        /// <returns>非同値かどうか。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxCBKEInstData arg1, ChxCBKEInstData arg2)
        {
            // Returns the negation of == for every pair.
            return !arg1.Equals(arg2);
        }
    }
}
