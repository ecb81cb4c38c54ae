using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Handle on each end of a selected connector, dragged to move or plug that end. It is drawn
    /// as a square; its colour tells whether the end is plugged into a connection point.
    /// </summary>
    public class EndPointThumb : Thumb
    {
        static EndPointThumb()
        {
            // Makes WPF look up a style keyed to this type instead of the Thumb style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EndPointThumb), new FrameworkPropertyMetadata(typeof(EndPointThumb)));
        }

        public EndPointThumb() { }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            Pen stroke = new Pen(BorderBrush, BorderThickness.Left);
            drawingContext.DrawRectangle(Background, stroke, new Rect(0, 0, Width, Height));
        }
    }
}
