/*
 * Draws the bar of a process data bar from a precomputed BarElementInfo, the layout
 * BarElementConverter works out. The info drives both measuring and rendering. Rendering outlines
 * the value geometry, adds a top ellipse for a cylinder bar, then draws two value lines. Setting
 * BarInfoAlignment copies its horizontal and vertical alignment onto the element, so the element
 * sits at the side of its parent that the alignment names.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// Draws the bar of a process data bar from the layout BarElementConverter worked out
    /// (BarInfo): the value part filled with the foreground and outlined with the border brush,
    /// topped by an ellipse for a cylinder bar, and the two value lines. BarInfoAlignment
    /// anchors the element at the side the bar grows from.
    /// </summary>
    public class BarElement : Control
    {
        /// <summary>
        /// One converter instance is shared by every BarElement and used on each render to build
        /// the bar geometry from the info's rectangles.
        /// </summary>
        private static readonly BarElementRectangleBarPathDataConverter pathDataConverter = new BarElementRectangleBarPathDataConverter();

        public static readonly DependencyProperty GrowthDirectionProperty = DependencyProperty.Register(
            "GrowthDirection", typeof(Direction), typeof(BarElement),
            new FrameworkPropertyMetadata(Direction.Up, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ReferencePointProperty = DependencyProperty.Register(
            "ReferencePoint", typeof(ReferencePoint), typeof(BarElement),
            new FrameworkPropertyMetadata(ReferencePoint.Center, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BarTypeProperty = DependencyProperty.Register(
            "BarType", typeof(BarType), typeof(BarElement),
            new FrameworkPropertyMetadata(BarType.RectangleBar, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty BarCylinderInfoProperty = DependencyProperty.Register(
            "BarCylinderInfo", typeof(CylinderInfo), typeof(BarElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// There is no AffectsRender flag here: the change callback only copies the alignment onto
        /// HorizontalAlignment and VerticalAlignment, which trigger layout themselves.
        /// </summary>
        public static readonly DependencyProperty BarInfoAlignmentProperty = DependencyProperty.Register(
            "BarInfoAlignment", typeof(BarElementInfoAlignment), typeof(BarElement),
            new FrameworkPropertyMetadata(null, OnBarInfoAlignmentChanged));

        /// <summary>
        /// A new info object changes both the desired size and the drawing, so it invalidates
        /// measure and render.
        /// </summary>
        public static readonly DependencyProperty BarInfoProperty = DependencyProperty.Register(
            "BarInfo", typeof(BarElementInfo), typeof(BarElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure));

        public Direction GrowthDirection
        {
            get { return (Direction)GetValue(GrowthDirectionProperty); }
            set { SetValue(GrowthDirectionProperty, value); }
        }

        public ReferencePoint ReferencePoint
        {
            get { return (ReferencePoint)GetValue(ReferencePointProperty); }
            set { SetValue(ReferencePointProperty, value); }
        }

        public BarType BarType
        {
            get { return (BarType)GetValue(BarTypeProperty); }
            set { SetValue(BarTypeProperty, value); }
        }

        public CylinderInfo BarCylinderInfo
        {
            get { return (CylinderInfo)GetValue(BarCylinderInfoProperty); }
            set { SetValue(BarCylinderInfoProperty, value); }
        }

        public BarElementInfoAlignment BarInfoAlignment
        {
            get { return (BarElementInfoAlignment)GetValue(BarInfoAlignmentProperty); }
            set { SetValue(BarInfoAlignmentProperty, value); }
        }

        public BarElementInfo BarInfo
        {
            get { return (BarElementInfo)GetValue(BarInfoProperty); }
            set { SetValue(BarInfoProperty, value); }
        }

        /// <summary>
        /// The constraint is ignored: the desired size is exactly the info's Width and Height, and
        /// without info the element asks for 0 x 0.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            BarElementInfo info = this.BarInfo;
            return info != null ? new Size(info.Width, info.Height) : new Size();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            BarElementInfo info = this.BarInfo;
            // Both Hidden and Collapsed in the info draw nothing, as does a missing info.
            if (info == null || info.Visibility != Visibility.Visible)
            {
                return;
            }

            // Only the left border thickness is used as the outline width; the other three sides
            // of BorderThickness have no effect.
            Pen border = new Pen(this.BorderBrush, this.BorderThickness.Left);
            Geometry bar = pathDataConverter.Convert(info.FullSizeGeometryRect, 0, info.UpperGeometryRect, info.LowerGeometryRect);
            drawingContext.DrawGeometry(this.Foreground, border, bar);

            CylinderInfo cylinder = this.BarCylinderInfo;
            // The top ellipse needs all three conditions: cylinder type, cylinder info set, and a
            // non-empty upper rectangle. An empty value part therefore gets no cap.
            if (this.BarType == BarType.CylinderBar && cylinder != null && !info.UpperGeometryRect.IsEmpty)
            {
                // The ellipse is centred on the middle of the upper rectangle's top edge, e.g.
                // Left 10, Width 20, Top 5 gives centre (20, 5).
                Rect top = info.UpperGeometryRect;
                drawingContext.DrawEllipse(
                    this.Foreground, border,
                    new Point(top.Left + top.Width / 2, top.Top),
                    cylinder.ValueShapeRadiusX, cylinder.ValueShapeRadiusY);
            }

            // The value lines are always 1 unit wide in the border brush, whatever BorderThickness
            // holds.
            Pen valueLine = new Pen(this.BorderBrush, 1);
            drawingContext.DrawLine(valueLine, new Point(info.ValueLine1X1, info.ValueLine1Y1), new Point(info.ValueLine1X2, info.ValueLine1Y2));
            drawingContext.DrawLine(valueLine, new Point(info.ValueLine2X1, info.ValueLine2Y1), new Point(info.ValueLine2X2, info.ValueLine2Y2));
        }

        private static void OnBarInfoAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BarElement element = (BarElement)d;
            // The cast uses as, so clearing the property to null keeps the last alignment applied
            // instead of resetting it.
            BarElementInfoAlignment alignment = e.NewValue as BarElementInfoAlignment;
            if (alignment != null)
            {
                element.HorizontalAlignment = alignment.HorizontalAlign;
                element.VerticalAlignment = alignment.VerticalAlign;
            }
        }
    }
}
