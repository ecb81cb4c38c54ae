using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Process data arrow: an arrow moving along a line from (X1, Y1), Length long in the growth
    /// direction, to the place of the value. Its ends are dragged with ProcessArrowResizingAdorner.
    /// </summary>
    [ComponentInfo(typeof(ProcessDataArrow), "DataArrow", "DataArrowDesc", "Icons\\DataArrowNormalImage.xaml")]
    [Editor(typeof(ProcessDataArrowPropertyDialog), typeof(ComponentEditor))]
    [ExtentionAdorner(typeof(ProcessArrowResizingAdorner))]
    public class ProcessDataArrow : ProcessDataLinearControlBase
    {
        private const double DefaultLength = 100d;

        /// <summary>
        /// Width and height of the arrow (those of the property page's sample arrow).
        /// </summary>
        public const double ArrowSize = 20d;

        private static readonly PDASizeInfoConverter sizeInfoConverter = new PDASizeInfoConverter();

        /// <summary>
        /// Set while UpdateGeometry places the control, so that this placing does not move the line.
        /// </summary>
        private bool isUpdatingGeometry;

        public static readonly DependencyProperty X1Property = DependencyProperty.Register(
            "X1", typeof(double), typeof(ProcessDataArrow), new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(GeometryChangedCallback)));

        public static readonly DependencyProperty Y1Property = DependencyProperty.Register(
            "Y1", typeof(double), typeof(ProcessDataArrow), new FrameworkPropertyMetadata(0d, new PropertyChangedCallback(GeometryChangedCallback)));

        public static readonly DependencyProperty LengthProperty = DependencyProperty.Register(
            "Length", typeof(double), typeof(ProcessDataArrow), new FrameworkPropertyMetadata(DefaultLength, new PropertyChangedCallback(GeometryChangedCallback)));

        public static readonly DependencyProperty ArrowTypeProperty = DependencyProperty.Register(
            "ArrowType", typeof(ArrowElementType), typeof(ProcessDataArrow), new FrameworkPropertyMetadata(default(ArrowElementType), FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty CustomArrowImageProperty = DependencyProperty.Register(
            "CustomArrowImage", typeof(ImageBrush), typeof(ProcessDataArrow), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MirroredArrowPositionProperty = DependencyProperty.Register(
            "MirroredArrowPosition", typeof(bool), typeof(ProcessDataArrow), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        static ProcessDataArrow()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ProcessDataArrow), new FrameworkPropertyMetadata(typeof(ProcessDataArrow)));
            GrowthDirectionProperty.OverrideMetadata(typeof(ProcessDataArrow), new FrameworkPropertyMetadata(new PropertyChangedCallback(GeometryChangedCallback)));
            // The border is the arrow's line.
            BorderThicknessProperty.OverrideMetadata(typeof(ProcessDataArrow), new FrameworkPropertyMetadata(new Thickness(1), new PropertyChangedCallback(GeometryChangedCallback)));
            // A drop or move changes only Canvas.Left/Top: the line's start moves with them.
            Canvas.LeftProperty.OverrideMetadata(typeof(ProcessDataArrow), new FrameworkPropertyMetadata(new PropertyChangedCallback(PositionChangedCallback)));
            Canvas.TopProperty.OverrideMetadata(typeof(ProcessDataArrow), new FrameworkPropertyMetadata(new PropertyChangedCallback(PositionChangedCallback)));
        }

        public ProcessDataArrow()
        {
            this.UpdateGeometry();
        }

        /// <summary>
        /// X of the start of the arrow's line, on the canvas.
        /// </summary>
        public double X1
        {
            get { return (double)this.GetValue(X1Property); }
            set { this.SetValue(X1Property, value); }
        }

        /// <summary>
        /// Y of the start of the arrow's line, on the canvas.
        /// </summary>
        public double Y1
        {
            get { return (double)this.GetValue(Y1Property); }
            set { this.SetValue(Y1Property, value); }
        }

        /// <summary>
        /// Length of the arrow's line in the growth direction.
        /// </summary>
        public double Length
        {
            get { return (double)this.GetValue(LengthProperty); }
            set { this.SetValue(LengthProperty, value); }
        }

        /// <summary>
        /// The arrow's fixed size across its line, as UpdateGeometry sizes it: the general property
        /// page shows it for an arrow growing left or right, beside the Length.
        /// </summary>
        public double ShapeWidth
        {
            get { return this.GrowthDirection == Direction.Left || this.GrowthDirection == Direction.Right ? this.Height : this.Width; }
        }

        /// <summary>
        /// The arrow's fixed size across its line: the general property page shows it for an arrow
        /// growing up or down, beside the Length.
        /// </summary>
        public double ShapeHeight
        {
            get { return this.ShapeWidth; }
        }

        /// <summary>
        /// Shape of the arrow head.
        /// </summary>
        public ArrowElementType ArrowType
        {
            get { return (ArrowElementType)this.GetValue(ArrowTypeProperty); }
            set { this.SetValue(ArrowTypeProperty, value); }
        }

        /// <summary>
        /// Image drawn as the arrow when the arrow type is custom.
        /// </summary>
        public ImageBrush CustomArrowImage
        {
            get { return (ImageBrush)this.GetValue(CustomArrowImageProperty); }
            set { this.SetValue(CustomArrowImageProperty, value); }
        }

        /// <summary>
        /// Whether the arrow sits on the other side of its line.
        /// </summary>
        public bool MirroredArrowPosition
        {
            get { return (bool)this.GetValue(MirroredArrowPositionProperty); }
            set { this.SetValue(MirroredArrowPositionProperty, value); }
        }

        private static void GeometryChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ProcessDataArrow)d).UpdateGeometry();
        }

        /// <summary>
        /// Canvas.Left/Top set from outside (drop, move) give the line's start the same offset
        /// from the control's corner that UpdateGeometry uses.
        /// </summary>
        private static void PositionChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataArrow arrow = (ProcessDataArrow)d;
            double position = (double)e.NewValue;
            if (arrow.isUpdatingGeometry || double.IsNaN(position))
            {
                return;
            }

            PDASizeInfo size = sizeInfoConverter.Convert(arrow.GrowthDirection, ArrowSize, ArrowSize, arrow.BorderThickness.Top, arrow.Length);
            bool horizontal = arrow.GrowthDirection == Direction.Left || arrow.GrowthDirection == Direction.Right;
            if (e.Property == Canvas.LeftProperty)
            {
                arrow.X1 = position + (horizontal ? size.LineX1 : ArrowSize);
            }
            else
            {
                arrow.Y1 = position + (horizontal ? ArrowSize : size.LineY1);
            }
        }

        /// <summary>
        /// The line starts at (X1, Y1) and runs Length in the growth direction, between the two
        /// arrow bands of the control (sizes from PDASizeInfoConverter): the control starts half an
        /// arrow before X1/Y1 along the line and one arrow band before it across.
        /// </summary>
        private void UpdateGeometry()
        {
            PDASizeInfo size = sizeInfoConverter.Convert(this.GrowthDirection, ArrowSize, ArrowSize, this.BorderThickness.Top, this.Length);
            bool horizontal = this.GrowthDirection == Direction.Left || this.GrowthDirection == Direction.Right;
            this.isUpdatingGeometry = true;
            Canvas.SetLeft(this, this.X1 - (horizontal ? size.LineX1 : ArrowSize));
            Canvas.SetTop(this, this.Y1 - (horizontal ? ArrowSize : size.LineY1));
            this.isUpdatingGeometry = false;
            this.Width = size.ControlWidth;
            this.Height = size.ControlHeight;
        }
    }
}
