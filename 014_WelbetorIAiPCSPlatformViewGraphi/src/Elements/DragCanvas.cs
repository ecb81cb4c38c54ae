using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// Canvas whose children (a graph's title, legend, graph area) can be dragged with the left
    /// mouse button while IsDraggingEnabled is set; a drag moves the child's Canvas.Left and
    /// Canvas.Top.
    /// </summary>
    public class DragCanvas : Canvas
    {
        public static readonly DependencyProperty IsDraggingEnabledProperty = DependencyProperty.Register(
            "IsDraggingEnabled", typeof(bool), typeof(DragCanvas), new PropertyMetadata(Constants.DefaultIsDraggingEnabled));

        private UIElement draggedElement;

        private Point dragStartPoint;

        private double dragStartLeft;

        private double dragStartTop;

        public bool IsDraggingEnabled
        {
            get { return (bool)GetValue(IsDraggingEnabledProperty); }
            set { SetValue(IsDraggingEnabledProperty, value); }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            if (!this.IsDraggingEnabled)
            {
                return;
            }

            UIElement child = this.FindChild(e.OriginalSource as DependencyObject);
            if (child == null)
            {
                return;
            }

            this.draggedElement = child;
            this.dragStartPoint = e.GetPosition(this);
            double left = GetLeft(child);
            double top = GetTop(child);
            this.dragStartLeft = double.IsNaN(left) ? 0 : left;
            this.dragStartTop = double.IsNaN(top) ? 0 : top;
            this.CaptureMouse();
            e.Handled = true;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);

            if (this.draggedElement == null || !this.IsMouseCaptured)
            {
                return;
            }

            Vector delta = e.GetPosition(this) - this.dragStartPoint;
            SetLeft(this.draggedElement, this.dragStartLeft + delta.X);
            SetTop(this.draggedElement, this.dragStartTop + delta.Y);
            e.Handled = true;
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);

            if (this.draggedElement != null)
            {
                this.draggedElement = null;
                this.ReleaseMouseCapture();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The direct child of this canvas that contains the element hit, or null.
        /// </summary>
        private UIElement FindChild(DependencyObject hit)
        {
            while (hit != null)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(hit);
                if (parent == this)
                {
                    return hit as UIElement;
                }

                hit = parent;
            }

            return null;
        }
    }
}
