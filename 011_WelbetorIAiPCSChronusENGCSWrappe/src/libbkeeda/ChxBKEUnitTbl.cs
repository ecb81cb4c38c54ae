using System;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
	/// <summary>
	/// Ｉ／Ｏリンク単位テーブル要素
	/// </summary>
	public struct ChxBKEUnitTbl
	{
		/// <summary>
		/// 単位検索用ID
		/// </summary>
		private UInt32 u32UnitID;
		/// <summary>
		/// 単位検索用ID
		/// </summary>
		public UInt32 UnitID
		{
			// This ID is the lookup key for the unit name.
			get
			{
				return u32UnitID;
			}
			set
			{
				u32UnitID = value;
			}
		}
		/// <summary>
		/// 単位
		/// </summary>
		private string strUnit;
		/// <summary>
		/// 単位
		/// </summary>
		public string Unit
		{
			// The unit string may be null, since a default struct holds null.
			get
			{
				return strUnit;
			}
			set
			{
				strUnit = value;
			}
		}
	}
}
