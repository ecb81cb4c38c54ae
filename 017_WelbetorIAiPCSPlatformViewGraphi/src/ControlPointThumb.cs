/*
 * Control-point handle: a Thumb that draws itself as an ellipse inscribed in its Width and Height,
 * filled with Background and outlined with BorderBrush.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    public class ControlPointThumb : Thumb
    {
        static ControlPointThumb()
        {
            // Setting the default style key to this type makes WPF use a theme style keyed by
            // ControlPointThumb instead of the plain Thumb style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ControlPointThumb), new FrameworkPropertyMetadata(typeof(ControlPointThumb)));
        }

        public ControlPointThumb() { }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var halfWidth = Width / 2;
            var halfHeight = Height / 2;

            // Call base class for standard control drawing
            base.OnRender(drawingContext);

            // Paint an ellipse to represent the control point
            Pen stroke = new Pen(BorderBrush, BorderThickness.Left);
            // Only the left border thickness sets the outline width, and the radii are half the
            // size, so the ellipse touches all four sides.
            drawingContext.DrawEllipse(Background, stroke, new Point(halfWidth, halfHeight), halfWidth, halfHeight);
        }
    }
}
