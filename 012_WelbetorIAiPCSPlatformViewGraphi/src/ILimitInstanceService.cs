/*
 * Extension service contract exposing two string-keyed integer dictionaries: current per-component
 * counts and the limits on those counts.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface ILimitInstanceService : IDesignerExtensionService
	{
		/// <summary>
		/// コンポーネント毎の現在値を適時更新する必要有
		/// </summary>
		IDictionary<string, int> ComponentLimitTracker
		{
			get;
		}

		/// <summary>
		/// 制約値を保持する
		/// </summary>
		IDictionary<string, int> ComponentsLimit
		{
			get;
		}
	}
}
