using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// A sector: the arc of <see cref="IPCSArc"/> closed by its two radii through the arc's
    /// centre. Its points are edited and its shape info is set like the arc's.
    /// </summary>
    [EditPoint(typeof(BasicShapeEditPointCommonMouseEventStrategy))]
    [Editor(typeof(SectorPropertyDialog), typeof(ComponentEditor))]
    [MouseEventStrategy(typeof(IPCSSectorMouseEventStrategy))]
    [ComponentInfo(typeof(IPCSSector), "IPCSSector", "IPCSSectorDesc", "Icons\\SectorNormalImage.xaml")]
    public class IPCSSector : IPCSArc
    {
        /// <summary>
        /// The start/end/size info of the sector; it is the arc's info property, which moves the
        /// shape on the canvas and rewrites its points when set.
        /// </summary>
        public static readonly DependencyProperty SectorShapeBasedInfoProperty = ArcShapeBasedInfoProperty;

        /// <summary>The arc as drawn, with a line to the centre and closed back to its start.</summary>
        protected override PathGeometry GetDrawingPathData()
        {
            PathGeometry arcGeometry = base.GetDrawingPathData();
            if (arcGeometry == null || arcGeometry.Figures.Count == 0 || PathData == null)
            {
                return arcGeometry;
            }

            PathGeometry sectorGeometry = arcGeometry.CloneCurrentValue();
            PathFigure figure = sectorGeometry.Figures[0];
            figure.Segments.Add(new LineSegment(PathGeometryHelper.GetArcCenterPoint(PathData), true));
            figure.IsClosed = true;
            figure.IsFilled = true;

            return sectorGeometry;
        }
    }
}
