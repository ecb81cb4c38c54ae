/*
 * Holds one tag hierarchy view entry: its ID, a view-type byte, and three strings for the
 * hierarchy name, the default view's unit name and a comment. The setters keep names of up to 16
 * characters and comments of up to 80, and store string.Empty for anything longer. Equality comes
 * from ValueType.Equals through the operators, and GetHashCode combines the same five fields, so
 * equal values hash alike.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// C++のタグ階層ビュー情報構造体を模擬する構造体です。
    /// </summary>
    public struct OdtTagHierViewInfo
    {
        /// <summary>
        /// 自分のタグ階層番号
        /// </summary>
        private uint tagHierID;
        /// <summary>
        /// グループ/ダイアグラム・ビューのタイプ
        /// </summary>
        private byte viewType;
        /// <summary>
        /// 自分のタグ階層名称
        /// </summary>
        private string tagHierName;
        /// <summary>
        /// 自分へのコメント
        /// </summary>
        private string comment;
        /// <summary>
        /// カスタマイズ用デフォルトビューのユニット名
        /// </summary>
        private string tagName;

        /// <summary>
        /// HisUtilの自分のタグ階層番号を取得/設定します。
        /// </summary>
        public uint TagHierID
        {
            get
            {
                return this.tagHierID;
            }
            set
            {
                this.tagHierID = value;
            }
        }

        /// <summary>
        /// HisUtilの自分のタグ階層名称を取得/設定します。
        /// </summary>
        public string TagHierName
        {
            get
            {
                return this.tagHierName;
            }
            set
            {
                // Clearing first means a 20-character name leaves string.Empty rather than the
                // previous name. A null value throws at value.Length after that clearing.
                this.tagHierName = string.Empty;
                if (value.Length <= 16)
                {
                    this.tagHierName = value;
                }
            }
        }

        /// <summary>
        /// HisUtilのカスタマイズ用デフォルトビューのユニット名を取得/設定します。
        /// </summary>
        public string TagName
        {
            get
            {
                return this.tagName;
            }
            set
            {
                // Uses the same 16-character rule as TagHierName, with an empty string stored for
                // longer values.
                this.tagName = string.Empty;
                if (value.Length <= 16)
                {
                    this.tagName = value;
                }
            }
        }

        /// <summary>
        /// HisUtilの自分へのコメントを取得/設定します。
        /// </summary>
        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                // Comments longer than 80 characters are replaced by string.Empty, not cut short.
                this.comment = string.Empty;
                if (value.Length <= 80)
                {
                    this.comment = value;
                }
            }
        }

        /// <summary>
        /// HisUtilのグループ/ダイアグラム・ビューのタイプを取得/設定します。
        /// </summary>
        public byte ViewType
        {
            get
            {
                return this.viewType;
            }
            set
            {
                this.viewType = value;
            }
        }

        /// <summary>
        /// ハッシュコードを取得します。
        /// Object.GetHashCode メソッドをオーバーライドします。
        /// </summary>
        public override int GetHashCode()
        {
            // A null string, as in a default instance, contributes 0 to the hash.
            int name = 0;
            if (this.tagHierName != null)
            {
                name = this.tagHierName.GetHashCode();
            }

            int tagname = 0;
            if (this.tagName != null)
            {
                tagname = this.tagName.GetHashCode();
            }

            int comment = 0;
            if (this.comment != null)
            {
                comment = this.comment.GetHashCode();
            }

            return this.tagHierID.GetHashCode() ^
                this.viewType.GetHashCode() ^
                comment ^ tagname ^ name;
        }

        /// <summary>
        /// ==演算子のオーバーロード
        /// </summary>
        public static bool operator ==(OdtTagHierViewInfo arg1, OdtTagHierViewInfo arg2)
        {
            // No Equals override exists, so this uses ValueType.Equals over all five fields, with
            // the strings compared by value.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// ！＝演算子のオーバーロード
        /// </summary>
        public static bool operator !=(OdtTagHierViewInfo arg1, OdtTagHierViewInfo arg2)
        {
            return !arg1.Equals(arg2);
        }
    }
}
