using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Attached properties the view sets on its content (inherited down the tree).
    /// </summary>
    public static class GraphicViewProperties
    {
        /// <summary>
        /// True: a component acts on a single click; false: on a double click.
        /// </summary>
        public static readonly DependencyProperty IsSingleClickProperty = DependencyProperty.RegisterAttached(
            "IsSingleClick", typeof(bool), typeof(GraphicViewProperties),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsSingleClick(DependencyObject element)
        {
            return (bool)element.GetValue(IsSingleClickProperty);
        }
    }
}
