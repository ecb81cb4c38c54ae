/*
 * Draws a crosshair-style pointer marker. Four stroke segments run in from the middle of each edge
 * and stop at a small centred square. All parts are sized as fractions of the element's Width and
 * Height and drawn with one pen built from the BrushStroke and StrokeThickness dependency
 * properties.
 */
using System.Windows;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    public class ConnectorPointer : FrameworkElement
    {
        public ConnectorPointer()
        {
            // Every instance carries the shared tentative-canvas tag value from
            // ComponentConstants.
            Tag = ComponentConstants.TentativeCanvasTagValue;
        }

        public Brush BrushStroke
        {
            get => (Brush)GetValue(BrushStrokeProperty);
            set => SetValue(BrushStrokeProperty, value);
        }

        /// <summary>
        /// AffectsRender makes any change to the brush or the thickness run OnRender again.
        /// </summary>
        public static readonly DependencyProperty BrushStrokeProperty = DependencyProperty.Register(
            "BrushStroke", typeof(Brush), typeof(ConnectorPointer),
            new FrameworkPropertyMetadata(Brushes.RoyalBlue, FrameworkPropertyMetadataOptions.AffectsRender));

        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }

        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
            "StrokeThickness", typeof(double), typeof(ConnectorPointer),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        protected override void OnRender(DrawingContext drawingContext)
        {           
            // Each arm spans 40% of its side, which leaves a 20% gap in the middle for the square;
            // for example, Width 50 gives horizontal arms from x 0 to 20 and from 30 to 50, with
            // the square from 20 to 30.
            var linghtHeight = Height * 0.4;
            var linghtWidth = Width * 0.4;

            var rectWidth = Width * 0.2;
            var rectHeight = Height * 0.2;

            var halfWidth = Width / 2;
            var halfHeight = Height / 2;

            base.OnRender(drawingContext);
            var stroke = new Pen(BrushStroke, StrokeThickness);
            if (stroke.CanFreeze)
            {
                // Freezing makes the pen immutable, so WPF need not track it for changes while it
                // renders.
                stroke.Freeze();
            }
            drawingContext.DrawLine(stroke, new Point(halfWidth, 0), new Point(halfWidth, linghtHeight));
            drawingContext.DrawLine(stroke, new Point(halfWidth, Height- linghtHeight), new Point(halfWidth, Height));
            drawingContext.DrawLine(stroke, new Point(0, halfHeight), new Point(linghtWidth, halfHeight));
            drawingContext.DrawLine(stroke, new Point(Width - linghtWidth, halfHeight), new Point(Width, halfHeight));
            // The square's top-left corner is at the inner ends of the top and left arms, so its
            // edges meet all four arm tips.
            drawingContext.DrawRectangle(null, stroke, new Rect(linghtWidth, linghtHeight, rectWidth, rectHeight));
        }      
    }
}
