using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Base of the basic shapes. It holds the shape size (ShapeWidth/ShapeHeight) apart from the
    /// element size: a change of one of them by the user (resizing, property page) is validated by
    /// <see cref="ShapeSizeChangedCoerce"/> and then handed to <see cref="SizeScaleChanged"/> as a
    /// scale, so that each shape rescales its own points; a shape that rebuilt its geometry reports
    /// the new bounds back through <see cref="UpdateShapeSize"/>. It also tells the edit-point menu
    /// which point operations the shape supports, and serves the tools' cursors.
    /// </summary>
    [SerializableAttribute]
    public abstract class BasicShapeBase : Shape, IShapeBounds
    {
        /// <summary>Manifest name of a tool cursor, by shape name.</summary>
        private const string CursorResourceNameFormat = "Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.Cursors.{0}.cur";

        public static readonly DependencyProperty ShapeWidthProperty;

        public static readonly DependencyProperty ShapeHeightProperty;

        protected bool isCanBeEditPoint;
        protected bool isCanBeMoved;
        protected bool isCanBeAdded;
        protected bool isCanBeDeleted;

        /// <summary>True while the geometry has no width (a vertical line, for example).</summary>
        protected bool isZeroWidthPathShape;

        /// <summary>True while the geometry has no height (a horizontal line, for example).</summary>
        protected bool isZeroHeightPathShape;

        /// <summary>The size asked for a side that had no extent, used by SizeScaleChanged.</summary>
        protected double newSizeOfPathShape;

        /// <summary>
        /// Whether the outline is drawn on device-pixel guidelines, which keeps straight edges
        /// crisp; a shape may turn it off from its configuration.
        /// </summary>
        protected bool shouldUseGuidelineSet = true;

        /// <summary>Set while the shape size follows the geometry, so that no rescale is made.</summary>
        private bool isUpdatingShapeSize;

        static BasicShapeBase()
        {
            ShapeWidthProperty = DependencyProperty.Register(
                "ShapeWidth",
                typeof(double),
                typeof(BasicShapeBase),
                new FrameworkPropertyMetadata(
                    Constants.MinBasicShapeSize,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                    ShapeSizeChangedCallback,
                    ShapeWidthCoerceValueCallback));

            ShapeHeightProperty = DependencyProperty.Register(
                "ShapeHeight",
                typeof(double),
                typeof(BasicShapeBase),
                new FrameworkPropertyMetadata(
                    Constants.MinBasicShapeSize,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                    ShapeSizeChangedCallback,
                    ShapeHeightCoerceValueCallback));
        }

        public double ShapeWidth
        {
            get { return (double)GetValue(ShapeWidthProperty); }
            set { SetValue(ShapeWidthProperty, value); }
        }

        public double ShapeHeight
        {
            get { return (double)GetValue(ShapeHeightProperty); }
            set { SetValue(ShapeHeightProperty, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanBeMoved
        {
            get { return isCanBeMoved; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanBeAdded
        {
            get { return isCanBeAdded; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanBeDeleted
        {
            get { return isCanBeDeleted; }
        }

        /// <summary>The smallest shape size a user may give.</summary>
        protected abstract double MinShapeSize { get; }

        /// <summary>Rescales the shape's points; args.NewValue is the scale as a <see cref="Size"/>.</summary>
        protected abstract void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args);

        /// <summary>Throws when the shape rescaled by <paramref name="size"/> would be invalid.</summary>
        protected abstract void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size);

        /// <summary>Sets which point operations (move, add, delete) the shape supports.</summary>
        protected abstract void SetEditModeStatus();

        /// <summary>Gives a side without extent a unit extent.</summary>
        protected virtual void ZeroSizeShapeUnitScale(bool isShapeWidth)
        {
        }

        /// <summary>Returns the stream of a tool cursor, by shape name ("IPCSLine", ...).</summary>
        public static Stream GetCursorStream(string name)
        {
            return typeof(BasicShapeBase).Assembly.GetManifestResourceStream(
                string.Format(System.Globalization.CultureInfo.InvariantCulture, CursorResourceNameFormat, name));
        }

        /// <summary>Throws when a coordinate of the point is outside the range.</summary>
        public static void CheckPointRangeWithMessage(Point point, string propertyName, double lowLimit, double highLimit)
        {
            CoerceCallbackHelper.CheckPointRange(point, propertyName, lowLimit, highLimit);
        }

        /// <summary>Throws when a coordinate of the point is outside the location range.</summary>
        public static void CheckPointRangeWithMessage(Point point, string propertyName)
        {
            CheckPointRangeWithMessage(point, propertyName, Constants.MinLocation, Constants.MaxLocation);
        }

        /// <summary>
        /// Throws when the geometry is missing (its points fell together) or its bounds are
        /// outside the shape size range.
        /// </summary>
        public static void CheckShapeSize(Geometry geometry)
        {
            Rect bounds = geometry == null ? Rect.Empty : geometry.Bounds;
            if (bounds.IsEmpty || (bounds.Width + bounds.Height) <= Constants.MinPathShapeSize)
            {
                throw new ArgumentOutOfRangeException(
                    ShapeWidthProperty.Name,
                    Common.Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(ShapeWidthProperty.Name, Constants.MinPathShapeSize, Constants.MaxShapeSize));
            }

            CoerceCallbackHelper.CheckRange(bounds.Width, ShapeWidthProperty.Name, Constants.MinPathShapeSize, Constants.MaxShapeSize);
            CoerceCallbackHelper.CheckRange(bounds.Height, ShapeHeightProperty.Name, Constants.MinPathShapeSize, Constants.MaxShapeSize);
        }

        /// <summary>
        /// Makes the shape size follow the bounds of a rebuilt geometry, without rescaling.
        /// </summary>
        public static void UpdateShapeSize(DependencyObject obj, Rect bounds)
        {
            BasicShapeBase shape = obj as BasicShapeBase;
            if (shape == null || bounds.IsEmpty)
            {
                return;
            }

            shape.isUpdatingShapeSize = true;
            try
            {
                shape.ShapeWidth = bounds.Width;
                shape.ShapeHeight = bounds.Height;
            }
            finally
            {
                shape.isUpdatingShapeSize = false;
            }

            shape.isZeroWidthPathShape = bounds.Width == 0;
            shape.isZeroHeightPathShape = bounds.Height == 0;
        }

        protected static object ShapeWidthCoerceValueCallback(DependencyObject d, object value)
        {
            return CoerceShapeSize(d, value, true);
        }

        protected static object ShapeHeightCoerceValueCallback(DependencyObject d, object value)
        {
            return CoerceShapeSize(d, value, false);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // When Initialize, Set the Edit Mode Status; a side without extent gets a unit one.
            SetEditModeStatus();
            if (ShapeWidth == 0)
            {
                ZeroSizeShapeUnitScale(true);
            }
            if (ShapeHeight == 0)
            {
                ZeroSizeShapeUnitScale(false);
            }
        }

        /// <summary>
        /// Draws the shape, on guidelines at the edges of its geometry when
        /// <see cref="shouldUseGuidelineSet"/> is set.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect bounds = DefiningGeometry.Bounds;
            if (!shouldUseGuidelineSet || bounds.IsEmpty)
            {
                base.OnRender(drawingContext);
                return;
            }

            double halfPen = StrokeThickness / 2;
            GuidelineSet guidelines = new GuidelineSet(
                new double[] { bounds.Left - halfPen, bounds.Right + halfPen },
                new double[] { bounds.Top - halfPen, bounds.Bottom + halfPen });
            drawingContext.PushGuidelineSet(guidelines);
            base.OnRender(drawingContext);
            drawingContext.Pop();
        }

        /// <summary>
        /// Range check of a shape size given by the user; the shape then checks its rescaled
        /// points. Sizes that follow the geometry, and values read while loading, pass as they are.
        /// </summary>
        private static object CoerceShapeSize(DependencyObject d, object value, bool isShapeWidth)
        {
            BasicShapeBase shape = d as BasicShapeBase;
            if (shape == null || shape.isUpdatingShapeSize || !shape.IsInitialized)
            {
                return value;
            }

            DependencyProperty property = isShapeWidth ? ShapeWidthProperty : ShapeHeightProperty;
            double newSize = (double)value;
            CoerceCallbackHelper.CheckRange(newSize, property.Name, shape.MinShapeSize, Constants.MaxShapeSize);

            double oldSize = isShapeWidth ? shape.ShapeWidth : shape.ShapeHeight;
            shape.ShapeSizeChangedCoerce(d, value, GetSizeScale(oldSize, newSize, isShapeWidth));
            return value;
        }

        private static void ShapeSizeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            BasicShapeBase shape = d as BasicShapeBase;
            if (shape == null || shape.isUpdatingShapeSize || !shape.IsInitialized)
            {
                return;
            }

            bool isShapeWidth = args.Property == ShapeWidthProperty;
            double oldSize = (double)args.OldValue;
            double newSize = (double)args.NewValue;
            if (oldSize == 0)
            {
                shape.newSizeOfPathShape = newSize;
            }

            Size scale = GetSizeScale(oldSize, newSize, isShapeWidth);
            shape.SizeScaleChanged(d, new DependencyPropertyChangedEventArgs(args.Property, Constants.DefaultSizeScale, scale));
        }

        /// <summary>
        /// Scale from the old to the new size on one side, the other side unscaled. A side that
        /// had no extent gets a scale above 1, which tells the shape to spread it to
        /// <see cref="newSizeOfPathShape"/>.
        /// </summary>
        private static Size GetSizeScale(double oldSize, double newSize, bool isShapeWidth)
        {
            double ratio = oldSize == 0 || double.IsNaN(oldSize)
                ? Constants.DefaultSizeScale.Width + newSize
                : newSize / oldSize;

            return isShapeWidth
                ? new Size(ratio, Constants.DefaultSizeScale.Height)
                : new Size(Constants.DefaultSizeScale.Width, ratio);
        }
    }
}
