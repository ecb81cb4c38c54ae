using System;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
	/// <summary>
	/// Ｉ／Ｏリンクラベルテーブル要素
	/// </summary>
	public struct ChxBKELabelTbl
	{
		/// <summary>
		/// ラベル検索用ID
		/// </summary>
		private UInt32 u32LabelID;

		/// <summary>
		/// ラベル検索用ID
		/// </summary>
		public UInt32 LabelID
		{
			// This ID is the lookup key for the label; the four lines carry no length limit here.
			get
			{
				return u32LabelID;
			}
			set
			{
				u32LabelID = value;
			}
		}

		/// <summary>
		/// 1行目
		/// </summary>
		private string strLabel1;

		/// <summary>
		/// ラベル1行目
		/// </summary>
		public string Label1
		{
			// The label lines are plain managed strings with no marshalling attribute and may be
			// null.
			get
			{
				return strLabel1;
			}
			set
			{
				strLabel1 = value;
			}
		}

		/// <summary>
		/// 2行目
		/// </summary>
		private string strLabel2;

		/// <summary>
		/// ラベル2行目
		/// </summary>
		public string Label2
		{
			get
			{
				return strLabel2;
			}
			set
			{
				strLabel2 = value;
			}
		}

		/// <summary>
		/// 3行目
		/// </summary>
		private string strLabel3;

		/// <summary>
		/// ラベル3行目
		/// </summary>
		public string Label3
		{
			get
			{
				return strLabel3;
			}
			set
			{
				strLabel3 = value;
			}
		}
		/// <summary>
		/// 4行目
		/// </summary>
		private string strLabel4;

		/// <summary>
		/// ラベル4行目
		/// </summary>
		public string Label4
		{
			get
			{
				return strLabel4;
			}
			set
			{
				strLabel4 = value;
			}
		}
	}
}
