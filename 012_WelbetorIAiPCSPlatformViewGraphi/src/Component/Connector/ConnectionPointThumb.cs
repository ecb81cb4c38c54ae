/*
 * Draws a connection-point outline on a draggable thumb by stroking the geometry that
 * ConnectionPoint.CreateGeometry builds from Width and Height. It uses a cached red pen, which is
 * rebuilt whenever StrokeThickness changes; AffectsRender makes that change redraw the control.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public class ConnectionPointThumb : Thumb
    {
        const double ConnectionPointThickness = 1.0;

        static readonly Brush ConnectionPointForeground;

        static ConnectionPointThumb()
        {
            ConnectionPointForeground = Brushes.Red;

            // The default of 1.0 gives each new thumb a one-unit red stroke, and the change
            // handler keeps the cached pen matched to the current value.
            StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(ConnectionPointThumb),
                new FrameworkPropertyMetadata(ConnectionPointThickness, FrameworkPropertyMetadataOptions.AffectsRender, StrokeThicknessChangedHandler));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectionPointThumb), new FrameworkPropertyMetadata(typeof(ConnectionPointThumb)));
        }

        /// <summary>
        /// Cached so that OnRender does not allocate a pen on every pass.
        /// </summary>
        Pen connectionPointPen;

        public ConnectionPointThumb()
        {
            CreateConnectionPointPen();
        }

        public static readonly DependencyProperty StrokeThicknessProperty;

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            drawingContext.DrawGeometry(null, connectionPointPen, ConnectionPoint.CreateGeometry(Width, Height));
        }

        static void StrokeThicknessChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var connectionPoint = (d as ConnectionPointThumb);
            connectionPoint.CreateConnectionPointPen();
        }

        /// <summary>
        /// A frozen pen cannot be edited, so a thickness change replaces the pen rather than
        /// changing it.
        /// </summary>
        void CreateConnectionPointPen()
        {
            connectionPointPen = new Pen(ConnectionPointForeground, StrokeThickness);
            if (connectionPointPen.CanFreeze)
            {
                connectionPointPen.Freeze();
            }
        }
    }
}
