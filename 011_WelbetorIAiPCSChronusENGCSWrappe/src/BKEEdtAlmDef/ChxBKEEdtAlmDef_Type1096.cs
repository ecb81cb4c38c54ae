/*
 * Defines sequential structs for an alarm priority color table that nest through fixed-size
 * arrays. The outer struct holds 16 table entries, and each entry holds 26 base units. A base unit
 * is three 16-bit values (color, priority, default color) plus two reserved bytes. The MarshalAs
 * SizeConst values fix those counts in the marshaled layout, whatever arrays are assigned through
 * the public setters.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEEdtAlmDef
{
	/// <summary>
	/// アラームプロパティリスト要素
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct ChxBKEAlmBaseUnit
	{
		private UInt16 color;
		/// <summary>
		/// 色
		/// </summary>
		public UInt16 Color
		{
			get { return this.color; }
			set { this.color = value; }
		}
		private UInt16 priority;
		/// <summary>
		/// 優先度
		/// </summary>
		public UInt16 Priority
		{
			get { return this.priority; }
			set { this.priority = value; }
		}
		private UInt16 defColor;
		/// <summary>
		/// デフォルト色
		/// </summary>
		public UInt16 DefColor
		{
			get { return this.defColor; }
			set { this.defColor = value; }
		}
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		internal byte[] reserved;
		/// <summary>
		/// 予約
		/// </summary>
		public byte[] Reserved
		{
			// Returns a new two-byte copy, so changing the returned array leaves the struct's
			// bytes unchanged.
			get
			{
				byte[] ret = new byte[2];
				for (int i = 0; i < 2; i++)
				{
					ret[i] = this.reserved[i];
				}
				return ret;
			}
			set
			{
				// Replaces the buffer with two zero bytes before copying. A null value leaves both
				// bytes zero, and longer input is cut to two bytes: {5,6,7} stores {5,6}, while
				// {9} stores {9,0}.
				this.reserved = new byte[2];
				if (value != null)
				{
					int max = Math.Min(value.Length, 2);
					for (int i = 0; i < max; i++)
					{
						this.reserved[i] = value[i];
					}
				}
			}
		}
	}
	/// <summary>
	/// アラームプロパティリスト要素
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct ChxBKEAlmProcTbl
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
		private ChxBKEAlmBaseUnit[] almBaseUnit;
		public ChxBKEAlmBaseUnit[] AlmBaseUnit
		{
			get { return this.almBaseUnit; }
			set { this.almBaseUnit = value; }
		}
	}
	/// <summary>
	/// アラーム優先度色テーブル（スレッドブロック要素）
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct ChxBKEAlarmProcTbl
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		private ChxBKEAlmProcTbl[] arrayProc;
		/// <summary>
		/// アラームプロパティリスト要素のリスト
		/// </summary>
		public ChxBKEAlmProcTbl[] ArrayProc
		{
			get { return this.arrayProc; }
			set { this.arrayProc = value; }
		}
	}
}
