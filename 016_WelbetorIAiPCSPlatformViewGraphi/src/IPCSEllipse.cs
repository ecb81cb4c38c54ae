/*
 * A designer shape drawn from an EllipseGeometry, rebuilt whenever ShapeWidth or ShapeHeight
 * changes. The static constructor overrides both properties' metadata with a default of
 * MinBasicShapeSize, measure/render flags, a geometry-rebuilding change callback and a
 * range-limiting coerce callback. IPCSCircle reuses the geometry callback and the coerce callback
 * and replaces the change callbacks.
 */
using System.ComponentModel;

using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    [ComponentInfo(typeof(IPCSEllipse),
    "IPCSEllipse",
    "IPCSEllipseDesc",
    "Icons\\EllipseNormalImage.xaml")]
    [MouseEventStrategy(typeof(IPCSEllipseMouseEventStrategy))]
    [Editor(typeof(RectanglePropertyDialog), typeof(ComponentEditor))]
    public class IPCSEllipse : BasicShapeBase
    {
        /// <summary>
        /// Null until the first size change; DefiningGeometry returns Geometry.Empty in that case.
        /// </summary>
        protected EllipseGeometry ellipseGeometry;

        public IPCSEllipse()
            : base()
        {
            // IPCSCircle sets its own single dimension, so the rectangle defaults are applied only
            // to plain ellipses and other subclasses.
            if (!(this is IPCSCircle))
            {
                this.ShapeWidth = Constants.DefalutRectangleWidth;
                this.ShapeHeight = Constants.DefalutRectangleHeight;
            }
        }

        static IPCSEllipse()
        {
            FrameworkPropertyMetadata fMetadata = new FrameworkPropertyMetadata(
            Constants.MinBasicShapeSize,
            FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(IPCSEllipse.GeometryChangeCallBack),
            new CoerceValueCallback(ShapeSizeCoerceValueCallback));
            BasicShapeBase.ShapeWidthProperty.OverrideMetadata(typeof(IPCSEllipse), fMetadata);

            FrameworkPropertyMetadata fMetadata1 = new FrameworkPropertyMetadata(
            Constants.MinBasicShapeSize,
            FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(IPCSEllipse.GeometryChangeCallBack),
            new CoerceValueCallback(ShapeSizeCoerceValueCallback));
            BasicShapeBase.ShapeHeightProperty.OverrideMetadata(typeof(IPCSEllipse), fMetadata1);
        }

        protected override Geometry DefiningGeometry
        {
            get 
            {
                if (ellipseGeometry == null) return Geometry.Empty;
                return ellipseGeometry;
            }
        }

        protected override double MinShapeSize
        {
            get
            {
                return Constants.MinBasicShapeSize;
            }
        }

        /// <summary>
        /// Shape的高度Updated时行的回调。
        /// </summary>
        /// <param name="obj">the dependency object the value is changing.</param>
        /// <param name="args">contains the old and new values.</param>
        /// <remarks>Updated属性的时候行shape的Updated和resize。</remarks>
        public static void GeometryChangeCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (obj as IPCSEllipse).ellipseGeometry = new EllipseGeometry(new Rect(new Point(), new Size((obj as IPCSEllipse).ShapeWidth,(obj as IPCSEllipse).ShapeHeight)));
        }

        protected static object ShapeSizeCoerceValueCallback(DependencyObject d, object value)
        {
            IPCSEllipse shape = d as IPCSEllipse;
            string elementName = shape.DependencyObjectType.Name;
            // After initialization, the value is passed to CoerceCallbackHelper.CheckRange with
            // the type name and the range MinLineLength to MaxSize, then returned unchanged.
            // Before initialization it is clamped silently instead.
            if (shape.IsInitialized)
            {
                CoerceCallbackHelper.CheckRange((double)value, elementName, Constants.MinLineLength, Constants.MaxSize);
            }
            else
            {
                double doubleValue = (double)value;
                if (doubleValue < Constants.MinLineLength)
                {
                    // A value below the minimum is raised to MinLineLength, and a value above the
                    // maximum is capped at MaxSize. Values in between pass through.
                    return Constants.MinLineLength;
                }

                return doubleValue > Constants.MaxSize ? Constants.MaxSize : doubleValue;
            }

            return value;
        }

        /// <summary>
        /// These base hooks are left empty, so scale changes, size coercion and edit-mode status
        /// have no extra effect on this shape.
        /// </summary>
        protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args){}

        protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size){}

        protected override void SetEditModeStatus() {}
    }
}
