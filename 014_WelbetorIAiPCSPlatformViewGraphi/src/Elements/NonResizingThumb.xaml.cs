/*
 * A WPF Thumb that draws itself as a fixed 10-by-10 black square and shows a cursor chosen by its
 * creator.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    public class NonResizingThumb : Thumb
    {
        static NonResizingThumb()
        {
            // WPF then looks up the default style for this type rather than the one for Thumb.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NonResizingThumb), new FrameworkPropertyMetadata(typeof(NonResizingThumb)));
        }

        public NonResizingThumb(Cursor cursor)
        {
            this.Cursor = cursor;
            Height = Width = 10;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // The rectangle starts at the origin and fills Width by Height, and the null pen means
            // no outline is drawn.
            drawingContext.DrawRectangle(Brushes.Black, null, new Rect(new Size(Width, Height)));
        }
    }
}
