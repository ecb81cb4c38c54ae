/*
 * Extension service contract for finding connection points, either by a position on a panel or by
 * an owning element and Guid. It adds flags for whether points may be hidden and whether they are
 * hidden. As an IDesignerSerializeInformer, it is also told when XAML string retrieval begins and
 * ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IConnectingService : IDesignerExtensionService, IDesignerSerializeInformer
	{
		IConnectionPoint GetConnectionPoint(Panel referenceSurface, Point position);

		/// <summary>
		/// Gets the <see cref="IConnectionPoint"/>.
		/// </summary>
		/// <param name="owningComponent">インスタンスを所持する</param>
		/// <param name="guid">取得するアンカー情報</param>
		/// <returns>見つからなかった場合は null　を返します</returns>
		IConnectionPoint GetConnectionPoint(FrameworkElement owningComponent, Guid guid);

		bool CanHideConnectionPoints{set; get;}

		bool AreConnectionPointsHidden{set; get;}

		/// <summary>
		/// ページを読み込み中はtrue
		/// </summary>
		bool IsPageSerializationOngoing{get;}
	}
}
