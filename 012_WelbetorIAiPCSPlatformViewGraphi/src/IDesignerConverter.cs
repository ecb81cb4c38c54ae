/*
 * Contract for converting between an object and a designer surface in both directions, with the
 * surface given as context each way.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// コンポーネントのシリアライズをサポートするインターフェイス
	/// </summary>
	public interface IDesignerConverter
	{
		void ConvertTo(object value, IDesignerSurface designer);

		/// <summary>
		/// デシリアライズ時にコンストラクタを呼び出してオブジェクトを作成する。
		/// </summary>
		object ConvertFrom(IDesignerSurface designer);
	}
}
