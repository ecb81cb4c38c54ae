/*
 * Holds one node of a tag hierarchy as plain fields: its own ID, name, long name and comment, five
 * byte-sized type and flag values, the IDs of its parent, first child and next sibling, and two
 * content IDs. Nodes refer to each other by numeric ID rather than by reference, so copying the
 * struct copies only numbers and string references. Unlike the byte-array structs, it keeps
 * strings directly; the setters accept at most 16 characters for names and 80 for the comment and
 * store an empty string otherwise. There is no Equals override, so == and != rely on
 * ValueType.Equals over every field, and GetHashCode hashes those same fields.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    ///  C++のODBHのタグ階層情報ノード構造体を模擬する構造体です。
    /// </summary>
    public struct OdtTagHierNodeInfo
    {
        /// <summary>
        /// 自分のタグ階層番号
        /// </summary>
        private uint tagHierID;
        /// <summary>
        /// 自分のタグ階層名称
        /// </summary>
        private string tagHierName;
        /// <summary>
        /// 自分のロングネーム
        /// </summary>
        private string longName;
        /// <summary>
        /// 自分へのコメント
        /// </summary>
        private string comment;

        /// <summary>
        /// 自分のタグ階層番号(960以降)
        /// </summary>
        private byte tagHierNo;
        /// <summary>
        /// 自分のタグ階層タイプ
        /// </summary>
        private byte tagHierType;
        /// <summary>
        /// 構成要素タイプ
        /// </summary>
        private byte elemType2;
        /// <summary>
        /// TRUE:ビューを持っている、FALSE:ビューを持っていない。
        /// </summary>
        private byte hasView;
        /// <summary>
        /// インスタンスタイプ
        /// </summary>
        private byte instType;

        /// <summary>
        /// 親のタグ階層番号
        /// </summary>
        private uint parentTagHierID;
        /// <summary>
        /// 最初の子のタグ階層番号
        /// </summary>
        private uint childTagHierID;
        /// <summary>
        /// 次の兄弟のタグ階層番号
        /// </summary>
        private uint siblingTagHierID;
        /// <summary>
        /// タグ階層の場合は、親DGC番号、タグの場合は、タグ番号
        /// </summary>
        private uint contentsID;
        /// <summary>
        /// インスタンスの場合のみ、エレメントタグ番号
        /// </summary>
        private uint contentsID2;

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
                // The field is cleared first, so a rejected value does not leave the old name in
                // place. For example, a 17-character name leaves TagHierName as string.Empty,
                // neither truncated nor the previous value.
                this.tagHierName = string.Empty;
                // value.Length is read without a null check, so assigning null throws a
                // NullReferenceException after the field has already been cleared.
                if (value.Length <= 16)
                {
                    this.tagHierName = value;
                }
            }
        }

        /// <summary>
        /// HisUtilの自分のロングネームを取得/設定します。
        /// </summary>
        public string LongName
        {
            get
            {
                return this.longName;
            }
            set
            {
                // Follows the same rule as TagHierName: up to 16 characters are stored as given,
                // and anything longer becomes string.Empty.
                this.longName = string.Empty;
                if (value.Length <= 16)
                {
                    this.longName = value;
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
                // A comment of up to 80 characters is kept, while an 81-character comment is
                // replaced by string.Empty.
                this.comment = string.Empty;
                if (value.Length <= 80)
                {
                    this.comment = value;
                }
            }
        }

        /// <summary>
        /// HisUtilの自分のタグ階層番号(960以降)を取得/設定します。
        /// </summary>
        public byte TagHierNo
        {
            get
            {
                return this.tagHierNo;
            }
            set
            {
                this.tagHierNo = value;
            }
        }

        /// <summary>
        /// HisUtilの自分のタグ階層タイプを取得/設定します。
        /// </summary>
        public byte TagHierType
        {
            get
            {
                return this.tagHierType;
            }
            set
            {
                this.tagHierType = value;
            }
        }

        /// <summary>
        /// HisUtilの構成要素を取得/設定します。
        /// </summary>
        public byte ElemType2
        {
            get
            {
                return this.elemType2;
            }
            set
            {
                this.elemType2 = value;
            }
        }

        /// <summary>
        /// HisUtilの持っているビューの有無を取得/設定します。
        /// 存在するならTRUE、存在しないならFALSEになる。
        /// </summary>
        public byte HasView
        {
            get
            {
                return this.hasView;
            }
            set
            {
                this.hasView = value;
            }
        }

        /// <summary>
        /// HisUtilのインスタンスタイプを取得/設定します。
        /// </summary>
        public byte InstType
        {
            get
            {
                return this.instType;
            }
            set
            {
                this.instType = value;
            }
        }

        /// <summary>
        /// HisUtilの親のタグ階層番号を取得/設定します。
        /// </summary>
        public uint ParentTagHierID
        {
            get
            {
                return this.parentTagHierID;
            }
            set
            {
                this.parentTagHierID = value;
            }
        }

        /// <summary>
        /// HisUtilの最初の子のタグ階層番号を取得/設定します。
        /// </summary>
        public uint ChildTagHierID
        {
            get
            {
                return this.childTagHierID;
            }
            set
            {
                this.childTagHierID = value;
            }
        }

        /// <summary>
        /// HisUtilの次の兄弟のタグ階層番号を取得/設定します。
        /// </summary>
        public uint SiblingTagHierID
        {
            get
            {
                return this.siblingTagHierID;
            }
            set
            {
                this.siblingTagHierID = value;
            }
        }

        /// <summary>
        /// HisUtilのタグ階層の場合は、親DGC番号、タグの場合は、タグ番号を取得/設定します。
        /// </summary>
        public uint ContentsID
        {
            get
            {
                return this.contentsID;
            }
            set
            {
                this.contentsID = value;
            }
        }

        /// <summary>
        /// HisUtilの（タグ階層がインスタンスの場合）エレメントタグ番号を取得/設定します。
        /// </summary>
        public uint ContentsID2
        {
            get
            {
                return this.contentsID2;
            }
            set
            {
                this.contentsID2 = value;
            }
        }

        /// <summary>
        /// ハッシュコードを取得します。
        /// Object.GetHashCode メソッドをオーバーライドします。
        /// </summary>
        public override int GetHashCode()
        {
            // Each string adds its own hash, or 0 if null. A default instance has null strings,
            // whereas any assignment through a setter stores at least string.Empty, so under
            // Equals a node whose name was never assigned differs from one given an empty or
            // overlong name.
            int name = 0;
            if (this.tagHierName != null)
            {
                name = this.tagHierName.GetHashCode();
            }

            int longname = 0;
            if (this.longName != null)
            {
                longname = this.longName.GetHashCode();
            }

            int comment = 0;
            if (this.comment != null)
            {
                comment = this.comment.GetHashCode();
            }

            // The hash covers exactly the fields that ValueType.Equals compares, combined with
            // XOR, so equal nodes hash alike.
            return this.tagHierID.GetHashCode() ^
                this.tagHierNo.GetHashCode() ^
                this.tagHierType.GetHashCode() ^
                this.elemType2.GetHashCode() ^
                this.hasView.GetHashCode() ^
                this.instType.GetHashCode() ^
                this.parentTagHierID.GetHashCode() ^
                this.childTagHierID.GetHashCode() ^
                this.siblingTagHierID.GetHashCode() ^
                this.contentsID.GetHashCode() ^
                this.contentsID2.GetHashCode() ^
                comment ^ longname ^ name;
        }

        /// <summary>
        /// ==演算子のオーバーロード
        /// </summary>
        public static bool operator ==(OdtTagHierNodeInfo arg1, OdtTagHierNodeInfo arg2)
        {
            // With no Equals override, this call boxes both values and uses ValueType.Equals,
            // which compares every field, including the strings by value.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// ！＝演算子のオーバーロード
        /// </summary>
        public static bool operator !=(OdtTagHierNodeInfo arg1, OdtTagHierNodeInfo arg2)
        {
            // Negates the same comparison, so != is always the complement of ==.
            return !arg1.Equals(arg2);
        }
    }
}
