/*
 * Draws an arrow by passing the direction, the size, the arrow type, the custom image and the
 * foreground to a shared ArrowElementInfoConverter, then filling the geometry it returns with the
 * brush it returns. The three dependency properties below are registered with AffectsRender, so
 * setting any of them makes WPF call OnRender again to rebuild the arrow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// Draws the arrow of a process data arrow: one of the predefined arrow shapes filled with
    /// the foreground, or, for UserDefine, the custom arrow image, pointing in ArrowDirection and
    /// filling the element.
    /// </summary>
    public class ArrowElement : Control
    {
        /// <summary>
        /// Created once with the type and shared by every ArrowElement; OnRender calls it on each
        /// render.
        /// </summary>
        private static readonly ArrowElementInfoConverter arrowElementInfoConverter = new ArrowElementInfoConverter();

        /// <summary>
        /// The default is Right, so an arrow whose direction is never set is converted with width
        /// and height as they are.
        /// </summary>
        public static readonly DependencyProperty ArrowDirectionProperty = DependencyProperty.Register(
            "ArrowDirection", typeof(Direction), typeof(ArrowElement),
            new FrameworkPropertyMetadata(Direction.Right, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register(
            "Type", typeof(ArrowElementType), typeof(ArrowElement),
            new FrameworkPropertyMetadata(ArrowElementType.ArrowType1, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Null by default; passed to the converter as it is, even when null.
        /// </summary>
        public static readonly DependencyProperty CustomArrowImageProperty = DependencyProperty.Register(
            "CustomArrowImage", typeof(ImageBrush), typeof(ArrowElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public Direction ArrowDirection
        {
            get { return (Direction)GetValue(ArrowDirectionProperty); }
            set { SetValue(ArrowDirectionProperty, value); }
        }

        public ArrowElementType Type
        {
            get { return (ArrowElementType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        public ImageBrush CustomArrowImage
        {
            get { return (ImageBrush)GetValue(CustomArrowImageProperty); }
            set { SetValue(CustomArrowImageProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // A collapsed or not yet measured element has no area, so nothing is drawn until both
            // extents are positive.
            if (this.ActualWidth <= 0 || this.ActualHeight <= 0)
            {
                return;
            }

            // The converter takes the arrow's width along its direction and its height across
            // it, so a vertical arrow swaps the element's extents.
            bool vertical = this.ArrowDirection == Direction.Up || this.ArrowDirection == Direction.Down;
            // For example, an Up arrow in an element 20 wide and 60 tall is converted as 60 along
            // its direction and 20 across.
            double arrowWidth = vertical ? this.ActualHeight : this.ActualWidth;
            double arrowHeight = vertical ? this.ActualWidth : this.ActualHeight;

            ArrowElementInfo info = arrowElementInfoConverter.Convert(
                this.ArrowDirection, arrowWidth, arrowHeight, this.Type, this.CustomArrowImage, this.Foreground);

            // A null geometry from the converter draws nothing; the null pen means the arrow is
            // filled only, with no outline.
            if (info.ArrowElementPathData != null)
            {
                drawingContext.DrawGeometry(info.PathFillBrush, null, info.ArrowElementPathData);
            }
        }
    }
}
