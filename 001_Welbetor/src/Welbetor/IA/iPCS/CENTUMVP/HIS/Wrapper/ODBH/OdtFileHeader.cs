/*
 * Mirrors the native header of an ODT file as a marshalable struct. Fixed-size byte arrays hold
 * the file, project, station and file-type names, alongside version bytes for the creating and
 * modifying tool, reserved padding, an item count, two time stamps and a 28-entry table of
 * OdtContents. The string properties convert these arrays through DataMarshal and allocate them at
 * the sizes declared in the MarshalAs attributes. Equals compares the text fields by decoded value
 * and the remaining arrays by content, then lets ValueType.Equals handle the scalar fields.
 * GetHashCode hashes only a subset of what Equals compares, so equal headers still hash alike.
 */
using System;
using System.Collections;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// C++のODBHのヘッダ情報構造体を模擬する構造体です。
    /// </summary>
    public struct OdtFileHeader
    {
        /// <summary>
        /// 生成時のファイル名を格納する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        internal byte[] fileName;
        /// <summary>
        ///  編集作業者名を格納する変数
        /// </summary>
        private uint editorID;
        /// <summary>
        /// 元となったプロジェクト名を格納する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] proName;
        /// <summary>
        /// 元となったステーション名を格納する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] stnName;
        /// <summary>
        /// 生成時のツールのサブリビジョンを格納する変数
        /// </summary>
        private byte createSubRevision;
        /// <summary>
        /// 生成時のツールのリビジョンを格納する変数
        /// </summary>
        private byte createRevision;
        /// <summary>
        /// 生成時のツールのバージョンを格納する変数
        /// </summary>
        private byte createVersion;
        /// <summary>
        /// 予約フィールド
        /// </summary>
        private byte reserved1;
        /// <summary>
        /// オフライン・ツールの最後で使用したファイルの変更を行ったツールのサブリビジョンを格納する変数
        /// </summary>
        private byte modifySubRevision;
        /// <summary>
        /// オフライン・ツールの最後で使用したファイルの変更を行ったツールのリビジョンを格納する変数
        /// </summary>
        private byte modifyRevision;
        /// <summary>
        /// オフライン・ツールの最後で使用したファイルの変更を行ったツールのバージョンを格納する変数
        /// </summary>
        private byte modifyVersion;
        /// <summary>
        /// 予約フィールド
        /// </summary>
        private byte reserved2;
        /// <summary>
        /// データファイルのフォーマットレビジョンを格納する変数
        /// </summary>
        private byte fileFormatRevision;
        /// <summary>
        /// 予約フィールド
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        private byte[] reserved3;
        /// <summary>
        /// ヘッダ部分以降のデータの個数を格納する変数
        /// </summary>
        private uint itemNumber;
        /// <summary>
        /// 処理されたソースファイルの修正時刻を格納する変数
        /// </summary>
        private uint srcTime;
        /// <summary>
        /// ODTファイルの書き込み時刻を格納する変数
        /// </summary>
        private uint objTime;
        /// <summary>
        /// オフライン・ツールの作業区分を格納する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] fileType;
        /// <summary>
        /// ヘッダ部分以降の各データの位置と大きさの情報を格納する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        private OdtContents[] contents;

        /// <summary>
        /// 生成時のファイル名を格納する配列を、
        /// アンマネージコードへ渡せるようなデータ構造である、
        /// バイト配列型の変数から変換して取得/設定します。
        /// </summary>
        public string FileName
        {
            get
            {
                byte[] buffer = this.fileName;
                // Null when the field was never set, as in a default-constructed header.
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // 12 matches the SizeConst of fileName, and the array is replaced on every set, so
                // copies of the struct made before the set keep the previous name.
                this.fileName = new byte[12];
                DataMarshal.StringToByteArray(value, this.fileName);
            }
        }

        /// <summary>
        /// 編集作業者名を取得/設定します。
        /// </summary>
        public uint EditorID
        {
            get
            {
                return editorID;
            }
            set
            {
                editorID = value;
            }
        }

        /// <summary>
        /// 元となったプロジェクト名を取得/設定します。
        /// アンマネージコードへ渡せるようなデータ構造である、
        /// バイト配列型の変数から変換して取得/設定します。
        /// </summary>
        public string ProName
        {
            get
            {
                byte[] buffer = this.proName;
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // An 8-byte buffer, the SizeConst of proName, is allocated anew on each set.
                this.proName = new byte[8];
                DataMarshal.StringToByteArray(value, this.proName);
            }
        }

        /// <summary>
        /// 元となったステーション名を取得/設定します。
        /// アンマネージコードへ渡せるようなデータ構造である、
        /// バイト配列型の変数から変換して取得/設定します。
        /// </summary>
        public string StnName
        {
            get
            {
                byte[] buffer = this.stnName;
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // stnName follows the same rule as proName, with a fresh 8-byte buffer on each
                // set.
                this.stnName = new byte[8];
                DataMarshal.StringToByteArray(value, this.stnName);
            }
        }

        /// <summary>
        /// 生成時のツールのサブリビジョンを取得/設定します。
        /// </summary>
        public byte CreateSubRevision
        {
            get
            {
                return createSubRevision;
            }
            set
            {
                createSubRevision = value;
            }
        }

        /// <summary>
        /// 生成時のツールのリビジョンを取得/設定します。
        /// </summary>
        public byte CreateRevision
        {
            get
            {
                return createRevision;
            }
            set
            {
                createRevision = value;
            }
        }

        /// <summary>
        /// 生成時のツールのバージョンを取得/設定します。
        /// </summary>
        public byte CreateVersion
        {
            get
            {
                return createVersion;
            }
            set
            {
                createVersion = value;
            }
        }

        /// <summary>
        /// オフライン・ツールの最後で使用したファイルの変更を行ったツールのサブリビジョンを
        /// 取得/設定します。
        /// </summary>
        public byte ModifySubRevision
        {
            get
            {
                return modifySubRevision;
            }
            set
            {
                modifySubRevision = value;
            }
        }

        /// <summary>
        /// オフライン・ツールの最後で使用したファイルの変更を行ったツールのリビジョンを
        /// 取得/設定します。
        /// </summary>
        public byte ModifyRevision
        {
            get
            {
                return modifyRevision;
            }
            set
            {
                modifyRevision = value;
            }
        }

        /// <summary>
        /// オフライン・ツールの最後で使用したファイルの変更を行ったツールのバージョンを
        /// 取得/設定します。
        /// </summary>
        public byte ModifyVersion
        {
            get
            {
                return modifyVersion;
            }
            set
            {
                modifyVersion = value;
            }
        }

        /// <summary>
        /// データファイルのフォーマットレビジョンを取得/設定します。
        /// </summary>
        public byte FileFormatRevision
        {
            get
            {
                return fileFormatRevision;
            }
            set
            {
                fileFormatRevision = value;
            }
        }

        /// <summary>
        /// ヘッダ部分以降のデータの個数を取得/設定します。
        /// </summary>
        public uint ItemNumber
        {
            get
            {
                return itemNumber;
            }
            set
            {
                itemNumber = value;
            }
        }

        /// <summary>
        /// 処理されたソースファイルの修正時刻を取得/設定します。
        /// </summary>
        public uint SrcTime
        {
            get
            {
                return srcTime;
            }
            set
            {
                srcTime = value;
            }
        }

        /// <summary>
        /// ODTファイルの書き込み時刻を取得/設定します。
        /// </summary>
        public uint ObjTime
        {
            get
            {
                return objTime;
            }
            set
            {
                objTime = value;
            }
        }

        /// <summary>
        /// オフライン・ツールの作業区分を取得/設定します。
        /// </summary>
        public string FileType
        {
            get
            {
                byte[] buffer = this.fileType;
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // fileType also gets a fresh 8-byte buffer matching its SizeConst.
                this.fileType = new byte[8];
                DataMarshal.StringToByteArray(value, this.fileType);
            }
        }

        /// <summary>
        /// ヘッダ部分以降の各データの位置と大きさの情報を取得/設定します。
        /// </summary>
        public OdtContents[] Contents
        {
            get
            {
                // Returns the stored array reference itself, so changing an element through one
                // copy of the header changes it for every copy that shares that array.
                return this.contents;
            }
            set
            {
                // Stores the caller's array reference without copying it.
                this.contents = value;
            }
        }

        /// <summary>
        /// ハッシュコードを取得します。
        /// Object.GetHashCode メソッドをオーバーライドします。
        /// </summary>
        public override int GetHashCode()
        {
            // Each name field adds the hash of its decoded text, or 0 when its array is null,
            // which matches the text comparison done in Equals.
            int file = 0;
            if (this.fileName != null)
            {
                file = DataMarshal.ByteArrayToString(this.fileName).GetHashCode();
            }

            int pro = 0;
            if (this.proName != null)
            {
                pro = DataMarshal.ByteArrayToString(this.proName).GetHashCode();
            }

            int stn = 0;
            if (this.stnName != null)
            {
                stn = DataMarshal.ByteArrayToString(this.stnName).GetHashCode();
            }

            int type = 0;
            if (this.fileType != null)
            {
                type = DataMarshal.ByteArrayToString(this.fileType).GetHashCode();
            }

            // reserved1, reserved2, reserved3 and contents are left out of the hash. Because
            // Equals also compares them, equal headers still hash alike, and headers that differ
            // only in those fields collide.
            return this.editorID.GetHashCode() ^
                this.createSubRevision.GetHashCode() ^
                this.createRevision.GetHashCode() ^
                this.createVersion.GetHashCode() ^
                this.modifySubRevision.GetHashCode() ^
                this.modifyRevision.GetHashCode() ^
                this.modifyVersion.GetHashCode() ^
                this.fileFormatRevision.GetHashCode() ^
                this.itemNumber.GetHashCode() ^
                this.srcTime.GetHashCode() ^
                this.objTime.GetHashCode() ^
                type ^ stn ^ pro ^ file;
        }

        /// <summary>
        /// 値が等しいかどうかを判定します。
        /// Object.Equals メソッドをオーバーライドします。
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and any boxed value of another type return false.
            if (!(obj is OdtFileHeader))
            {
                return false;
            }

            // Text fields compare by their decoded text, as in GetHashCode, and the reserved bytes
            // and the contents table by content.
            OdtFileHeader other = (OdtFileHeader)obj;
            // StructuralEqualityComparer treats two null arrays as equal and a null array against
            // a non-null one as unequal. For contents it compares element by element using
            // OdtContents.Equals, so entries match on item text, offset, number and pitch.
            if (this.FileName != other.FileName || this.ProName != other.ProName ||
                this.StnName != other.StnName || this.FileType != other.FileType ||
                !StructuralComparisons.StructuralEqualityComparer.Equals(this.reserved3, other.reserved3) ||
                !StructuralComparisons.StructuralEqualityComparer.Equals(this.contents, other.contents))
            {
                return false;
            }

            // The copy takes these arrays, so ValueType.Equals compares the other fields.
            other.fileName = this.fileName;
            other.proName = this.proName;
            other.stnName = this.stnName;
            other.fileType = this.fileType;
            other.reserved3 = this.reserved3;
            other.contents = this.contents;
            // With the arrays now sharing references, ValueType.Equals decides on editorID, the
            // version and revision bytes, both reserved bytes, itemNumber and both times. Dropping
            // any assignment above would make headers with equal but separately allocated arrays
            // compare unequal, because ValueType.Equals compares arrays by reference.
            return base.Equals(other);
        }

        /// <summary>
        /// ==演算子のオーバーロード
        /// </summary>
        public static bool operator ==(OdtFileHeader arg1, OdtFileHeader arg2)
        {
            // Uses Equals, which compares the arrays by content.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// ！＝演算子のオーバーロード
        /// </summary>
        public static bool operator !=(OdtFileHeader arg1, OdtFileHeader arg2)
        {
            // Negates Equals, so != is always the exact complement of ==.
            return !arg1.Equals(arg2);
        }
    }
}
