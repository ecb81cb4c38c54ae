/*
 * Extension service contract with two flags about singleton instances, set separately for visual
 * and non-visual components.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// 同じアタッチオブジェクトの複数インスタンス化を抑制するためのインターフェイス
	/// </summary>
	public interface ISingletonComponentService : IDesignerExtensionService
	{
		bool AllowSingletonVisualComponentInstance
		{
			set;
			get;
		}

		bool AllowSingletonNonVisualComponentInstance
		{
			get;
			set;
		}
	}
}
