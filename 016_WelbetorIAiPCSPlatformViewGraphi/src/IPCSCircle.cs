/*
 * Defines an ellipse whose width and height stay equal. The static constructor overrides the
 * ShapeWidth and ShapeHeight metadata for this type with callbacks. Each callback copies the new
 * value to the other dimension and then rebuilds the geometry through
 * IPCSEllipse.GeometryChangeCallBack. Coercion still uses IPCSEllipse's range check. The
 * attributes register the designer's creation strategy, editor, resize adorner and ratio-based
 * resizing.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.Adorners;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    [ComponentInfo(typeof(IPCSCircle),
    "IPCSCircle",
    "IPCSCircleDesc",
    "Icons\\CircleNormalImage.xaml")]
    [Editor(typeof(RectanglePropertyDialog), typeof(ComponentEditor))]
    [MouseEventStrategy(typeof(IPCSCircleMouseEventStrategy))]
    [ExtentionAdorner(typeof(ResizeSnapPointAdorner))]
    [AutomaticResizeBasedOnRatioAttribute]
    public class IPCSCircle : IPCSEllipse
    {
        public IPCSCircle()
        {
            // Only the width is set; its callback copies the value to the height. IPCSEllipse's
            // constructor skips its own defaults for this type.
            this.ShapeWidth = Constants.DefalutRectangleHeight;
        }

        static IPCSCircle()
        {
            FrameworkPropertyMetadata fMetadata = new FrameworkPropertyMetadata(
            Constants.MinBasicShapeSize,
            FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(IPCSCircle.ShapeWidthChangeCallBack),
            new CoerceValueCallback(IPCSEllipse.ShapeSizeCoerceValueCallback));
            // Both overrides keep the default MinBasicShapeSize and the measure/render flags but
            // replace the change callbacks.
            BasicShapeBase.ShapeWidthProperty.OverrideMetadata(typeof(IPCSCircle), fMetadata); 

            FrameworkPropertyMetadata fMetadata1 = new FrameworkPropertyMetadata(
            Constants.MinBasicShapeSize,
            FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
            new PropertyChangedCallback(IPCSCircle.ShapeHeightChangeCallBack),
            new CoerceValueCallback(IPCSEllipse.ShapeSizeCoerceValueCallback));
            BasicShapeBase.ShapeHeightProperty.OverrideMetadata(typeof(IPCSCircle), fMetadata1);
        }

        /// <summary>
        /// Shape的宽度Updated时行的回调。
        /// </summary>
        /// <param name="obj">the dependency object the value is changing.</param>
        /// <param name="args">contains the old and new values.</param>
        /// <remarks>Updated属性的时候行shape的Updated和resize。</remarks>
        public static void ShapeWidthChangeCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((IPCSCircle)obj).ShapeHeight = (double)args.NewValue;

            // Setting the height above fires the height callback, which writes back the same value
            // to the width. WPF raises no change for an unchanged value, so this back-and-forth
            // stops after one round.
            GeometryChangeCallBack(obj , args);
        }

        /// <summary>
        /// Shape的高度Updated时行的回调。
        /// </summary>
        /// <param name="obj">the dependency object the value is changing.</param>
        /// <param name="args">contains the old and new values.</param>
        /// <remarks>Updated属性的时候行shape的Updated和resize。</remarks>
        public static void ShapeHeightChangeCallBack(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((IPCSCircle)obj).ShapeWidth = (double)args.NewValue;

            // Mirrors the width callback. Whichever dimension is set last decides the size of
            // both.
            GeometryChangeCallBack(obj, args);
        }
        
    }
}
