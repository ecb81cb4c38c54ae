using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Draws a selection frame around a selected component, in a colour that stands out from the
    /// background of the panel holding it.
    /// </summary>
    public class SelectionAdorner : Adorner
    {
        public SelectionAdorner(FrameworkElement element)
            : base(element)
        {
            // The frame only shows the selection; clicks go to the designer.
            IsHitTestVisible = false;
        }

        /// <summary>
        /// The size of the adorned component in its own space.
        /// </summary>
        protected Size AdornedSize
        {
            get
            {
                FrameworkElement element = (FrameworkElement)AdornedElement;
                double width = double.IsNaN(element.Width) ? element.ActualWidth : element.Width;
                double height = double.IsNaN(element.Height) ? element.ActualHeight : element.Height;
                return new Size(width, height);
            }
        }

        protected Brush FrameBrush
        {
            get
            {
                Panel parent = VisualTreeHelper.GetParent(AdornedElement) as Panel;
                return ColorHelper.GetComponentSelectionColor(parent == null ? null : parent.Background);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            Pen pen = new Pen(FrameBrush, 1);
            pen.DashStyle = DashStyles.Dash;
            drawingContext.DrawRectangle(null, pen, new Rect(AdornedSize));
        }
    }
}
