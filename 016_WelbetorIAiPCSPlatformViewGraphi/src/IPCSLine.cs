/*
 * Implements a designer line shape whose geometry comes from four coordinate dependency
 * properties, X1, Y1, X2 and Y2, together with an adorner that lets the user drag the line's two
 * endpoints. A change to any coordinate runs its changed callback. That callback re-coerces the
 * other three and then rebuilds PathData and the shape size through GeometryChangedCallback. In
 * design mode the coerce callbacks range-check each coordinate and drop a change that would make
 * |dx|+|dy| smaller than MinLineLength. The callbacks do nothing until the element is initialized,
 * and OnInitialized then builds the geometry once. The adorner copies the two endpoints, previews
 * them on a tentative line, and on commit rebases them to the top-left corner. It writes them,
 * with Canvas.Left and Canvas.Top, in one designer transaction.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel;
using System.ComponentModel.Design;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    #region IPCS Line
    /// <summary>
    /// <para>Summary: IPCS Line</para>
    /// <para>
    /// IPCS line contains basic shape properties too,
    /// you can use these properties to specify lines: 
    /// Stroke, StrokeThickness, StrokeStartLineCap,
    /// StrokeEndLineCap, StrokeDashArray, StrokeDashCap,
    /// StrokeDashOffset, Fill.
    /// </para>
    /// </summary>
    [ComponentInfo(typeof(IPCSLine), "IPCSLine", "IPCSLineDesc", @"Icons\LineNormalImage.xaml")]
    [EditPoint(typeof(BasicShapeEditPointCommonMouseEventStrategy))]
    [ExtentionAdorner(typeof(IPCSLineResizingAdorner))]
    [MouseEventStrategy(typeof(IPCSLineMouseEventStrategy))]
    [Editor(typeof(LinePropertyDialog), typeof(ComponentEditor))]
    public class IPCSLine : IPCSPathShape, ISupportEditPoints
    {
        #region Class Members
        /// <summary>
        /// Key passed to ConfigurationManager.GetvalueByKey in the constructor; when the value read
        /// under it is 0, shouldUseGuidelineSet is turned off for this line.
        /// </summary>
        private const string registryKey = @"ShouldUseGuidelineSetForIPCSLineKey";
        /// <summary>
        /// Cached length filled by CalculatePathLength and returned by the PathLength override; it
        /// stays 0 until CalculatePathLength has run.
        /// </summary>
        private double pathLength;
        #endregion

        #region Dependency Properties

        #region X1
        /// <summary>
        /// Summary: X1 Property
        /// </summary>
        public static readonly DependencyProperty X1Property;

        /// <summary>
        /// Summary: Gets or sets X1
        /// </summary>
        public double X1
        {
            // Reads return the effective value, which has passed CoerceX1ValueCallback, so in
            // design mode a write that would shorten the line below MinLineLength reads back as
            // the previous X1.
            get => (double)GetValue(X1Property);
            // After initialization, a write here runs X1ChangedCallback, which re-coerces the
            // other three coordinates and rebuilds PathData.
            set => SetValue(X1Property, value);
        }
        #endregion

        #region Y1
        /// <summary>
        /// Summary: Y1 Property
        /// </summary>
        public static readonly DependencyProperty Y1Property;

        /// <summary>
        /// Summary: Gets or sets Y1
        /// </summary>
        public double Y1
        {
            get => (double)GetValue(Y1Property);
            set => SetValue(Y1Property, value);
        }
        #endregion

        #region X2
        /// <summary>
        /// Summary: X2 Property
        /// </summary>
        public static readonly DependencyProperty X2Property;

        /// <summary>
        /// Summary: Gets or sets X2
        /// </summary>
        public double X2
        {
            get => (double)GetValue(X2Property);
            set => SetValue(X2Property, value);
        }
        #endregion

        #region Y2
        /// <summary>
        /// Summary: Y2 Property
        /// </summary>
        public static readonly DependencyProperty Y2Property;

        /// <summary>
        /// Summary: Gets or sets Y2
        /// </summary>
        public double Y2
        {
            get => (double)GetValue(Y2Property);
            set => SetValue(Y2Property, value);
        }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Summary: Constructor
        /// </summary>
        public IPCSLine()
        {
            // At this point the element is not initialized, so X2ChangedCallback returns early and
            // no geometry is built; OnInitialized builds it later.
            X2 = Constants.IPCSLineDefaultX2;
            // All four coordinates share one default and only X2 is moved, so a new line is
            // horizontal with zero height; SizeScaleChanged and ZeroSizeShapeUnitScale read this
            // flag to decide which endpoint to move.
            isZeroHeightPathShape = true;
            // The result is unboxed straight to int, so the stored value must be an int; 1 is
            // passed as the second argument to the lookup.
            int registryValue = (int)ConfigurationManager.GetvalueByKey(registryKey, 1);
            if (registryValue == 0)
            {
                shouldUseGuidelineSet = false;
            }
        }
        #endregion

        #region Static Constructor
        /// <summary>
        /// Summary: Static Constructor
        /// </summary>
        static IPCSLine()
        {
            // Override the StrokeThickness property
            FrameworkPropertyMetadata sklncFPM =
                new FrameworkPropertyMetadata(Constants.DefaultPathStrokeThickness,
                FrameworkPropertyMetadataOptions.AffectsMeasure |
                FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowChangedCallback,
                new CoerceValueCallback(CoerceCallbackHelper.CoerceStrokeThickness));
            // Applies only to IPCSLine and types derived from it: stroke changes trigger measure
            // and render, call ArrowChangedCallback, and are coerced by
            // CoerceCallbackHelper.CoerceStrokeThickness.
            Shape.StrokeThicknessProperty.OverrideMetadata(typeof(IPCSLine), sklncFPM);

            // Override the ShapeWidth property
            FrameworkPropertyMetadata swFPM =
               new FrameworkPropertyMetadata(Constants.IPCSLineDefaultLineLength,
               null,
               new CoerceValueCallback(PathShapeWidthCoerceValueCallback));
            // ShapeWidth defaults to IPCSLineDefaultLineLength for lines and is coerced by
            // PathShapeWidthCoerceValueCallback; no changed callback is given here.
            BasicShapeBase.ShapeWidthProperty.OverrideMetadata(typeof(IPCSLine), swFPM);

            // Override the ShapeHeight property
            FrameworkPropertyMetadata shFPM =
               new FrameworkPropertyMetadata(Constants.MinBasicShapeSize,
               null,
               new CoerceValueCallback(PathShapeHeightCoerceValueCallback));
            // ShapeHeight defaults to MinBasicShapeSize for lines, matching the zero-height
            // default line, and is coerced by PathShapeHeightCoerceValueCallback.
            BasicShapeBase.ShapeHeightProperty.OverrideMetadata(typeof(IPCSLine), shFPM);

            #region Dependency Properties definition
            // IPCSLine X1:     double
            FrameworkPropertyMetadata x1FPM =
                new FrameworkPropertyMetadata(Constants.IPCSLineDefaultCoordinate,
                                                  FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                                                  new PropertyChangedCallback(X1ChangedCallback),
                                                  CoerceX1ValueCallback);

            // AffectsParentMeasure makes the containing panel re-measure when this endpoint moves;
            // X1ChangedCallback and CoerceX1ValueCallback enforce the cross-coordinate rules.
            X1Property = DependencyProperty.Register("X1",
                                                     typeof(double),
                                                     typeof(IPCSLine),
                                                     x1FPM);

            // IPCSLine Y1:     double
            FrameworkPropertyMetadata y1FPM =
                new FrameworkPropertyMetadata(Constants.IPCSLineDefaultCoordinate,
                                                  FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                                                  new PropertyChangedCallback(Y1ChangedCallback),
                                                  CoerceY1ValueCallback);

            // Registered like X1, with Y1ChangedCallback and CoerceY1ValueCallback.
            Y1Property = DependencyProperty.Register("Y1",
                                                     typeof(double),
                                                     typeof(IPCSLine),
                                                     y1FPM);

            // IPCSLine X2:     double
            FrameworkPropertyMetadata x2FPM =
                new FrameworkPropertyMetadata(Constants.IPCSLineDefaultCoordinate,
                                                  FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                                                  new PropertyChangedCallback(X2ChangedCallback),
                                                  CoerceX2ValueCallback);

            // Registered like X1; the constructor immediately replaces the shared default with
            // IPCSLineDefaultX2.
            X2Property = DependencyProperty.Register("X2",
                                                     typeof(double),
                                                     typeof(IPCSLine),
                                                     x2FPM);

            // IPCSLine Y2:     double
            FrameworkPropertyMetadata y2FPM =
                new FrameworkPropertyMetadata(Constants.IPCSLineDefaultCoordinate,
                                                  FrameworkPropertyMetadataOptions.AffectsParentMeasure,
                                                  new PropertyChangedCallback(Y2ChangedCallback),
                                                  CoerceY2ValueCallback);

            // Registered like X1, with Y2ChangedCallback and CoerceY2ValueCallback.
            Y2Property = DependencyProperty.Register("Y2",
                                                     typeof(double),
                                                     typeof(IPCSLine),
                                                     y2FPM);
            #endregion
            // Override the Opacity property
            FrameworkPropertyMetadata opFPM =
                new FrameworkPropertyMetadata(
                                              null,
                                              CoerceOpacityProperty);

            // Adds CoerceOpacityProperty as the opacity coercion for lines, with no changed
            // callback.
            OpacityProperty.OverrideMetadata(typeof(IPCSLine), opFPM);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reverrride PathLength
        /// </summary> 
        protected override double PathLength => pathLength;
        /// <summary>
        /// Override RotateTracable
        /// </summary>
        protected override bool RotateTracable => Constants.IPCSLineRotateTracable;
        /// <summary>
        /// Override IsClosedShape
        /// </summary>
        protected override bool IsClosedShape => Constants.IPCSLineIsClosedShape;
        #endregion

        #region override XAML serialization
        /// <summary>
        ///  Determine whether the TypeConverter has to be used the serialize the ShapeHeight property.
        /// </summary>
        /// <param name="obj">No using</param>
        /// <returns> return false</returns>
        public bool ShouldSerializeShapeHeight(DependencyObject obj)
        {
            // Always false, whatever the argument, so ShapeHeight is not written to XAML; on load
            // the size is rebuilt from X1..Y2 by GeometryChangedCallback.
            return false;
        }
        /// <summary>
        /// Determine whether the TypeConverter has to be used the serialize the ShapeWidth property.
        /// </summary>
        /// <param name="obj">No using</param>
        /// <returns> return false</returns>
        public bool ShouldSerializeShapeWidth(DependencyObject obj)
        {
            // Always false, so ShapeWidth is not serialized either; the width follows from the
            // endpoint coordinates.
            return false;
        }
        #endregion
        #region Helper Methods
        /// <summary>
        ///  Geometry changed callback
        /// </summary>
        /// <param name="obj">Line object</param>
        private static void GeometryChangedCallback(DependencyObject obj)
        {
            // Uses an as cast with no null check, so it is only called with IPCSLine instances.
            IPCSLine line = obj as IPCSLine;
            // Coordinates set while loading arrive before initialization and are skipped here;
            // OnInitialized calls this method once, so the geometry is built from the final values
            // whatever order they were set in.
            if (line.IsInitialized == false)
            {
                return;
            }

            Point start = new Point(line.X1, line.Y1);
            Point end = new Point(line.X2, line.Y2);

            // The geometry is built from the stored coordinates, not the DrawingStartPoint and
            // DrawingEndPoint used by GetDrawingPathData.
            line.PathData = GetLineGeometry(start, end);
            // The shape size follows the geometry bounds: a line from (10,20) to (110,20) gives
            // bounds 100 wide and 0 high.
            BasicShapeBase.UpdateShapeSize(obj, line.PathData.Bounds);
        }

        /// <summary>
        /// X1 changed call back
        /// </summary>
        /// <param name="obj">Line object</param>
        /// <param name="args">Changed Arguments</param>
        private static void X1ChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The same early return as GeometryChangedCallback, so nothing is coerced or rebuilt
            // during loading.
            IPCSLine line = obj as IPCSLine;
            if (line.IsInitialized == false)
            {
                return;
            }

            // Each coerce test reads all four coordinates, so after X1 changes the others are
            // re-coerced from their base values; a value rejected earlier for making the line too
            // short can now be accepted.
            obj.CoerceValue(Y1Property);
            obj.CoerceValue(X2Property);
            obj.CoerceValue(Y2Property);

            // The geometry is rebuilt only after the re-coercion, so PathData reflects all four
            // settled coordinates.
            GeometryChangedCallback(obj);
        }

        /// <summary>
        /// Y1 changed call back
        /// </summary>
        /// <param name="obj">Line object</param>
        /// <param name="args">Changed Arguments</param>
        private static void Y1ChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSLine line = obj as IPCSLine;
            if (line.IsInitialized == false)
            {
                return;
            }

            // Same pattern as X1ChangedCallback, re-coercing every coordinate except Y1.
            obj.CoerceValue(X1Property);
            obj.CoerceValue(X2Property);
            obj.CoerceValue(Y2Property);

            GeometryChangedCallback(obj);
        }

        /// <summary>
        /// X2 changed call back
        /// </summary>
        /// <param name="obj">Line object</param>
        /// <param name="args">Changed Arguments</param>
        private static void X2ChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSLine line = obj as IPCSLine;
            if (line.IsInitialized == false)
            {
                return;
            }

            // Same pattern as X1ChangedCallback, re-coercing every coordinate except X2.
            obj.CoerceValue(X1Property);
            obj.CoerceValue(Y1Property);
            obj.CoerceValue(Y2Property);

            GeometryChangedCallback(obj);
        }

        /// <summary>
        /// Y2 changed call back
        /// </summary>
        /// <param name="obj">Line object</param>
        /// <param name="args">Changed Arguments</param>
        private static void Y2ChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSLine line = obj as IPCSLine;
            if (line.IsInitialized == false)
            {
                return;
            }
            // Same pattern as X1ChangedCallback, re-coercing every coordinate except Y2.
            obj.CoerceValue(X1Property);
            obj.CoerceValue(Y1Property);
            obj.CoerceValue(X2Property);

            GeometryChangedCallback(obj);
        }

        /// <summary>
        /// Get the Geometry
        /// </summary>
        /// <returns>PathGeometry has been generated</returns>
        protected override PathGeometry GetDrawingPathData()
        {
            // Unlike GeometryChangedCallback, this uses the base class's DrawingStartPoint and
            // DrawingEndPoint rather than X1..Y2.
            return GetLineGeometry(DrawingStartPoint, DrawingEndPoint);
        }

        /// <summary>
        /// Calculate the Pathlength by start point and end point
        /// </summary>
        protected override void CalculatePathLength()
        {
            var startPoint = new Point(this.X1, this.Y1);
            var endPoint = new Point(this.X2, this.Y2);
            // The length is taken between the two stored endpoints and cached in pathLength for
            // the PathLength override.
            pathLength = PathGeometryHelper.GetLengthBetweenTwoPoint(endPoint, startPoint);
        }

        /// <summary>
        /// Coerce call back for X1.
        /// </summary>
        /// <param name="d">X1 dependency object.</param>
        /// <param name="value">coerced value.</param>
        /// <returns>New value.</returns>
        private static object CoerceX1ValueCallback(DependencyObject d, object value)
        {
            IPCSLine line = d as IPCSLine;
            double x1 = (double)value;
            // Outside design mode the proposed value is returned unchanged, with no range or
            // length check.
            if (DesignerProperties.GetIsInDesignMode(line))
            {
                // Checks x1 against MinLocation and MaxLocation, passing the type name to
                // CheckRange.
                CheckRange(x1, d.DependencyObjectType.Name, Constants.MinLocation, Constants.MaxLocation);

                // Uses |dx|+|dy| with the proposed x1 and the current other three. With X2=10 and
                // Y1=Y2=0, moving X1 from 0 to 8 gives 2, so the move is kept only if
                // MinLineLength is at most 2; otherwise the current X1 is returned. Before
                // initialization the test is skipped.
                if (line.IsInitialized == true && Math.Abs(line.X2 - x1) + Math.Abs(line.Y2 - line.Y1) < Constants.MinLineLength)
                {
                    x1 = line.X1;
                }
            }
            return x1;
        }

        /// <summary>
        /// Coerce call back for Y1.
        /// </summary>
        /// <param name="d">Y1 dependency object.</param>
        /// <param name="value">coerced value.</param>
        /// <returns>New value.</returns>
        protected static object CoerceY1ValueCallback(DependencyObject d, object value)
        {
            IPCSLine line = d as IPCSLine;
            double y1 = (double)value;
            if (DesignerProperties.GetIsInDesignMode(line))
            {
                CheckRange(y1, line.DependencyObjectType.Name, Constants.MinLocation, Constants.MaxLocation);

                // Same rule as CoerceX1ValueCallback: the proposed y1 is tested with the current
                // X1, X2 and Y2, and the current Y1 is kept if |dx|+|dy| falls below
                // MinLineLength.
                if (line.IsInitialized == true && Math.Abs(line.X2 - line.X1) + Math.Abs(line.Y2 - y1) < Constants.MinLineLength)
                {
                    y1 = line.Y1;
                }
            }
            return y1;
        }

        /// <summary>
        /// Coerce call back for X2.
        /// </summary>
        /// <param name="d">X2 dependency object.</param>
        /// <param name="value">coerced value.</param>
        /// <returns>New value.</returns>
        protected static object CoerceX2ValueCallback(DependencyObject d, object value)
        {
            IPCSLine line = d as IPCSLine;
            double x2 = (double)value;
            if (DesignerProperties.GetIsInDesignMode(line))
            {
                CheckRange(x2, line.DependencyObjectType.Name, Constants.MinLocation, Constants.MaxLocation);

                // Same rule with the proposed x2 against the current X1, Y1 and Y2.
                if (line.IsInitialized == true && Math.Abs(x2 - line.X1) + Math.Abs(line.Y2 - line.Y1) < Constants.MinLineLength)
                {
                    x2 = line.X2;
                }
            }
            return x2;
        }

        /// <summary>
        /// Coerce call back for Y2.
        /// </summary>
        /// <param name="d">Y2 dependency object.</param>
        /// <param name="value">coerced value.</param>
        /// <returns>New value.</returns>
        protected static object CoerceY2ValueCallback(DependencyObject d, object value)
        {
            IPCSLine line = d as IPCSLine;
            double y2 = (double)value;
            if (DesignerProperties.GetIsInDesignMode(line))
            {
                CheckRange(y2, line.DependencyObjectType.Name, Constants.MinLocation, Constants.MaxLocation);

                // Same rule with the proposed y2 against the current X1, X2 and Y1.
                if (line.IsInitialized == true && Math.Abs(line.X2 - line.X1) + Math.Abs(y2 - line.Y1) < Constants.MinLineLength)
                {
                    y2 = line.Y2;
                }
            }
            return y2;
        }

        /// <summary>
        /// Size scale change when initialized.
        /// </summary>
        /// <param name="obj">IPCSLine object.</param>
        /// <param name="args">Change event argument.</param>
        protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSLine line = obj as IPCSLine;
            // Returns without change when the object is not an IPCSLine.
            if (line == null)
            {
                return;
            }

            Size newSizeScale = (Size)args.NewValue;
            // Both endpoints are scaled by the new SizeScale through
            // PathGeometryHelper.GetScalePoint before the zero-size cases are applied.
            Point startPoint = PathGeometryHelper.GetScalePoint(new Point(line.X1, line.Y1), newSizeScale);
            Point endPoint = PathGeometryHelper.GetScalePoint(new Point(line.X2, line.Y2), newSizeScale);

            // For a line flagged zero-width, when only the width scale grows past the default, the
            // endpoint with the larger Y (the start if its Y is greater, otherwise the end) gets
            // its X set to newSizeOfPathShape, which gives the line that width.
            if (isZeroWidthPathShape == true)
            {
                if (newSizeScale.Width > Constants.DefaultSizeScale.Width && newSizeScale.Height == Constants.DefaultSizeScale.Height)
                {
                    if (startPoint.Y > endPoint.Y)
                    {
                        startPoint.X = newSizeOfPathShape;
                    }
                    else
                    {
                        endPoint.X = newSizeOfPathShape;
                    }
                }
            }

            // The mirror case for a zero-height line: when only the height scale grows, the
            // endpoint with the larger X gets its Y set to newSizeOfPathShape.
            if (isZeroHeightPathShape == true)
            {
                if (newSizeScale.Height > Constants.DefaultSizeScale.Height && newSizeScale.Width == Constants.DefaultSizeScale.Width)
                {
                    if (startPoint.X > endPoint.X)
                    {
                        startPoint.Y = newSizeOfPathShape;
                    }
                    else
                    {
                        endPoint.Y = newSizeOfPathShape;
                    }
                }
            }

            // In design mode the new coordinates are written through TypeDescriptor property
            // descriptors; outside design mode the CLR setters are used directly.
            if (DesignerProperties.GetIsInDesignMode(line))
            {
                PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(this);
                PropertyDescriptor x1PropertyDesc = propertyDescriptorCollection.Find(IPCSLine.X1Property.Name, false);
                PropertyDescriptor y1PropertyDesc = propertyDescriptorCollection.Find(IPCSLine.Y1Property.Name, false);
                PropertyDescriptor x2PropertyDesc = propertyDescriptorCollection.Find(IPCSLine.X2Property.Name, false);
                PropertyDescriptor y2PropertyDesc = propertyDescriptorCollection.Find(IPCSLine.Y2Property.Name, false);
                // Nothing is written unless all four descriptors are found.
                if (x1PropertyDesc != null && y1PropertyDesc != null && x2PropertyDesc != null && y2PropertyDesc != null)
                {
                    // Each write runs that coordinate's coerce and changed callbacks against the
                    // other three as they stand at that moment, so X1 is judged against the old
                    // Y1, X2 and Y2.
                    x1PropertyDesc.SetValue(this, startPoint.X);
                    y1PropertyDesc.SetValue(this, startPoint.Y);
                    x2PropertyDesc.SetValue(this, endPoint.X);
                    y2PropertyDesc.SetValue(this, endPoint.Y);
                }
            }
            else
            {
                // Same order as the design-mode branch; each setter triggers its changed callback
                // and a geometry rebuild.
                line.X1 = startPoint.X;
                line.Y1 = startPoint.Y;
                line.X2 = endPoint.X;
                line.Y2 = endPoint.Y;
            }
        }

        /// <summary>
        /// Coerce call back when ShapeSizeChanged.
        /// </summary>
        /// <param name="d">Dependency object.</param>
        /// <param name="value">Value.</param>
        /// <param name="size">Size.</param>
        protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size)
        {
            // A direct cast, so a non-IPCSLine argument throws here instead of being ignored.
            IPCSLine line = (IPCSLine)d;
            // Computes where both endpoints would land under the proposed size; nothing is
            // assigned, and the method only validates.
            Point startPoint = PathGeometryHelper.GetScalePoint(new Point(line.X1, line.Y1), size);
            Point endPoint = PathGeometryHelper.GetScalePoint(new Point(line.X2, line.Y2), size);

            // Each endpoint is checked against MinLocation and MaxLocation, labelled "StartPoint"
            // or "EndPoint" for the message.
            BasicShapeBase.CheckPointRangeWithMessage(startPoint,
                                                      "StartPoint",
                                                      Constants.MinLocation,
                                                      Constants.MaxLocation);
            BasicShapeBase.CheckPointRangeWithMessage(endPoint,
                                                      "EndPoint",
                                                      Constants.MinLocation,
                                                      Constants.MaxLocation);
            // The scaled endpoints are turned into a trial geometry whose bounds are passed to
            // CheckShapeSize.
            PathGeometry line1 = GetLineGeometry(startPoint, endPoint);
            BasicShapeBase.CheckShapeSize(line1);
        }

        /// <summary>
        /// When Initialize, Set the Edit Mode Status.
        /// </summary>
        protected override void SetEditModeStatus()
        {
            // A line supports both dragging its individual edit points and moving as a whole.
            isCanBeEditPoint = true;
            isCanBeMoved = true;
        }

        /// <summary>
        /// When Initialize, Set the width(height) to 1 when width(height) is zero.
        /// </summary>
        /// <param name="isShapeWidth">width or not.</param>
        protected override void ZeroSizeShapeUnitScale(bool isShapeWidth)
        {
            Point startPoint = new Point(X1, Y1);
            Point endPoint = new Point(X2, Y2);

            // Acts only on a line flagged zero-width or zero-height; isShapeWidth then chooses
            // whether an X or a Y coordinate is raised.
            if (isZeroWidthPathShape || isZeroHeightPathShape)
            {
                if (isShapeWidth)
                {
                    // As in SizeScaleChanged, the endpoint with the larger Y receives the new X,
                    // here MinLineThickness rather than a scaled size.
                    if (startPoint.Y > endPoint.Y)
                    {
                        startPoint.X = Constants.MinLineThickness;
                    }
                    else
                    {
                        endPoint.X = Constants.MinLineThickness;
                    }
                }
                else
                {
                    // The endpoint with the larger X receives Y = MinLineThickness, which gives a
                    // zero-height line that height.
                    if (startPoint.X > endPoint.X)
                    {
                        startPoint.Y = Constants.MinLineThickness;
                    }
                    else
                    {
                        endPoint.Y = Constants.MinLineThickness;
                    }
                }
                // Same write path as SizeScaleChanged: property descriptors in design mode, CLR
                // setters otherwise, with each write triggering coercion and a geometry rebuild.
                if (DesignerProperties.GetIsInDesignMode(this))
                {
                    PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(this);
                    PropertyDescriptor x1Desc = propertyDescriptorCollection.Find(IPCSLine.X1Property.Name, false);
                    PropertyDescriptor y1Desc = propertyDescriptorCollection.Find(IPCSLine.Y1Property.Name, false);
                    PropertyDescriptor x2Desc = propertyDescriptorCollection.Find(IPCSLine.X2Property.Name, false);
                    PropertyDescriptor y2Desc = propertyDescriptorCollection.Find(IPCSLine.Y2Property.Name, false);

                    if (x1Desc != null && y1Desc != null && x2Desc != null && y2Desc != null)
                    {
                        x1Desc.SetValue(this, startPoint.X);
                        y1Desc.SetValue(this, startPoint.Y);
                        x2Desc.SetValue(this, endPoint.X);
                        y2Desc.SetValue(this, endPoint.Y);
                    }
                }
                else
                {
                    X1 = startPoint.X;
                    Y1 = startPoint.Y;
                    X2 = endPoint.X;
                    Y2 = endPoint.Y;
                }

            }
        }
        #endregion

        #region Opacity
        /// <summary>
        /// Coerces the opacity to zero while this element is in edit points mode.
        /// </summary>
        private static object CoerceOpacityProperty(DependencyObject d, object value)
        {
            // Returns a boxed double 0.0 rather than an int, because Opacity is a double property.
            IPCSLine line = d as IPCSLine;
            if (line != null && line.IsInEditPointsMode == true)
            {
                // While IsInEditPointsMode is true the line is coerced to fully transparent,
                // whatever opacity was set.
                return 0.0;
            }
            return value;
        }

        /// <summary>
        /// Backing field for IsInEditPointsMode; the setter does not itself re-coerce Opacity, so
        /// CoerceOpacityProperty sees the new value only the next time Opacity is coerced.
        /// </summary>
        private bool isInEditPointsMode;
        /// <summary>
        /// Gets or sets a value indicating whether this element is in edit points mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInEditPointsMode
        {
            get => isInEditPointsMode;
            set => isInEditPointsMode = value;
        }
        #endregion

        #region override
        protected override void OnInitialized(EventArgs e)
        {
            // The base handler runs first; the coordinate normalization and the first geometry
            // build follow.
            base.OnInitialized(e);
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // Each coordinate is raised to at least MinPathShapeSize only for the length test
                // below; these locals are not written back.
                double x1 = Math.Max(X1, Constants.MinPathShapeSize);
                double y1 = Math.Max(Y1, Constants.MinPathShapeSize);
                double x2 = Math.Max(X2, Constants.MinPathShapeSize);
                double y2 = Math.Max(Y2, Constants.MinPathShapeSize);

                // If the clamped endpoints are closer than MinLineLength, the line is reset to a
                // horizontal segment from (MinPathShapeSize, MinPathShapeSize) to (MinLineLength,
                // MinPathShapeSize).
                if (PathGeometryHelper.GetLengthBetweenTwoPoint(new Point(x1, y1), new Point(x2, y2)) < Constants.MinLineLength)
                {
                    X1 = Constants.MinPathShapeSize;
                    Y1 = Constants.MinPathShapeSize;
                    X2 = Constants.MinLineLength;
                    Y2 = Constants.MinPathShapeSize;
                }

                // Re-runs coercion on the loaded values, so the range checks and the
                // minimum-length rule apply to what came from XAML.
                this.CoerceValue(X1Property);
                this.CoerceValue(Y1Property);
                this.CoerceValue(X2Property);
                this.CoerceValue(Y2Property);
            }

            // Builds PathData and the shape size for the first time in both modes; earlier changed
            // callbacks returned before the element was initialized.
            GeometryChangedCallback(this);
        }
        #endregion
    }
    #endregion

    #region Line EditPoint Adorner
    /// <summary>
    /// <para>Summary: Line EditPoint Adorner</para>
    /// <para>Line edit points adorner is the extension adorner for iPCSLine
    /// to draw new tentative element: iPCSLine,
    /// and to update the points of the element.</para>
    /// </summary>
    internal class IPCSLineEditPointsAdorner : LineShapeEditPointsAdornerBase
    {
        /// <summary>
        /// construnctor of class
        /// </summary>
        public IPCSLineEditPointsAdorner(UIElement element)
            : base(element)
        {
        }

        #region Methods Override
        /// <summary>
        /// Extract point collection from the adroned element.
        /// </summary>
        protected override void ExtractPointCollection()
        {
            // The start point is added before the end point; UpdateElementPoints and
            // UpdatePositionInCanvas read them as the start and the end in that order.
            base.ExtractPointCollection();

            IPCSLine selectedLine = elementAdorned as IPCSLine;
            elementPointCollection.Add(new Point(selectedLine.X1, selectedLine.Y1));
            elementPointCollection.Add(new Point(selectedLine.X2, selectedLine.Y2));
        }

        /// <summary>
        /// Generate new tentative lineseelementAdorned to draw the new points.
        /// </summary>
        protected override void GenerateTentativeElement()
        {
            // The tentative line is created once, with the thin tentative stroke; later calls
            // reuse it and only refresh its coordinates.
            base.GenerateTentativeElement();
            IPCSLine line = elementAdorned as IPCSLine;
            IPCSLine newLine = tentativeElement as IPCSLine;

            if (newLine == null)
            {
                newLine = new IPCSLine();
                newLine.StrokeThickness = Constants.BasicShapeTentativeElementStrokeThickness;
            }

            // The preview is reset to the adorned line's current endpoints each time, so a new
            // drag starts from where the line is.
            newLine.X1 = line.X1;
            newLine.Y1 = line.Y1;
            newLine.X2 = line.X2;
            newLine.Y2 = line.Y2;
            tentativeElement = newLine;
        }

        /// <summary>
        /// Update the points to the adroned element.
        /// </summary>
        protected override void UpdateElementPoints()
        {
            // Runs first because it rebases elementPointCollection to its top-left corner and
            // updates leftMostPosition and topMostPosition, which are the values written below.
            UpdatePositionInCanvas();

            // All six property writes share one designer transaction and commit together; any
            // exception cancels it and is rethrown.
            ITransaction transaction = CreateDesignerTransaction("@IPCSLineEditPoints transaction");
            try
            {
                UpdateElementAdornedProperty(IPCSLine.X1Property.Name, (elementPointCollection[0]).X);
                UpdateElementAdornedProperty(IPCSLine.Y1Property.Name, (elementPointCollection[0]).Y);
                UpdateElementAdornedProperty(IPCSLine.X2Property.Name, (elementPointCollection[1]).X);
                UpdateElementAdornedProperty(IPCSLine.Y2Property.Name, (elementPointCollection[1]).Y);
                // The attached property name is built as "Canvas.Left"; the next line builds
                // "Canvas.Top" the same way.
                UpdateElementAdornedProperty(typeof(System.Windows.Controls.Canvas).Name + "." + System.Windows.Controls.Canvas.LeftProperty.Name, leftMostPosition);
                UpdateElementAdornedProperty(typeof(System.Windows.Controls.Canvas).Name + "." + System.Windows.Controls.Canvas.TopProperty.Name, topMostPosition);

                transaction.Commit();
            }
            catch
            {
                transaction.Cancel();
                throw;
            }
        }

        /// <summary>
        /// When drag EditPoint complete, we remove the tentative editpoint lines and clear the tentative Segment's points after the outside of the VisualElement canvas is detected.
        /// </summary>
        /// <param name="sender">EditPoints.</param>
        /// <param name="e">The Drag complete DragCompletedEventArgs.</param>
        protected override void EditPointDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            UIElement element = sender as UIElement;
            // The dragged thumb returns to its default opacity whether the drag is kept or
            // discarded.
            element.Opacity = Constants.BasicShapeThumbDefaultOpacity;
            if (tentativeSegment.Points.Count == 2)
            {
                Point tentativeSegmentPointX = tentativeSegment.Points[0];
                // The drag goes to the base completion only when the two tentative points are more
                // than MinSize apart by |dx|+|dy|; a drag that collapses the line falls through,
                // and this method makes no property change.
                if (Math.Abs(tentativeSegmentPointX.X - tentativeSegment.Points[1].X) + Math.Abs(tentativeSegment.Points[0].Y - tentativeSegment.Points[1].Y) > Constants.MinSize)
                {
                    base.EditPointDragCompleted(sender, e);
                    return;
                }
            }

            // remove the tentativecanvas and clear the tentativeSegment from parentPanel
            parentPanel.Children.Remove(tentativeCanvas);
            // The discarded preview is removed from the parent panel and its points cleared, and
            // the arrange pass below redraws the edit points at the unchanged line.
            tentativeSegment.Points.Clear();

            // Trigger the ArrangeOverride function to render the EditPoint again
            this.InvalidateArrange();
        }

        /// <summary>
        /// Render the visual componets for the Line EditPoint Adorner
        /// </summary>
        /// <param name="finalSize">The render size</param>
        /// <returns>The arranged size</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The adorner is sized from the tentative line's geometry bounds plus MinSize in each
            // direction.
            Rect bounds = ((IPCSLine)(visualCollection[Constants.BasicShapeTentativeElementIndex])).PathData.Bounds;
            finalSize.Width = bounds.Width + Constants.MinSize;
            finalSize.Height = bounds.Height + Constants.MinSize;
            // A zero dimension, which can occur for a horizontal or vertical preview, falls back
            // to the adorned line's StrokeThickness.
            if (finalSize.Width == 0)
            {
                finalSize.Width = ((IPCSLine)(elementAdorned)).StrokeThickness;
            }

            if (finalSize.Height == 0)
            {
                finalSize.Height = ((IPCSLine)(elementAdorned)).StrokeThickness;
            }

            // After the base arrange, the preview stroke takes an editing color derived from the
            // parent panel's background.
            Size retsize = base.ArrangeOverride(finalSize);
            ((IPCSLine)(tentativeElement)).Stroke = ColorHelper.GetComponentEditingColor(parentPanel.Background);
            return retsize;
        }

        /// <summary>
        /// Update the BasicShape's position in the Canvas
        /// </summary>
        private void UpdatePositionInCanvas()
        {
            double left;
            double top;
            Point positionInCanvas;
            MatrixTransform renderTransform;
            Point rotatedPosition;

            Point point0 = elementPointCollection[0];
            // left and top are the smaller X and the smaller Y of the two points, the top-left
            // corner of the line's bounding box.
            left = Math.Min(point0.X, elementPointCollection[1].X);
            {
                Point p = elementPointCollection[0];
                top = Math.Min(p.Y, elementPointCollection[1].Y);
                positionInCanvas = new Point(left, top);
                renderTransform = elementAdorned.RenderTransform as MatrixTransform;
                // Under a non-identity matrix render transform, the corner is mapped through that
                // transform before being applied to the canvas position.
                if (renderTransform != null && renderTransform.Matrix != Matrix.Identity)
                {
                    renderTransform.TryTransform(positionInCanvas, out rotatedPosition);
                    positionInCanvas = rotatedPosition;
                }

                // The corner offset is added to the existing leftMostPosition and topMostPosition
                // rather than replacing them.
                leftMostPosition += positionInCanvas.X;
                topMostPosition += positionInCanvas.Y;

                {
                    Point p0 = elementPointCollection[0];
                    // Both points are shifted by the corner. For (30,50) and (130,10), left is 30
                    // and top is 10, so the points become (0,40) and (100,0), and with no
                    // transform the canvas position grows by (30,10).
                    elementPointCollection[0] = new Point(p0.X - left, elementPointCollection[0].Y - top);
                    {
                        Point p1 = elementPointCollection[1];
                        elementPointCollection[1] = new Point(p1.X - left, elementPointCollection[1].Y - top);
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
