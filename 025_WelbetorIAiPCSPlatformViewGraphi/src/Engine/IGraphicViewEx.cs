using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Engine
{
    /// <summary>
    /// Scroll and zoom state of the view, for components that host native windows.
    /// </summary>
    public interface IGraphicViewEx
    {
        event ScrollChangedEventHandler ScrollChanged;

        Size ScrollViewExtentSize { get; }

        Size ScrollViewerViewPortSize { get; }

        Point ScrollViewerScrollOffsets { get; }

        double HorizontalZoomScale { get; }

        double VerticalZoomScale { get; }

        void OnViewActivateRequest();

        IEnumerable<FrameworkElement> GetClipToBoundsParents(FrameworkElement element);

        Point TranslatePointToRootCanvas(Point point, UIElement relativeTo);
    }
}
