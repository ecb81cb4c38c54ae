using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// コンポーネントの参照を管理するインターフェイス
	/// </summary>
	public interface IComponentManager
	{
		/// <summary>
		/// UIElementからそのユーザ定義UIElementの配置されているデザイナを参照する
		/// </summary>
		void Register(IDesignerSurface designer, UIElement component);

		/// <summary>
		/// UIElementからの参照を削除する
		/// </summary>
		/// <param name="component">UIElementのインスタンス</param>
		void UnRegister(UIElement component);
	}
}
