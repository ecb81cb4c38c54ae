/*
 * Draws one dim marker from its DimMarkerInfo. The marker is a geometry from DimMarkerFactory for
 * the info's shape and ActualMarkerSize, centred in the element, with an optional offset black
 * shadow under it. The element's desired size is the marker size in both directions.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// Draws one dim marker as its DimMarkerInfo describes: the shape filled with the
    /// background colour and outlined with the foreground colour, centred in the element.
    /// </summary>
    public class DimMarkerElement : Control
    {
        public static readonly DependencyProperty DimMarkerInfoProperty = DependencyProperty.Register(
            "DimMarkerInfo", typeof(DimMarkerInfo), typeof(DimMarkerElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Initializes a new instance with a DimMarkerInfo of its own.
        /// </summary>
        public DimMarkerElement()
        {
            // The registered default is null, so each element gets its own info object here;
            // without it, measuring and rendering would start with nothing to draw.
            this.DimMarkerInfo = new DimMarkerInfo();
        }

        public DimMarkerInfo DimMarkerInfo
        {
            get { return (DimMarkerInfo)GetValue(DimMarkerInfoProperty); }
            set { SetValue(DimMarkerInfoProperty, value); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            DimMarkerInfo info = this.DimMarkerInfo;
            // A null info measures as 0 x 0.
            double size = info != null ? info.ActualMarkerSize : 0;
            return new Size(size, size);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            DimMarkerInfo info = this.DimMarkerInfo;
            if (info == null)
            {
                return;
            }

            double size = info.ActualMarkerSize;
            Geometry geometry = DimMarkerFactory.CreateDimMarkerGeometry(info.Shape, size);
            // This centres the marker in the arranged space, e.g. ActualWidth 30 and size 20 give
            // an X offset of 5.
            Vector offset = new Vector((this.ActualWidth - size) / 2, (this.ActualHeight - size) / 2);

            drawingContext.PushTransform(new TranslateTransform(offset.X, offset.Y));
            if (info.Shadow)
            {
                // The shadow is drawn first so the marker covers it. The two Pops remove the
                // shadow offset and opacity again, so the marker itself is drawn under the
                // centring transform only.
                drawingContext.PushTransform(new TranslateTransform(Constants.DimMarkerShadowOffsetX, Constants.DimMarkerShadowOffsetY));
                drawingContext.PushOpacity(Constants.DefaultDimMarkerShadowOpacity);
                drawingContext.DrawGeometry(Brushes.Black, new Pen(Brushes.Black, 1), geometry);
                drawingContext.Pop();
                drawingContext.Pop();
            }

            drawingContext.DrawGeometry(new SolidColorBrush(info.Background), new Pen(new SolidColorBrush(info.Foreground), 1), geometry);
            // This pops the centring transform pushed before the shadow.
            drawingContext.Pop();
        }
    }
}
