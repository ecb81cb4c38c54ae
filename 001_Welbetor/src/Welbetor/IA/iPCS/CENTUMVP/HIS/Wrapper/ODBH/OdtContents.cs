/*
 * Models one native contents entry as a marshalable struct: a 4-byte item field, which the
 * MarshalAs attribute lays out as an inline array, followed by offset, element count and element
 * size as plain uints. The Item property converts between that byte buffer and a string through
 * DataMarshal. Equals and GetHashCode both work on the same decoded text, so two values that
 * compare equal also hash alike. A default instance has a null item array, which Item reports as
 * null and GetHashCode counts as 0.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// C++のODBHのコンテンツ構造体を模擬する構造体です。
    /// </summary>
    public struct OdtContents
    {
        /// <summary>
        /// 各データの情報を識別するための文字列を格納する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal byte[] item;
        /// <summary>
        /// 各データのファイル先頭からのオフセットバイト数を格納する変数
        /// </summary>
        private uint offset;
        /// <summary>
        /// 各データの要素数を格納する変数
        /// </summary>
        private uint number;
        /// <summary>
        /// 各データの要素の大きさをバイト数で格納する変数
        /// </summary>
        private uint pitch;

        /// <summary>
        /// 各データの情報を識別するための文字列を、アンマネージコードへ渡せるような
        /// データ構造である、バイト配列型の変数から変換して取得/設定します。
        /// </summary>
        public string Item
        {
            get
            {
                // The field is read into a local and tested for null because a default-constructed
                // struct never allocated the array.
                byte[] buffer = this.item;
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // Each set allocates a new 4-byte buffer, matching the SizeConst the marshaler
                // expects, so an earlier copy of the struct keeps its old array rather than seeing
                // the new text.
                this.item = new byte[4];
                DataMarshal.StringToByteArray(value, this.item);
            }
        }

        /// <summary>
        ///  各データのファイル先頭からのオフセットバイト数を取得/設定します。
        /// </summary>
        public uint Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        /// <summary>
        /// 各データの要素数を格納する変数を取得/設定します。
        /// </summary>
        public uint Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        /// <summary>
        /// 各データの要素の大きさをバイト数を取得/設定します。
        /// </summary>
        public uint Pitch
        {
            get
            {
                return pitch;
            }
            set
            {
                pitch = value;
            }
        }

        /// <summary>
        /// ハッシュコードを取得します。
        /// Object.GetHashCode メソッドをオーバーライドします。
        /// </summary>
        public override int GetHashCode()
        {
            // A null item contributes 0, so a default value hashes to the XOR of its three numeric
            // fields alone.
            int name = 0;
            if (this.item != null)
            {
                name = DataMarshal.ByteArrayToString(this.item).GetHashCode();
            }

            // The fields are combined with XOR, so the result does not depend on field order and
            // two fields holding the same value cancel each other out of the hash.
            return this.offset.GetHashCode() ^
                this.number.GetHashCode() ^
                this.pitch.GetHashCode() ^
                name;
        }

        /// <summary>
        /// 値が等しいかどうかを判定します。
        /// Object.Equals メソッドをオーバーライドします。
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and any boxed value of another type are unequal.
            if (!(obj is OdtContents))
            {
                return false;
            }

            // The item is compared by its decoded text, as in GetHashCode.
            OdtContents other = (OdtContents)obj;
            // A null item on either side decodes to null, so it matches only another null item.
            return this.Item == other.Item &&
                this.offset == other.offset &&
                this.number == other.number &&
                this.pitch == other.pitch;
        }

        /// <summary>
        /// ==演算子のオーバーロード
        /// </summary>
        public static bool operator ==(OdtContents arg1, OdtContents arg2)
        {
            // Uses Equals, which compares the item by its text.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// ！＝演算子のオーバーロード
        /// </summary>
        public static bool operator !=(OdtContents arg1, OdtContents arg2)
        {
            // Negates Equals, so != is always the exact complement of ==.
            return !arg1.Equals(arg2);
        }
    }
}
