/*
 * A Canvas subtype adding no members; its type identifies background image containers.
 */
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
	public class BackgroundImageContainer : Canvas
	{
    }
}
