/*
 * A WPF drag thumb that paints itself as a hollow ring in its foreground colour, sized from its
 * own width and height.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    public class EditPointThumb : System.Windows.Controls.Primitives.Thumb
    {
        static EditPointThumb()
        {
            // Overriding the default style key lets a theme style keyed to this type apply instead
            // of the base Thumb style.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(EditPointThumb),
                new System.Windows.FrameworkPropertyMetadata(typeof(EditPointThumb)));
        }

        /// <param name="cursor">Cursor shown while the pointer is over the thumb.</param>
        public EditPointThumb(System.Windows.Input.Cursor cursor)
        {
            this.Cursor = cursor;
            this.Height = this.Width = 10;
            this.Foreground = System.Windows.Media.Brushes.White;
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Stroke scales with width: at the constructor's width of 10 the ring is 1.25 thick.
            double thickness = this.Width / 8;
            System.Windows.Point center = new System.Windows.Point(this.Width / 2, this.Height / 2);
            // A transparent fill, unlike a null brush, is hit-testable, so a drag can start
            // anywhere inside the ring.
            drawingContext.DrawEllipse(
                System.Windows.Media.Brushes.Transparent,
                new System.Windows.Media.Pen(this.Foreground, thickness),
                center, this.Width / 2, this.Height / 2);
        }
    }
}
