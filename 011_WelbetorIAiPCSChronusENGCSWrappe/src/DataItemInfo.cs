using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
	/// <summary>
	/// データ項目情報。
	/// </summary>
	/// <remarks>
	/// <para>
	/// データ項目名（日本語名称）、配列の大きさ1、配列の大きさ2、
	/// チェック関数、データタイプ、変数サイズの情報を格納する。
	/// </para>
	/// </remarks>
	public class DataItemInfo
	{
		/// <summary>データ項目名</summary>
		public string DataItemName;
		/// <summary>配列の大きさ１</summary>
		public System.UInt16 Array1;
		/// <summary>配列の大きさ２</summary>
		public System.UInt16 Array2;
		/// <summary>チェック関数番号リスト</summary>
		public List<System.Byte> CheckMethods;
		/// <summary>データタイプ</summary>
		public System.Byte DataType;
		/// <summary>データサイズ</summary>
		public System.Byte DataSize;
		/// <summary>対象テーブル番号</summary>
		public System.Byte TableNo;
	}
}
