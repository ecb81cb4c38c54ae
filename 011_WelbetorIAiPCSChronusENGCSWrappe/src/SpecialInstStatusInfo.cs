using System.Collections.Generic;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
	/// <summary>
	/// 特殊計器情報。
	/// </summary>
	public class SpecialInstStatusInfo
	{
		/// <summary>特殊計器名</summary>
		public string InstName;
		/// <summary>計器パターンチェックの有無</summary>
		/// <remarks>true=計器パターンチェックを行う, false=計器パターンチェックを行わない</remarks>
		public bool IsPatternChecked;
		/// <summary>状態名称</summary>
		public IList<string> Statuses;
	}
}
