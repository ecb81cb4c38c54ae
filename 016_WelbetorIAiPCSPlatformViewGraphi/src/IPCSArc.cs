/*
 * Draws an editable elliptical arc as one open, unfilled ArcSegment path. StartPoint, EndPoint,
 * Size, RotationAngle, IsLargeArc and SweepDirection are dependency properties, and GetArcGeometry
 * turns them into the frozen geometry stored in PathData. A change to any of the first four or to
 * IsLargeArc re-coerces the others before the geometry is rebuilt. In design mode the coerce
 * callbacks refuse a candidate that leaves the edit area, has a near-zero size root, is too short
 * or cannot be placed on the canvas; they keep the current value instead. A rebuild in design mode
 * also goes through ArcShapeBasedInfo, whose change callback shifts the points so the geometry's
 * bounds start at the local origin and moves Canvas.Left and Canvas.Top by the same amount. The
 * isUpdatingPosition, doNotDoCoerceArcRoot and doNotUpdatePositionInCanvas flags switch parts of
 * this chain off while properties are set in batches.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Defines the IPCSArc class.
    /// </summary>
    [EditPoint(typeof(BasicShapeEditPointCommonMouseEventStrategy))]
    [Editor(typeof(ArcPropertyDialog), typeof(ComponentEditor))]
    [MouseEventStrategy(typeof(IPCSArcMouseEventStrategy))]
    [ComponentInfo(typeof(IPCSLine), "IPCSArc", "IPCSArcDesc", "Icons\\ArcNormalImage.xaml")]
    public class IPCSArc : IPCSPathShape, ISupportEditPoints
    {
        /// <summary>
        /// Defines the precisionMargin constant.
        /// </summary>
        private const double precisionMargin = 1E-07;

        /// <summary>
        /// Defines the arc shape based info.
        /// </summary>
        private const ArcShapeBasedInfo DefaultArcShapeBasedInfo = null;

        /// <summary>
        /// Defines the path length.
        /// </summary>
        private double pathLength;

        /// <summary>
        /// Defines the doNotDoCoerceArcRoot.
        /// </summary>
        private bool doNotDoCoerceArcRoot;

        /// <summary>
        /// Defines the isUpdatingPosition.
        /// </summary>
        private bool isUpdatingPosition;

        /// <summary>
        /// Defines the doNotUpdatePositionInCanvas.
        /// </summary>
        private bool doNotUpdatePositionInCanvas;

        /// <summary>
        /// Defines the StartPointProperty.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty;

        /// <summary>
        /// Defines the EndPointProperty.
        /// </summary>
        public static readonly DependencyProperty EndPointProperty;

        /// <summary>
        /// Defines the SizeProperty.
        /// </summary>
        public static readonly DependencyProperty SizeProperty;

        /// <summary>
        /// Defines the RotationAngleProperty.
        /// </summary>
        public static readonly DependencyProperty RotationAngleProperty;

        /// <summary>
        /// Defines the IsLargeArcProperty.
        /// </summary>
        public static readonly DependencyProperty IsLargeArcProperty;

        /// <summary>
        /// Defines the SweepDirectionProperty.
        /// </summary>
        public static readonly DependencyProperty SweepDirectionProperty;

        /// <summary>
        /// Defines the ArcShapeBasedInfoProperty.
        /// </summary>
        public static readonly DependencyProperty ArcShapeBasedInfoProperty;

        /// <summary>
        /// Defines the isInEditPointsMode.
        /// </summary>
        private bool isInEditPointsMode;

        /// <summary>
        /// Defines the isInitialLoading.
        /// </summary>
        private bool isInitialLoading = true;

        /// <summary>
        /// Defines the TagValueForR50300.
        /// </summary>
        private readonly string TagValueForR50300 = "R50300";

        /// <summary>
        /// Initializes a new instance of the <see cref="IPCSArc"/> class.
        /// </summary>
        public IPCSArc()
        {
            // The EndPoint metadata default is the start-point constant, so this assignment is
            // what gives a new arc the default end point. IsInitialized is still false here, so
            // the change callback builds no geometry yet.
            EndPoint = Constants.DefaultArcSectorEndPoint;
            // The handler removes itself when it finishes, so the initial radius check and
            // geometry build run once per instance.
            Initialized += IPCSArc_Initialized;
        }

        /// <summary>
        /// Registers the arc's dependency properties and overrides inherited metadata for this
        /// type. StartPoint, EndPoint, Size and IsLargeArc each have a change callback that
        /// re-coerces the other three. RotationAngle and SweepDirection only rebuild the geometry.
        /// </summary>
        static IPCSArc()
        {
            // Stroke thickness affects measure and render, runs ArrowChangedCallback on change and
            // is coerced by CoerceCallbackHelper.CoerceStrokeThickness.
            FrameworkPropertyMetadata strokeThicknessMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultPathStrokeThickness,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowChangedCallback,
                CoerceCallbackHelper.CoerceStrokeThickness
                );
            StrokeThicknessProperty.OverrideMetadata(
                typeof(IPCSArc),
                strokeThicknessMetadata);

            // The default ShapeWidth is the default arc width. It has no change callback, because
            // GeometryChangedCallback sets the shape size from the geometry bounds.
            FrameworkPropertyMetadata shapeWidthMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorSize.Width,
                null,
                PathShapeWidthCoerceValueCallback);

            ShapeWidthProperty.OverrideMetadata(typeof(IPCSArc), shapeWidthMetadata);

            // The default ShapeHeight mirrors the width override and uses the default arc height.
            FrameworkPropertyMetadata shapeHeightMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorSize.Height,
                null,
                PathShapeHeightCoerceValueCallback);

            ShapeHeightProperty.OverrideMetadata(typeof(IPCSArc), shapeHeightMetadata);

            // StartPoint coercion validates each candidate against the current EndPoint, Size and
            // flags. The change callback then re-coerces those values against the new start.
            FrameworkPropertyMetadata startPointMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorStartPoint,
                FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                StartPointChangedCallback,
                CoerceStartPointValueCallback);

            StartPointProperty = DependencyProperty.Register(
                "StartPoint",
                typeof(Point),
                typeof(IPCSArc),
                startPointMetadata);

            // The registered EndPoint default reuses the start-point constant. The instance
            // constructor overrides it.
            FrameworkPropertyMetadata endPointMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorStartPoint,
                FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                EndPointChangedCallback, CoerceEndPointValueCallback);

            EndPointProperty = DependencyProperty.Register(
                "EndPoint", 
                typeof(Point), 
                typeof(IPCSArc), 
                endPointMetadata);

            FrameworkPropertyMetadata sizeMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorSize,
                FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                SizeChangedCallback, 
                CoerceSizeValueCallback);

            SizeProperty = DependencyProperty.Register(
                "Size",
                typeof(Size),
                typeof(IPCSArc),
                sizeMetadata);

            // RotationAngle has no metadata options, and its change only rebuilds the geometry.
            // Coercion reduces the angle modulo the periphery angle in every mode.
            FrameworkPropertyMetadata rotationAngleMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorRotationAngle,
                GeometryChangedCallback, 
                CoerceRotationAngleValueCallback);

            RotationAngleProperty = DependencyProperty.Register(
                "RotationAngle",
                typeof(double),
                typeof(IPCSArc),
                rotationAngleMetadata);

            // IsLargeArc can be refused in design mode when choosing the other arc would be too
            // short or would put the shape outside the canvas range.
            FrameworkPropertyMetadata isLargeArcMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorIsLargeArc,
                FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                IsLargeArcChangedCallback,
                CoerceIsLargeArcCallback);

            IsLargeArcProperty = DependencyProperty.Register(
                "IsLargeArc",
                typeof(bool),
                typeof(IPCSArc),
                isLargeArcMetadata);

            // SweepDirection has no coerce callback. Any value is accepted, and only the geometry
            // is rebuilt, without re-coercing the other properties.
            FrameworkPropertyMetadata sweepDirectionMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArcSectorSweepDirection,
                GeometryChangedCallback);

            SweepDirectionProperty = DependencyProperty.Register(
                "SweepDirection",
                typeof(SweepDirection),
                typeof(IPCSArc),
                sweepDirectionMetadata);

            // The default is null, and the change callback ignores null. Only a non-null
            // ArcShapeBasedInfo triggers repositioning.
            PropertyMetadata asbInfoMetadata = new PropertyMetadata(null, ArcShapeBasedInfoChangedCallback);

            ArcShapeBasedInfoProperty = DependencyProperty.Register(
                "ArcShapeBasedInfo",
                typeof(ArcShapeBasedInfo),
                typeof(IPCSArc),
                asbInfoMetadata
                );

            // Opacity is coerced to zero whenever coercion runs while IsInEditPointsMode is set.
            FrameworkPropertyMetadata opacityMetadata = new FrameworkPropertyMetadata(Constants.DefaultOpacity, null, CoerceOpacityProperty);
            OpacityProperty.OverrideMetadata(typeof(IPCSArc), opacityMetadata);
            
        }

        /// <summary>
        /// The IPCSArc_Initialized.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void IPCSArc_Initialized(object sender, EventArgs e)
        {
            // Takes half of the vector from EndPoint to StartPoint, which is the offset from the
            // chord midpoint to the start.
            var arcCenterDelta = new Point((StartPoint.X - EndPoint.X) / 2, (StartPoint.Y - EndPoint.Y) / 2) ;
            // The half-chord goes through PathGeometryHelper.TransformPoint with RotationAngle
            // converted from degrees to radians.
            var arcCenterPos = PathGeometryHelper.TransformPoint(new Point(), arcCenterDelta, RotationAngle * Math.PI / 180, new Point());
            // The ratio is x²/w² + y²/h² of the transformed half-chord against the arc radii. A
            // value above 1 means the radii are too small to span the chord. For example,
            // arcCenterPos (-50, 0) with Size 25×25 gives 2500/625 = 4. A zero width or height
            // makes the ratio infinite or NaN, and NaN fails the > 1 tests below.
            var centerDistanceRatio2 = (arcCenterPos.X * arcCenterPos.X) / (Size.Width * Size.Width) + (arcCenterPos.Y * arcCenterPos.Y) / (Size.Height * Size.Height);
            // Both branches apply the same correction, since the square root of the ratio exceeds
            // 1 exactly when the ratio does. This branch is taken when Tag already holds the
            // TagValueForR50300 marker, or in design mode when the builder mode is TikiAutoRegist,
            // and it also writes the marker into Tag.
            if ((this.Tag != null
                && ComponentCustomInfoFormatter.ContainsCustomInfoValue(this.Tag.ToString(), TagValueForR50300))
                || (BuilderOperation.Mode == BuilderOperationMode.TikiAutoRegist && DesignerProperties.GetIsInDesignMode(this)))
            {
                var magnificationValue = Math.Sqrt(centerDistanceRatio2);
                if (magnificationValue > 1)
                {
                    // Scales both radii by the square root of the ratio. In the example, sqrt(4) =
                    // 2, so 25×25 becomes 50×50, exactly half the 100-unit chord. Assigning Size
                    // runs its coercion and SizeChangedCallback, which builds the geometry.
                    Size = new Size(Size.Width * magnificationValue, Size.Height * magnificationValue);
                }
                else
                {
                    // No property changes on this path, so the geometry is built directly.
                    // GeometryChangedCallback does not read its event args, so an empty instance
                    // is enough.
                    GeometryChangedCallback(this, new DependencyPropertyChangedEventArgs());
                }
                // A null Tag is treated as empty text before the marker is appended.
                string orgTag = this.Tag == null ? string.Empty : this.Tag.ToString();
                // Rewrites Tag with the marker added by ComponentCustomInfoFormatter, so an arc
                // carrying this Tag takes this branch again.
                this.Tag = ComponentCustomInfoFormatter.AppendCustomInfo(orgTag, string.Empty, TagValueForR50300, true);
            }
            else
            {
                if (centerDistanceRatio2 > 1)
                {
                    Size = new Size(Size.Width * Math.Sqrt(centerDistanceRatio2), Size.Height * Math.Sqrt(centerDistanceRatio2));
                }
                else
                {
                    GeometryChangedCallback(this, new DependencyPropertyChangedEventArgs());
                }
            }

            // From here on, ArcShapeBasedInfoChangedCallback skips its canvas-position pre-check.
            isInitialLoading = false;
            Initialized -= IPCSArc_Initialized;
        }

        /// <summary>
        /// Gets or sets a value indicating whether DoNotUpdatePositionInCanvas.
        /// </summary>
        internal bool DoNotUpdatePositionInCanvas
        {
            // When set, GeometryChangedCallback skips UpdatePositionInCanvas, and Size and
            // IsLargeArc coercion skip the CheckRangeOfArc test. SizeScaleChanged sets it around
            // its batch of assignments.
            get { return doNotUpdatePositionInCanvas; }
            set { doNotUpdatePositionInCanvas = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether DoNotDoCoerceArcRoot.
        /// </summary>
        internal bool DoNotDoCoerceArcRoot
        {
            // When set, start, end and size coercion skip the near-zero size-root test.
            // SizeScaleChanged holds it during scaling, where the intermediate states may briefly
            // fail that test.
            get { return doNotDoCoerceArcRoot; }
            set { doNotDoCoerceArcRoot = value; }
        }

        /// <summary>
        /// Gets or sets the StartPoint.
        /// </summary>
        public Point StartPoint
        {
            get
            {
                return (Point)GetValue(StartPointProperty);
            }

            set
            {
                SetValue(StartPointProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the EndPoint.
        /// </summary>
        public Point EndPoint
        {
            get
            {
                return (Point)GetValue(EndPointProperty);
            }

            set
            {
                SetValue(EndPointProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Size.
        /// </summary>
        public Size Size
        {
            get
            {
                return (Size)GetValue(SizeProperty);
            }

            set
            {
                SetValue(SizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the RotationAngle.
        /// </summary>
        public double RotationAngle
        {
            get
            {
                return (double)GetValue(RotationAngleProperty);
            }

            set
            {
                SetValue(RotationAngleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsLargeArc.
        /// </summary>
        public bool IsLargeArc
        {
            get
            {
                return (bool)GetValue(IsLargeArcProperty);
            }

            set
            {
                SetValue(IsLargeArcProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the SweepDirection.
        /// </summary>
        public SweepDirection SweepDirection
        {
            get
            {
                return (SweepDirection)GetValue(SweepDirectionProperty);
            }

            set
            {
                SetValue(SweepDirectionProperty, value);
            }
        }

        /// <summary>
        /// Gets the PathLength.
        /// </summary>
        protected override double PathLength
        {
            get
            {
                // Returns the cached length. It is refreshed only by CalculatePathLength and
                // ArcShapeBasedInfoChangedCallback, not on read.
                return this.pathLength;
            }
        }

        /// <summary>
        /// Gets a value indicating whether RotateTracable.
        /// </summary>
        protected override bool RotateTracable
        {
            get
            {
                return Constants.IPCSArcRotateTracable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsClosedShape.
        /// </summary>
        protected override bool IsClosedShape
        {
            get
            {
                return Constants.IPCSArcIsClosedShape;
            }
        }

        /// <summary>
        /// Gets or sets the ArcShapeBasedInfo.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ArcShapeBasedInfo ArcShapeBasedInfo
        {
            // Hidden from designer serialization, so it is not written out with the shape. It
            // carries a snapshot of the arc from UpdatePositionInCanvas to
            // ArcShapeBasedInfoChangedCallback.
            get
            {
                return (ArcShapeBasedInfo)GetValue(ArcShapeBasedInfoProperty);
            }

            set
            {
                SetValue(ArcShapeBasedInfoProperty, value);
            }
        }

        /// <summary>
        /// The ShouldSerializeShapeHeight.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool ShouldSerializeShapeHeight(DependencyObject obj)
        {
            // ShapeHeight is not serialized, because GeometryChangedCallback derives it from the
            // geometry bounds.
            return false;
        }

        /// <summary>
        /// The ShouldSerializeShapeWidth.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool ShouldSerializeShapeWidth(DependencyObject obj)
        {
            // ShapeWidth is not serialized either, for the same reason as ShapeHeight.
            return false;
        }

        /// <summary>
        /// Override This method to make Designer Serialize Size Property.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool ShouldSerializeSize(DependencyObject obj)
        {
            // Reassigning Size stores its effective value as a local value before the serializer
            // reads it. An unchanged value raises no change callback. Returning true asks for Size
            // to be written every time.
            Size = Size;
            return true;
        }

        /// <summary>
        /// The GeometryChangedCallback.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <param name="args">The args<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void GeometryChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Shared change handler for RotationAngle and SweepDirection, also called by the other
            // change callbacks and by IPCSArc_Initialized.
            IPCSArc arc = obj as IPCSArc;
            // Property values set during construction or markup loading build no geometry.
            // IPCSArc_Initialized performs the first build once IsInitialized is true.
            if (arc.IsInitialized == false)
            {
                return;
            }

            if (DesignerProperties.GetIsInDesignMode(arc))
            {
                if (!arc.doNotUpdatePositionInCanvas)
                {
                    // UpdatePositionInCanvas assigns ArcShapeBasedInfo, whose callback may shift
                    // StartPoint and EndPoint and the canvas position before the rebuild below
                    // reads them.
                    arc.UpdatePositionInCanvas();
                }
            }

            // The rebuild reads the current, possibly shifted, property values. The result is
            // frozen and replaces PathData.
            arc.PathData = GetArcGeometry(arc.StartPoint, arc.EndPoint, arc.Size, arc.RotationAngle, arc.IsLargeArc, arc.SweepDirection);
            // Keeps the base shape size in step with the new geometry bounds.
            BasicShapeBase.UpdateShapeSize(obj, arc.PathData.Bounds);
        }

        /// <summary>
        /// The StartPointChangedCallback.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <param name="args">The args<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void StartPointChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // While ArcShapeBasedInfoChangedCallback is assigning properties in a batch,
            // isUpdatingPosition is set, and this cross-coercion and rebuild are skipped. That
            // callback rebuilds once at the end.
            IPCSArc arc = obj as IPCSArc;
            if (arc.isUpdatingPosition == false)
            {
                // CoerceValue reruns each coerce callback on its stored base value. In design mode
                // a value that no longer fits the new start falls back to the current effective
                // value.
                obj.CoerceValue(EndPointProperty);
                obj.CoerceValue(SizeProperty);
                obj.CoerceValue(IsLargeArcProperty);
                GeometryChangedCallback(obj, args);
            }
        }

        /// <summary>
        /// The EndPointChangedCallback.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <param name="args">The args<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void EndPointChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Mirrors StartPointChangedCallback: re-coerces StartPoint, Size and IsLargeArc
            // against the new end, then rebuilds.
            IPCSArc arc = obj as IPCSArc;
            if (arc.isUpdatingPosition == false)
            {
                obj.CoerceValue(StartPointProperty);
                obj.CoerceValue(SizeProperty);
                obj.CoerceValue(IsLargeArcProperty);
                GeometryChangedCallback(obj, args);
            }
        }

        /// <summary>
        /// The SizeChangedCallback.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <param name="args">The args<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void SizeChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Re-coerces both points and IsLargeArc against the new radii, then rebuilds, unless a
            // repositioning batch is running.
            IPCSArc arc = obj as IPCSArc;
            if (arc.isUpdatingPosition == false)
            {
                obj.CoerceValue(StartPointProperty);
                obj.CoerceValue(EndPointProperty);
                obj.CoerceValue(IsLargeArcProperty);
                GeometryChangedCallback(obj, args);
            }
        }

        /// <summary>
        /// The IsLargeArcChangedCallback.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <param name="args">The args<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void IsLargeArcChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Re-coerces both points and Size against the new large-arc choice, then rebuilds,
            // unless a repositioning batch is running.
            IPCSArc arc = obj as IPCSArc;
            if (arc.isUpdatingPosition == false)
            {
                obj.CoerceValue(StartPointProperty);
                obj.CoerceValue(EndPointProperty);
                obj.CoerceValue(SizeProperty);
                GeometryChangedCallback(obj, args);
            }
        }

        /// <summary>
        /// The CoerceStartPointValueCallback.
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/>.</param>
        /// <param name="value">The value<see cref="object"/>.</param>
        /// <returns>The <see cref="object"/>.</returns>
        protected static object CoerceStartPointValueCallback(DependencyObject d, object value)
        {
            // Outside design mode every candidate start point passes through unchanged. In design
            // mode a rejected candidate is replaced by the current StartPoint, so the property
            // keeps its value and no change callback fires.
            IPCSArc arc = d as IPCSArc;

            //Do not allow to Set bad value in design mode.
            if (DesignerProperties.GetIsInDesignMode(arc))
            {
                // the initialize process must be triggered after IPCSArc initialized.
                if (!arc.IsInitialized || arc.isUpdatingPosition)
                {
                    return value;
                }

                // The candidate is tested together with the current EndPoint, Size, RotationAngle
                // and flags.
                System.Windows.Point tryStartPoint = (Point)value;

                // With doNotDoCoerceArcRoot set, arcSizeRoot becomes 0 and the root test below is
                // skipped.
                double arcSizeRoot = arc.doNotDoCoerceArcRoot ? 0 : PathGeometryHelper.GetArcSizeRoot(tryStartPoint, arc.EndPoint, arc.RotationAngle, arc.Size);
                // A throwaway geometry is built only to measure the candidate arc. PathData is not
                // touched.
                PathGeometry tempArcGeometry = GetArcGeometry(tryStartPoint, arc.EndPoint, arc.Size, arc.RotationAngle, arc.IsLargeArc, arc.SweepDirection);
                double arcLength = PathGeometryHelper.GetNonLineApproximatedLength(tempArcGeometry);

                // Check over edit area.
                if (tryStartPoint.X < Constants.MinLocation || tryStartPoint.X > Constants.MaxLocation
                    || tryStartPoint.Y < Constants.MinLocation || tryStartPoint.Y > Constants.MaxLocation
                    || (!arc.doNotDoCoerceArcRoot && EqualityResult.Equal == PrecisionHelper.IsFirstNumEqualToSecondNum(arcSizeRoot, 0, precisionMargin))
                    || arcLength < Constants.MinLineLength)
                {
                    tryStartPoint = arc.StartPoint;
                }

                return tryStartPoint;
            }

            return value;
        }

        /// <summary>
        /// The CoerceEndPointValueCallback.
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/>.</param>
        /// <param name="value">The value<see cref="object"/>.</param>
        /// <returns>The <see cref="object"/>.</returns>
        protected static object CoerceEndPointValueCallback(DependencyObject d, object value)
        {
            // Same rules as CoerceStartPointValueCallback, applied to a candidate end point with
            // the current StartPoint.
            IPCSArc arc = d as IPCSArc;

            //Do not allow to Set bad value in design mode.
            if (DesignerProperties.GetIsInDesignMode(arc))
            {
                // the initialize process must be triggered after IPCSArc initialized.
                if (!arc.IsInitialized || arc.isUpdatingPosition)
                {
                    return value;
                }

                System.Windows.Point tryEndPoint = (Point)value;

                // As for the start point, doNotDoCoerceArcRoot replaces the root with 0 and skips
                // the root test below.
                double arcSizeRoot = arc.doNotDoCoerceArcRoot ? 0 : PathGeometryHelper.GetArcSizeRoot(arc.StartPoint, tryEndPoint, arc.RotationAngle, arc.Size);
                PathGeometry tempArcGeometry = GetArcGeometry(arc.StartPoint, tryEndPoint, arc.Size, arc.RotationAngle, arc.IsLargeArc, arc.SweepDirection);
                double arcLength = PathGeometryHelper.GetNonLineApproximatedLength(tempArcGeometry);

                // Check over edit area.
                if (tryEndPoint.X < Constants.MinLocation || tryEndPoint.X > Constants.MaxLocation
                    || tryEndPoint.Y < Constants.MinLocation || tryEndPoint.Y > Constants.MaxLocation
                    || (!arc.doNotDoCoerceArcRoot && EqualityResult.Equal == PrecisionHelper.IsFirstNumEqualToSecondNum(arcSizeRoot, 0, precisionMargin))
                    || arcLength < Constants.MinLineLength)
                {
                    tryEndPoint = arc.EndPoint;
                }

                return tryEndPoint;
            }

            return value;
        }

        /// <summary>
        /// The CoerceRotationAngleValueCallback.
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/>.</param>
        /// <param name="value">The value<see cref="object"/>.</param>
        /// <returns>The <see cref="object"/>.</returns>
        protected static object CoerceRotationAngleValueCallback(DependencyObject d, object value)
        {
            // This coercion applies in every mode, unlike the other coerce callbacks.
            double rotationAngle = (double)value;
            // The C# remainder keeps the sign of the dividend, so negative angles stay negative.
            // An angle equal to the periphery angle becomes 0.
            return rotationAngle % Constants.PeripheryAngle;
        }

        /// <summary>
        /// The CoerceSizeValueCallback.
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/>.</param>
        /// <param name="value">The value<see cref="object"/>.</param>
        /// <returns>The <see cref="object"/>.</returns>
        protected static object CoerceSizeValueCallback(DependencyObject d, object value)
        {
            // In design mode a candidate Size is kept only if the current points still form a
            // valid, long-enough arc that can be placed on the canvas. Otherwise the current Size
            // is returned.
            IPCSArc arc = d as IPCSArc;

            //Do not allow to Set bad value in design mode.
            if (DesignerProperties.GetIsInDesignMode(arc))
            {
                // the initialize process must be triggered after IPCSArc initialized.
                if (!arc.IsInitialized || arc.isUpdatingPosition)
                {
                    return value;
                }

                System.Windows.Size trySize = (Size)value;

                // The root is computed from the candidate radii with the current points and
                // rotation.
                double arcSizeRoot = arc.doNotDoCoerceArcRoot ? 0 : PathGeometryHelper.GetArcSizeRoot(arc.StartPoint, arc.EndPoint, arc.RotationAngle, trySize);
                PathGeometry tempArcGeometry = GetArcGeometry(arc.StartPoint, arc.EndPoint, trySize, arc.RotationAngle, arc.IsLargeArc, arc.SweepDirection);
                double arcLength = PathGeometryHelper.GetNonLineApproximatedLength(tempArcGeometry);

                // Check over edit area.
                if ((!arc.doNotDoCoerceArcRoot && EqualityResult.Equal == PrecisionHelper.IsFirstNumEqualToSecondNum(arcSizeRoot, 0, precisionMargin))
                    || trySize.Width * 2 < Constants.MinLineLength
                    || trySize.Height * 2 < Constants.MinLineLength
                    || arcLength < Constants.MinLineLength
                    || !(arc.doNotUpdatePositionInCanvas || arc.CheckRangeOfArc(arc, arc.StartPoint, arc.EndPoint, trySize, arc.RotationAngle, arc.IsLargeArc, arc.SweepDirection)))
                {
                    trySize = arc.Size;
                }

                return trySize;
            }

            return value;
        }

        /// <summary>
        /// The CoerceIsLargeArcCallback.
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/>.</param>
        /// <param name="value">The value<see cref="object"/>.</param>
        /// <returns>The <see cref="object"/>.</returns>
        protected static object CoerceIsLargeArcCallback(DependencyObject d, object value)
        {
            // In design mode a candidate IsLargeArc is refused if the arc it selects is shorter
            // than MinLineLength or cannot be placed on the canvas. GetArcSizeRoot takes no
            // IsLargeArc argument, so no root test is made.
            IPCSArc arc = d as IPCSArc;

            //Do not allow to Set bad value in design mode.
            if (DesignerProperties.GetIsInDesignMode(arc))
            {
                // the initialize process must be triggered after IPCSArc initialized.
                if (!arc.IsInitialized || arc.isUpdatingPosition)
                {
                    return value;
                }

                bool tryIsLargeArc = (bool)value;

                // Only the large-arc flag differs from the current arc in this measuring geometry.
                PathGeometry tempArcGeometry = GetArcGeometry(arc.StartPoint, arc.EndPoint, arc.Size, arc.RotationAngle, tryIsLargeArc, arc.SweepDirection);
                double arcLength = PathGeometryHelper.GetNonLineApproximatedLength(tempArcGeometry);

                // Check over edit area.
                if (arcLength < Constants.MinLineLength || !(arc.doNotUpdatePositionInCanvas || arc.CheckRangeOfArc(arc, arc.StartPoint, arc.EndPoint, arc.Size, arc.RotationAngle, tryIsLargeArc, arc.SweepDirection)))
                {
                    tryIsLargeArc = arc.IsLargeArc;
                }

                return tryIsLargeArc;
            }

            return value;
        }

        /// <summary>
        /// The GetDrawingPathData.
        /// </summary>
        /// <returns>The <see cref="PathGeometry"/>.</returns>
        protected override System.Windows.Media.PathGeometry GetDrawingPathData()
        {
            PathGeometry drawingData;
            // The centre comes from the current PathData through PathGeometryHelper. The original
            // and drawing end points are compared around that same centre.
            Point centerPoint = PathGeometryHelper.GetArcCenterPoint(this.PathData);
            // Vector.AngleBetween gives a signed angle in degrees, so its sign tells which side of
            // the start-to-centre line the end lies on.
            double originalVectorsAngle = Vector.AngleBetween(new Vector(StartPoint.X - centerPoint.X, StartPoint.Y - centerPoint.Y), new Vector(EndPoint.X - centerPoint.X, EndPoint.Y - centerPoint.Y));
            double modifiedVectorsAngle = Vector.AngleBetween(new Vector(DrawingStartPoint.X - centerPoint.X, DrawingStartPoint.Y - centerPoint.Y), new Vector(DrawingEndPoint.X - centerPoint.X, DrawingEndPoint.Y - centerPoint.Y));

            // Opposite signs mean the drawing end points have crossed to the other side. The small
            // arc is then drawn. For example, 170° against -175° gives a negative product. A zero
            // angle gives a product of 0, which keeps IsLargeArc.
            if (originalVectorsAngle * modifiedVectorsAngle < 0)
            {
                drawingData = GetArcGeometry(DrawingStartPoint, DrawingEndPoint, Size, RotationAngle, false, SweepDirection);
            }
            else
            {
                drawingData = GetArcGeometry(DrawingStartPoint, DrawingEndPoint, Size, RotationAngle, IsLargeArc, SweepDirection);
            }
            return drawingData;
        }

        /// <summary>
        /// The Calculate PathLength.
        /// </summary>
        protected override void CalculatePathLength()
        {
            // Caches the length of the current PathData. PathLength returns this value until the
            // next call.
            this.pathLength = PathGeometryHelper.GetNonLineApproximatedLength(this.PathData);
        }

        /// <summary>
        /// The SizeScaleChanged.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <param name="args">The args<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Applies a new Size scale factor to the radii and to both points. Root and
            // canvas-range checks are disabled while the three properties change one by one.
            IPCSArc curIPCSArc = obj as IPCSArc;

            if (curIPCSArc == null)
            {
                return;
            }

            Size newShapeSizeScale = (Size)args.NewValue;

            // A sum above 2 means the shape grows on average. For example, a scale of 2×2 sums to
            // 4 and takes the first branch, while 0.5×0.5 (sum 1) and 1×1 (sum 2) take the second.
            double sizeTotalValue = newShapeSizeScale.Width + newShapeSizeScale.Height;

            if (sizeTotalValue > 2)
            {
                // When growing, the radii are enlarged before the points spread apart. For a
                // uniform scale, each intermediate arc then has radii scaled at least as much as
                // its chord.
                this.doNotDoCoerceArcRoot = true;
                curIPCSArc.doNotUpdatePositionInCanvas = true;

                // const IPCSArc: Reset all PathGeometry related property.
                curIPCSArc.Size = PathGeometryHelper.GetScaleSize(curIPCSArc.Size, newShapeSizeScale);
                curIPCSArc.StartPoint = PathGeometryHelper.GetScalePoint(curIPCSArc.StartPoint, newShapeSizeScale);
                curIPCSArc.EndPoint = PathGeometryHelper.GetScalePoint(curIPCSArc.EndPoint, newShapeSizeScale);

                curIPCSArc.doNotUpdatePositionInCanvas = false;
                this.doNotDoCoerceArcRoot = false;
            }
            else
            {
                // When shrinking, the points move closer first and the radii shrink last, which
                // keeps the same relation between radii and chord.
                this.doNotDoCoerceArcRoot = true;
                curIPCSArc.doNotUpdatePositionInCanvas = true;

                // const IPCSArc: Reset all PathGeometry related property.
                curIPCSArc.StartPoint = PathGeometryHelper.GetScalePoint(curIPCSArc.StartPoint, newShapeSizeScale);
                curIPCSArc.EndPoint = PathGeometryHelper.GetScalePoint(curIPCSArc.EndPoint, newShapeSizeScale);
                curIPCSArc.Size = PathGeometryHelper.GetScaleSize(curIPCSArc.Size, newShapeSizeScale);

                curIPCSArc.doNotUpdatePositionInCanvas = false;
                this.doNotDoCoerceArcRoot = false;
            }

            // After the batch, the canvas position is updated once from the final values.
            if (DesignerProperties.GetIsInDesignMode(curIPCSArc))
            {
                UpdatePositionInCanvas();
            }
        }

        /// <summary>
        /// The ShapeSizeChangedCoerce.
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/>.</param>
        /// <param name="value">The value<see cref="object"/>.</param>
        /// <param name="size">The size<see cref="Size"/>.</param>
        protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size)
        {
            // Checks whether the scaled points for the proposed shape size stay in range.
            // CheckPointRangeWithMessage is called for each point, with the name of its property.
            IPCSArc curIPCSArc = (IPCSArc)d;

            // Check new PathStartEnd PathEnd again.
            Point startPoint = PathGeometryHelper.GetScalePoint(curIPCSArc.StartPoint, size);
            Point endPoint = PathGeometryHelper.GetScalePoint(curIPCSArc.EndPoint, size);
            CheckPointRangeWithMessage(startPoint, StartPointProperty.Name);
            CheckPointRangeWithMessage(endPoint, EndPointProperty.Name);
        }

        /// <summary>
        /// The SetEditModeStatus.
        /// </summary>
        protected override void SetEditModeStatus()
        {
            // Allows the arc's points to be edited and the arc to be moved.
            isCanBeEditPoint = true;
            isCanBeMoved = true;
        }

        /// <summary>
        /// The GetArcGeometry.
        /// </summary>
        /// <param name="startPoint">The startPoint<see cref="Point"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="Point"/>.</param>
        /// <param name="size">The size<see cref="Size"/>.</param>
        /// <param name="rotationAngle">The rotationAngle<see cref="double"/>.</param>
        /// <param name="isLargeArc">The isLargeArc<see cref="bool"/>.</param>
        /// <param name="sweepDirection">The sweepDirection<see cref="SweepDirection"/>.</param>
        /// <returns>The <see cref="PathGeometry"/>.</returns>
        private static PathGeometry GetArcGeometry(Point startPoint, Point endPoint, Size size, double rotationAngle, bool isLargeArc, SweepDirection sweepDirection)
        {
            // Builds one figure holding one ArcSegment from startPoint to endPoint. The coerce
            // callbacks use the same builder to measure candidates without touching PathData.
            PathGeometry arcGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            ArcSegment arcSegment = new ArcSegment();

            arcSegment.Size = size;
            arcSegment.RotationAngle = rotationAngle;
            arcSegment.IsLargeArc = isLargeArc;
            arcSegment.SweepDirection = sweepDirection;
            arcSegment.Point = endPoint;

            pathFigure.StartPoint = startPoint;
            // The figure is neither closed nor filled, so only the stroke along the arc is drawn.
            pathFigure.IsClosed = false;
            pathFigure.IsFilled = false;
            pathFigure.Segments.Add(arcSegment);
            arcGeometry.Figures.Add(pathFigure);

            // Freezing makes the geometry read-only and lets it be shared. CanFreeze is checked so
            // that a geometry that cannot be frozen is returned unfrozen.
            if (arcGeometry.CanFreeze)
            {
                arcGeometry.Freeze();
            }

            return arcGeometry;
        }

        /// <summary>
        /// The ArcShapeBasedInfoChangedCallback.
        /// </summary>
        /// <param name="obj">The obj<see cref="DependencyObject"/>.</param>
        /// <param name="args">The args<see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void ArcShapeBasedInfoChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Moves the arc so its geometry bounds start at the local origin and the canvas
            // position absorbs the offset. The new points, radii and flags come from the
            // ArcShapeBasedInfo, and the rotation comes from the arc itself. A null value or a
            // non-arc sender is ignored.
            IPCSArc ipcsArc = obj as IPCSArc;
            ArcShapeBasedInfo arcShapeBasedInfo = args.NewValue as ArcShapeBasedInfo;
            if (ipcsArc != null && arcShapeBasedInfo != null)
            {
                PathGeometry arcGeometry = GetArcGeometry(arcShapeBasedInfo.StartPoint, arcShapeBasedInfo.EndPoint, arcShapeBasedInfo.Size,
                              ipcsArc.RotationAngle, arcShapeBasedInfo.IsLargeArc, arcShapeBasedInfo.SweepDirection);

                double leftMostPosition, topMostPosition, leftMost, topMost;
                Point topLeft;
                MatrixTransform renderTransform = ipcsArc.RenderTransform as MatrixTransform;

                // Yields the bounds' top-left of the new geometry as leftMost, topMost and
                // topLeft, and the arc's current Canvas.Left and Canvas.Top.
                CalculateLeftTopPosition(ipcsArc, arcGeometry, out leftMostPosition, out topMostPosition, out leftMost, out topMost, out topLeft);

                // With a non-identity MatrixTransform, the offset is mapped through the matrix
                // before it is added to the canvas position. The translation part of the matrix is
                // then cleared in place, and the modified transform is written back below.
                if (renderTransform != null && renderTransform.Matrix != Matrix.Identity)
                {
                    renderTransform.TryTransform(topLeft, out topLeft);
                    var matrix = renderTransform.Matrix;
                    matrix.OffsetX = 0;
                    matrix.OffsetY = 0;
                    renderTransform.Matrix = matrix;
                }

                // Example with an identity transform: Canvas.Left 100 and Canvas.Top 50 with
                // bounds top-left (-10, 20) give a new position of (90, 70).
                leftMostPosition = leftMostPosition + topLeft.X;
                topMostPosition = topMostPosition + topLeft.Y;

                // The same offset is removed from the points. In the example, a start of (0, 0)
                // becomes (10, -20), so the drawn arc stays where it was on screen.
                Point changedStartPoint = new Point(arcShapeBasedInfo.StartPoint.X - leftMost, arcShapeBasedInfo.StartPoint.Y - topMost);
                Point changedEndPoint = new Point(arcShapeBasedInfo.EndPoint.X - leftMost, arcShapeBasedInfo.EndPoint.Y - topMost);
                // The passed ArcShapeBasedInfo object is updated in place with the shifted points.
                arcShapeBasedInfo.StartPoint = changedStartPoint;
                arcShapeBasedInfo.EndPoint = changedEndPoint;

                // Suppresses cross-coercion and per-property rebuilds, and makes the design-mode
                // coerce callbacks return values unchanged, while the properties below are
                // assigned.
                ipcsArc.isUpdatingPosition = true;

                if (ipcsArc.isInitialLoading)
                {
                    try
                    {
                        // During initial loading, CoerceCallbackHelper checks the new position
                        // first. If it is out of range, the arc keeps its current canvas position.
                        CoerceCallbackHelper.CoerceCanvasLeft(ipcsArc, leftMostPosition);
                        CoerceCallbackHelper.CoerceCanvasTop(ipcsArc, topMostPosition);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        leftMostPosition = Canvas.GetLeft(ipcsArc);
                        topMostPosition = Canvas.GetTop(ipcsArc);
                    }
                }

                if (DesignerProperties.GetIsInDesignMode(ipcsArc))
                {
                    // In design mode the canvas position and RenderTransform are set through the
                    // TypeDescriptor property descriptors instead of direct setters. They are
                    // assigned before the arc properties.
                    PropertyDescriptor markupPointProperty = TypeDescriptor.GetProperties(ipcsArc)["Canvas.Left"];
                    markupPointProperty.SetValue(ipcsArc, leftMostPosition);
                    markupPointProperty = TypeDescriptor.GetProperties(ipcsArc)["Canvas.Top"];
                    markupPointProperty.SetValue(ipcsArc, topMostPosition);
                    markupPointProperty = TypeDescriptor.GetProperties(ipcsArc)["RenderTransform"];
                    markupPointProperty.SetValue(ipcsArc, renderTransform);
                    ipcsArc.StartPoint = changedStartPoint;
                    ipcsArc.EndPoint = changedEndPoint;
                    ipcsArc.Size = arcShapeBasedInfo.Size;
                    ipcsArc.IsLargeArc = arcShapeBasedInfo.IsLargeArc;
                    ipcsArc.SweepDirection = arcShapeBasedInfo.SweepDirection;
                }
                else
                {
                    ipcsArc.StartPoint = changedStartPoint;
                    ipcsArc.EndPoint = changedEndPoint;
                    ipcsArc.Size = arcShapeBasedInfo.Size;
                    ipcsArc.IsLargeArc = arcShapeBasedInfo.IsLargeArc;
                    ipcsArc.SweepDirection = arcShapeBasedInfo.SweepDirection;
                    // Outside design mode, position and transform are set directly, after the arc
                    // properties.
                    Canvas.SetLeft(ipcsArc, leftMostPosition);
                    Canvas.SetTop(ipcsArc, topMostPosition);
                    ipcsArc.RenderTransform = renderTransform;
                }

                // The guard is lowered only after every property is assigned, so the single
                // rebuild below sees the final values.
                ipcsArc.isUpdatingPosition = false;

                // Rebuilds from the properties as stored, refreshes the cached path length and
                // replaces PathData.
                PathGeometry outerPathGeometry = GetArcGeometry(ipcsArc.StartPoint, ipcsArc.EndPoint, ipcsArc.Size, ipcsArc.RotationAngle, ipcsArc.IsLargeArc, ipcsArc.SweepDirection);
                ipcsArc.pathLength = PathGeometryHelper.GetNonLineApproximatedLength(outerPathGeometry);
                ipcsArc.PathData = outerPathGeometry;

                BasicShapeBase.UpdateShapeSize(obj, ipcsArc.PathData.Bounds);
            }
        }

        /// <summary>
        /// The UpdatePositionInCanvas.
        /// </summary>
        private void UpdatePositionInCanvas()
        {
            // Snapshots the current points, radii and flags into a new ArcShapeBasedInfo.
            // RotationAngle is not copied, because the change callback reads it from the arc.
            ArcShapeBasedInfo arcShapeBasedInfo = new ArcShapeBasedInfo();
            arcShapeBasedInfo.StartPoint = StartPoint;
            arcShapeBasedInfo.EndPoint = EndPoint;
            arcShapeBasedInfo.IsLargeArc = IsLargeArc;
            arcShapeBasedInfo.Size = Size;
            arcShapeBasedInfo.SweepDirection = SweepDirection;
            
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // In design mode the value is set through its TypeDescriptor property descriptor.
                // Either path runs ArcShapeBasedInfoChangedCallback.
                PropertyDescriptor markupPointsProperty = TypeDescriptor.GetProperties(this)["ArcShapeBasedInfo"];
                markupPointsProperty.SetValue(this, arcShapeBasedInfo);
            }
            else
            {
                this.ArcShapeBasedInfo = arcShapeBasedInfo;
            }
        }

        /// <summary>
        /// The CheckRangeOfArc.
        /// </summary>
        /// <param name="control">The control<see cref="IPCSArc"/>.</param>
        /// <param name="startPoint">The startPoint<see cref="Point"/>.</param>
        /// <param name="endPoint">The endPoint<see cref="Point"/>.</param>
        /// <param name="size">The size<see cref="Size"/>.</param>
        /// <param name="rotationAngle">The rotationAngle<see cref="double"/>.</param>
        /// <param name="isLargeArc">The isLargeArc<see cref="bool"/>.</param>
        /// <param name="sweepDirection">The sweepDirection<see cref="SweepDirection"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private bool CheckRangeOfArc(IPCSArc control, Point startPoint, Point endPoint, Size size, double rotationAngle, bool isLargeArc, SweepDirection sweepDirection)
        {
            // Predicts the canvas position the repositioning would give the candidate arc, and
            // reports whether CoerceCallbackHelper accepts it. Unlike
            // ArcShapeBasedInfoChangedCallback, topLeft is not mapped through RenderTransform
            // here.
            PathGeometry arcGeometry = GetArcGeometry(startPoint, endPoint, size, rotationAngle, isLargeArc, sweepDirection);
            double leftMostPosition, topMostPosition, leftMost, topMost;
            Point topLeft;
            CalculateLeftTopPosition(control, arcGeometry, out leftMostPosition, out topMostPosition, out leftMost, out topMost, out topLeft);

            leftMostPosition = leftMostPosition + topLeft.X;
            topMostPosition = topMostPosition + topLeft.Y;

            try 
            {
                // An ArgumentOutOfRangeException from either check means the position is out of
                // range, and false is returned. Any other exception propagates.
                CoerceCallbackHelper.CoerceCanvasLeft(control, leftMostPosition);
                CoerceCallbackHelper.CoerceCanvasTop(control, topMostPosition);
            }
            catch (ArgumentOutOfRangeException) 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The CalculateLeftTopPosition.
        /// </summary>
        /// <param name="control">The control<see cref="IPCSArc"/>.</param>
        /// <param name="arcGeometry">The arcGeometry<see cref="PathGeometry"/>.</param>
        /// <param name="leftMostPosition">The leftMostPosition<see cref="double"/>.</param>
        /// <param name="topMostPosition">The topMostPosition<see cref="double"/>.</param>
        /// <param name="leftMost">The leftMost<see cref="double"/>.</param>
        /// <param name="topMost">The topMost<see cref="double"/>.</param>
        /// <param name="topLeft">The topLeft<see cref="Point"/>.</param>
        private static void CalculateLeftTopPosition(IPCSArc control, PathGeometry arcGeometry, out double leftMostPosition, out double topMostPosition, out double leftMost, out double topMost, out Point topLeft)
        {
            // The left and top of the geometry bounds are returned both as separate values and as
            // topLeft.
            leftMost = arcGeometry.Bounds.Left;
            topMost = arcGeometry.Bounds.Top;
            // Canvas.GetLeft and Canvas.GetTop return NaN when unset, and the NaN then carries
            // into the sums that callers build from them.
            leftMostPosition = Canvas.GetLeft(control);
            topMostPosition = Canvas.GetTop(control);
            topLeft = new Point(leftMost, topMost);
        }

        /// <summary>
        /// The CoerceOpacityProperty.
        /// </summary>
        /// <param name="d">The d<see cref="DependencyObject"/>.</param>
        /// <param name="value">The value<see cref="object"/>.</param>
        /// <returns>The <see cref="object"/>.</returns>
        private static object CoerceOpacityProperty(DependencyObject d, object value)
        {
            IPCSArc arc = d as IPCSArc;
            // A non-arc object, or an arc not in edit-points mode, keeps the requested opacity.
            if (arc != null && arc.IsInEditPointsMode)
            {
                return 0D;
            }

            return value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsInEditPointsMode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInEditPointsMode
        {
            // The setter only stores the flag. The opacity change takes effect the next time
            // OpacityProperty is coerced.
            get { return isInEditPointsMode; }
            set { isInEditPointsMode = value; }
        }
    }
}
