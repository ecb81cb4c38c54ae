/*
 * Draws a dashed, one-unit black frame over the adorned element's bounds; the pen is built and
 * frozen once, and the adorner ignores mouse hits.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Selection adorner of components the user cannot resize: a frame around the component
    /// without resize handles.
    /// </summary>
    public class NonResizingAdorner : Adorner
    {
        /// <summary>
        /// Frozen, so a single pen is shared by all instances.
        /// </summary>
        private static readonly Pen framePen = CreateFramePen();

        public NonResizingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Lets clicks pass through to the adorned element.
            this.IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect frame = new Rect(this.AdornedElement.RenderSize);
            drawingContext.DrawRectangle(null, framePen, frame);
        }

        private static Pen CreateFramePen()
        {
            Pen pen = new Pen(Brushes.Black, 1.0);
            pen.DashStyle = DashStyles.Dash;
            pen.Freeze();
            return pen;
        }
    }
}
