/*
 * Lets a service bracket XAML string retrieval with begin and end notifications.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// 外部の処理に制御が移った場合にコンポーネント側からデザイナに状態を知らせる
	/// </summary>
	public interface IDesignerSerializeInformer
	{
		void BegineGettingXamlString();

		void EndGettingXamlString();
	}
}
