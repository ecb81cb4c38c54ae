/*
 * Defines fixed-size structures that mirror a native status-name table, so that the marshaller can
 * copy them as inline byte blocks. String properties convert between .NET strings and the fixed
 * byte buffers through DataMarshal. Each setter allocates a fresh buffer of the declared size
 * before filling it, so the SizeConst lengths and the actual array lengths agree.
 */
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public struct ChxStsString
    {
        /// <summary>ステータス文字列</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] stsString;			/* IN ステータス文字列 (８バイト) */
        /// <summary>
        /// ステータス文字列
        /// </summary>
        public string StsString
        {
            get
            {
                byte[] b = this.stsString;
                // A default-constructed struct has no buffer yet, so the getter reports null
                // rather than an empty string.
                if (b == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(b);
            }
            set
            {
                // A new 8-byte array replaces any earlier buffer, so no bytes from a previous,
                // longer value remain in it.
                byte[] b = new byte[8];
                this.stsString = b;
                DataMarshal.StringToByteArray(value, b);
            }
        }
    }

    public struct ChxBKEStsNameEDFTbl
    {
        /// <summary>テーブル名称</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] stsTblName;		/* IN 名称テーブル名 (１６バイト) */
        /// <summary>10進桁数</summary>
        short digit;					/* IN 10進桁数 (２バイト) */
        /// <summary>テーブルNo</summary>
        ushort nTable;					/* IN テーブルNo． (２バイト) */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal byte[] dummy;			/* IN ダミー列 (４バイト) */
        /// <summary>
        /// Holds 33 inline ChxStsString entries of 8 bytes each, in field order after the 4-byte
        /// dummy block.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 33)]
        internal ChxStsString[] stsStringList;		/* IN ステータス文字列．/ステータス(８バイト) */

        /// <summary>
        /// テーブル名称
        /// </summary>
        public string StsTblName
        {
            get
            {
                byte[] b = this.stsTblName;
                if (b == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(b);
            }
            set
            {
                byte[] b = new byte[16];
                this.stsTblName = b;
                DataMarshal.StringToByteArray(value, b);
            }
        }
        /// <summary>10進桁数</summary>
        public short Digit { get { return this.digit; } set { this.digit = value; } }
        /// <summary>テーブルNo</summary>
        public ushort Table { get { return this.nTable; } set { this.nTable = value; } }
        /// <summary>ダミー列</summary>
        public byte[] Dummy
        {
            get
            {
                int i;
                byte[] result = new byte[4];
                for (i = 0; i < 4; i++)
                {
                    result[i] = this.dummy[i];
                }

                return result;
            }
            set
            {
                // The buffer is replaced before the null check, so assigning null leaves four zero
                // bytes.
                this.dummy = new byte[4];
                if (value == null)
                {
                    return;
                }

                int i;
                // Input is truncated or zero-padded to 4 bytes; for example, a 6-byte value copies
                // only its first 4 bytes, and a 2-byte value leaves bytes 2 and 3 as zero.
                int len = Math.Min(value.Length, 4);
                for (i = 0; i < len; i++)
                {
                    this.dummy[i] = value[i];
                }
            }
        }
        /// <summary>
        /// ステータス文字列
        /// </summary>
        public ChxStsString[] StsStringList { get { return this.stsStringList; } set { this.stsStringList = value; } }
    }
}
