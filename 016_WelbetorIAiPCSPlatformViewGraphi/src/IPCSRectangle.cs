using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Representation of Rectangle type basic shape
    /// </summary>
    [Editor(typeof(RectanglePropertyDialog), typeof(ComponentEditor))]
    [MouseEventStrategy(typeof(IPCSRectangleMouseEventStrategy))]
    [ComponentInfo(typeof(IPCSRectangle), "IPCSRectangle", "IPCSRectangleDesc", "Icons\\RectangleNormalImage.xaml")]
    public class IPCSRectangle : BasicShapeBase
    {
        /// <summary>
        /// Rectangle geometry instance
        /// </summary>
        private RectangleGeometry rectangleGeometry;

        /// <summary>
        /// RoundCorner Dependency Property
        /// Used to set the round corner value for the rectangle geometry.
        /// </summary>
        public static readonly DependencyProperty RoundCornerProperty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public IPCSRectangle()
            : base()
        {
            this.ShapeWidth = Constants.DefalutRectangleWidth;
            this.ShapeHeight = Constants.DefalutRectangleHeight;
        }

        /// <summary>
        /// Static Constructor
        /// </summary>
        static IPCSRectangle()
        {
            // Width and height both start at Constants.MinBasicShapeSize, rebuild the cached
            // geometry on every change and are coerced into range.
            FrameworkPropertyMetadata metadataWidth =
              new FrameworkPropertyMetadata(
                  Constants.MinBasicShapeSize,
                  FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                  new PropertyChangedCallback(GeometryChangeCallBack),
                  new CoerceValueCallback(ShapeSizeCoerceValueCallback));
            BasicShapeBase.ShapeWidthProperty.OverrideMetadata(typeof(IPCSRectangle), metadataWidth);

            FrameworkPropertyMetadata metadataHeight =
                new FrameworkPropertyMetadata(
                    Constants.MinBasicShapeSize,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(GeometryChangeCallBack),
                    new CoerceValueCallback(ShapeSizeCoerceValueCallback));
            BasicShapeBase.ShapeHeightProperty.OverrideMetadata(typeof(IPCSRectangle), metadataHeight);

            FrameworkPropertyMetadata metadata =
                new FrameworkPropertyMetadata(
                    RoundCorner.None,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            // RoundCorner only affects rendering; a rounded geometry is built on each
            // DefiningGeometry read and the cached one is left as it is.
            RoundCornerProperty = DependencyProperty.Register(
                "RoundCorner",
                typeof(RoundCorner),
                typeof(IPCSRectangle),
                metadata);
        }

        /// <summary>
        /// RoundCorner property used to set the round corner value for the rectangle geometry
        /// </summary>
        public RoundCorner RoundCorner
        {
            get { return (RoundCorner)GetValue(RoundCornerProperty); }
            set { SetValue(RoundCornerProperty, value); }
        }

        /// <summary>
        /// Rectangle's minimum shape size property.
        /// </summary>
        protected override double MinShapeSize
        {
            get { return Constants.MinBasicShapeSize; }
        }

        /// <summary>
        /// Retrieves the associated geometry.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                // The cache is empty until size changes through GeometryChangeCallBack, so before
                // that the shape draws nothing.
                if(this.rectangleGeometry == null)
                {
                    return Geometry.Empty;
                }
                if (this.RoundCorner != RoundCorner.None)
                {
                    // The RoundCorner enum value itself is used as both corner radii.
                    return new RectangleGeometry(
                        new Rect(new Point(), new Size(this.ShapeWidth, this.ShapeHeight)),
                        (double)this.RoundCorner,
            
                        (double)this.RoundCorner);
                }
                else
                {
                    return rectangleGeometry;
                }
            }
        }

        /// <summary>
        /// Used to update the internal rectangleGeometry.
        /// </summary>
        /// <param name="obj">The dependency object that has been changed.</param>
        /// <param name="args">The event arguments.</param>
        public static void GeometryChangeCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSRectangle rect = obj as IPCSRectangle;
            // The cache is rebuilt from both current sizes, since a change to either width or
            // height changes the whole rectangle.
            rect.rectangleGeometry = new RectangleGeometry(new Rect(new Point(), new Size(rect.ShapeWidth, rect.ShapeHeight)));
        }

        /// <summary>
        /// ShapeSize coerce callback.
        /// Once initialized, the value is range checked against the minimum line length and the maximum size.
        /// Before that, a smaller value returns the minimum line length and a bigger value returns the maximum size.
        /// Any other value, should return the same value.
        /// </summary>
        /// <param name="d">Dependency Object that has been changed.</param>
        /// <param name="value">Value that needs to be coerced.</param>
        /// <returns>The coerced value.</returns>
        protected static object ShapeSizeCoerceValueCallback(DependencyObject d, object value)
        {
            IPCSRectangle rectangle = d as IPCSRectangle;
            // The name used in messages is the type name, not the name of the property being
            // coerced.
            string propName = rectangle.DependencyObjectType.Name;

            if (value == null)
            {
                string message = Common.Properties.Resources.ArgumentNullException_NullPropertyFormat(propName);
                throw new ArgumentNullException(propName, message);
            }

            // After initialization, values outside MinLineLength..MaxSize go to CheckRange and are
            // not clamped; before initialization they are clamped to that range.
            if (rectangle.IsInitialized == true)
            {
                CoerceCallbackHelper.CheckRange((double)value, propName, Constants.MinLineLength, Constants.MaxSize);
            }
            else
            {
                // For example, before initialization a value below MinLineLength returns
                // MinLineLength and one above MaxSize returns MaxSize.
                double valueDouble = (double)value;
                if (valueDouble < Constants.MinLineLength)
                {
                    return Constants.MinLineLength;
                }
                else if (valueDouble > Constants.MaxSize)
                {
                    return Constants.MaxSize;
                }
                else
                {
                    return value;
                }
            }

            return value;
        }

        /// <summary>
        /// Not needed for the rectangle.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // This version do not need this method.
        }

        /// <summary>
        /// Not needed for the rectangle.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <param name="size"></param>
        protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size)
        {
            // This version do not need this method.
        }

        /// <summary>
        /// Does nothing because Rectangle do not need this method.
        /// </summary>
        protected override void SetEditModeStatus()
        {
            // This version do not need this method.
        }
    }
}
