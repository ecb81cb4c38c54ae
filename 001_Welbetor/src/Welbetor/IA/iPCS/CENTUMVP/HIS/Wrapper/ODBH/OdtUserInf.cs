/*
 * Mirrors the native user-information record. The login name (16 bytes), initials (32), access ID
 * (2) and aux3D (2) are held as byte arrays sized by MarshalAs, alongside scalars for logout time
 * and mode, the user and group numbers, and several byte flags. Each array is exposed as a string
 * converted through DataMarshal, and every set allocates a fresh array at the declared size.
 * Equals compares those four strings first, then copies the arrays onto its local copy so that
 * ValueType.Equals decides only on the scalars. GetHashCode hashes the decoded strings and all
 * seven scalars, matching what Equals compares.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    ///  C++のODBHのユーザー情報構造体を模擬する構造体です。
    /// </summary>
    public struct OdtUserInf
    {
        /// <summary>
        /// 'OdbhOp' モジュールで使用する、ログイン・ユーザー名称を格納する変数
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] loginName;
        /// <summary>
        /// .odfファイルに記録されたオフライン・ツールにおけるユーザーのイニシャルを格納する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] initials;
        /// <summary>
        /// オフライン・ツール用のログアウト時刻を格納する変数
        /// </summary>
        private uint logoutTime;
        /// <summary>
        /// ユーザー別のアクセス権の情報。
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        internal byte[] accessId;
        /// <summary>
        /// ユーザーがログインをキャンセルできるように、ログイン・パスワードが正しく入力されていない場合にTRUEを格納する変数
        /// </summary>
        private byte userOutPasswd;
        /// <summary>
        /// オフライン・ツール用のログアウトの要因を格納する変数
        /// </summary>
        private byte logoutMode;
        /// <summary>
        /// ユーザー番号を格納する変数
        /// </summary>
        private ushort userNo;
        /// <summary>
        /// ユーザー事前定義グループ番号を格納する変数
        /// </summary>
        private ushort userGrpNo;
        /// <summary>
        /// ユーザーが登録済み且つログイン可能な場合にTRUEを格納する変数
        /// </summary>
        private byte userOk;
        /// <summary>
        /// パスワードを元の空白に戻す場合にTURUEを格納する変数
        /// </summary>
        private byte resetPassword;
        /// <summary>
        /// 8バイト境界に使っていない領域を配置する配列
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private byte[] aux3D;

        /// <summary>
        /// ログイン・ユーザー名称を、アンマネージコードへ渡せるような
        /// データ構造である、バイト配列型の変数から変換して取得/設定します。
        /// </summary>
        public string LoginName
        {
            get
            {
                byte[] buffer = this.loginName;
                // Null until the field is set, as in a default-constructed record.
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // A new 16-byte buffer, matching the SizeConst, is allocated on each set, so an
                // earlier copy of the struct keeps the old name.
                this.loginName = new byte[16];
                DataMarshal.StringToByteArray(value, this.loginName);
            }
        }

        /// <summary>
        /// イニシャルを、アンマネージコードへ渡せるようなデータ構造である、
        /// バイト配列型の変数から変換して取得/設定します。
        /// 設定する場合は、C++と同一のサイズで、領域を確保します。
        /// </summary>
        public string Initials
        {
            get
            {
                byte[] buffer = this.initials;
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // 32 bytes, the SizeConst of initials, allocated anew on each set.
                this.initials = new byte[32];
                DataMarshal.StringToByteArray(value, this.initials);
            }
        }

        /// <summary>
        /// ログアウト時刻を取得/設定します。
        /// </summary>
        public uint LogoutTime
        {
            get
            {
                return logoutTime;
            }
            set
            {
                logoutTime = value;
            }
        }

        /// <summary>
        /// アクセス権を、アンマネージコードへ渡せるようなデータ構造である、
        /// バイト配列型の変数から変換して取得/設定します。
        /// 設定する場合は、C++と同一のサイズで、領域を確保します。
        /// </summary>
        public string AccessId
        {
            get
            {
                byte[] buffer = this.accessId;
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // accessId is a 2-byte array that is read and written as text through DataMarshal,
                // not as numbers.
                this.accessId = new byte[2];
                DataMarshal.StringToByteArray(value, this.accessId);
            }
        }

        /// <summary>
        /// ログイン時パスワードのチェックに失敗してユーザがログインをキャンセルできるように、
        /// ログインパスワードが正しく入力できなかった場合にTRUEを取得/設定します。
        /// </summary>
        public byte UserOutPasswd
        {
            get
            {
                return userOutPasswd;
            }
            set
            {
                userOutPasswd = value;
            }
        }

        /// <summary>
        /// オフラインツールのログアウト時のログアウトモードを取得/設定します。
        /// ログアウトモードの意味は、「ODBH_LOGOUT_MODE_*」の定数値で指定。
        /// </summary>
        public byte LogoutMode
        {
            get
            {
                return logoutMode;
            }
            set
            {
                logoutMode = value;
            }
        }

        /// <summary>
        /// 対象ユーザーのユーザー番号を取得/設定します。
        /// </summary>
        public ushort UserNo
        {
            get
            {
                return userNo;
            }
            set
            {
                userNo = value;
            }
        }

        /// <summary>
        /// 対象ユーザーのGroup番号を取得/設定します。
        /// </summary>
        public ushort UserGrpNo
        {
            get
            {
                return userGrpNo;
            }
            set
            {
                userGrpNo = value;
            }
        }

        /// <summary>
        /// 対象ユーザーが登録済みで且つログイン可能であれば、TRUEを取得/設定します。
        /// </summary>
        public byte UserOk
        {
            get
            {
                return userOk;
            }
            set
            {
                userOk = value;
            }
        }

        /// <summary>
        /// パスワードを空白に戻す場合にTRUEを取得/設定します。
        /// </summary>
        public byte ResetPassword
        {
            get
            {
                return resetPassword;
            }
            set
            {
                resetPassword = value;
            }
        }

        /// <summary>
        /// 8バイト境界に使っていない領域を取得/設定します。
        /// アンマネージコードへ渡せるようなデータ構造である、
        /// バイト配列型の変数から変換して取得/設定します。
        /// </summary>
        public string Aux3D
        {
            get
            {
                byte[] buffer = this.aux3D;
                return buffer != null ? DataMarshal.ByteArrayToString(buffer) : null;
            }
            set
            {
                // aux3D is likewise a 2-byte array exposed as text, and it takes part in Equals
                // and GetHashCode like the named fields.
                this.aux3D = new byte[2];
                DataMarshal.StringToByteArray(value, this.aux3D);
            }
        }

        /// <summary>
        /// ハッシュコードを取得します。
        /// Object.GetHashCode メソッドをオーバーライドします。
        /// </summary>
        public override int GetHashCode()
        {
            // Each array field adds the hash of its decoded text, or 0 when its array is null,
            // matching the decoded strings that Equals compares.
            int access = 0;
            if (this.accessId != null)
            {
                access = DataMarshal.ByteArrayToString(this.accessId).GetHashCode();
            }

            int aux = 0;
            if (this.aux3D != null)
            {
                aux = DataMarshal.ByteArrayToString(this.aux3D).GetHashCode();
            }

            int initial = 0;
            if (this.initials != null)
            {
                initial = DataMarshal.ByteArrayToString(this.initials).GetHashCode();
            }

            int login = 0;
            if (this.loginName != null)
            {
                login = DataMarshal.ByteArrayToString(this.loginName).GetHashCode();
            }

            // All seven scalar fields and the four decoded strings are combined with XOR, so field
            // order does not affect the result.
            return this.logoutTime.GetHashCode() ^
                this.userOutPasswd.GetHashCode() ^
                this.logoutMode.GetHashCode() ^
                this.userNo.GetHashCode() ^
                this.userGrpNo.GetHashCode() ^
                this.userOk.GetHashCode() ^
                this.resetPassword.GetHashCode() ^
                login ^ initial ^ aux ^ access;
        }

        /// <summary>
        /// 値が等しいかどうかを判定します。
        /// Object.Equals メソッドをオーバーライドします。
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and any boxed value of another type are unequal.
            if (!(obj is OdtUserInf))
            {
                return false;
            }

            // Array fields compare by their decoded text, as in GetHashCode; the copy then takes
            // these arrays, so ValueType.Equals compares the other fields.
            OdtUserInf other = (OdtUserInf)obj;
            // Because the comparison goes through the properties, separate array instances that
            // decode to the same text count as equal.
            if (this.LoginName != other.LoginName || this.Initials != other.Initials ||
                this.AccessId != other.AccessId || this.Aux3D != other.Aux3D)
            {
                return false;
            }

            // other is an unboxed local copy, so the caller's value is left unchanged. Without
            // these assignments, ValueType.Equals would compare the arrays by reference and report
            // two identical but separately built records as unequal.
            other.loginName = this.loginName;
            other.initials = this.initials;
            other.accessId = this.accessId;
            other.aux3D = this.aux3D;
            // At this point ValueType.Equals decides only on logoutTime, the flag bytes,
            // logoutMode, userNo and userGrpNo.
            return base.Equals(other);
        }

        /// <summary>
        /// ==演算子のオーバーロード
        /// </summary>
        public static bool operator ==(OdtUserInf arg1, OdtUserInf arg2)
        {
            // Uses Equals, which compares the byte arrays by their text.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// ！＝演算子のオーバーロード
        /// </summary>
        public static bool operator !=(OdtUserInf arg1, OdtUserInf arg2)
        {
            // Negates Equals, so != is always the exact complement of ==.
            return !arg1.Equals(arg2);
        }
    }
}
