using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// Canvas holding a graph's title, legend and graph area; TitleElement reads its height to
    /// keep the title inside it.
    /// </summary>
    public class DragCanvas : Canvas
    {
    }
}
