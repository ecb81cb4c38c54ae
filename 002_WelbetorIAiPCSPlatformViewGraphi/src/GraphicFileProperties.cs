using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency
{
    /// <summary>
    /// Encapsulates attached properties for Graphic File
    /// </summary>
    public class GraphicFileProperties
    {
        /// <summary>
        /// Expose attached property for refresh rate
        /// </summary>
        public static readonly DependencyProperty RefreshRateProperty =
            DependencyProperty.RegisterAttached("RefreshRate", typeof(double), typeof(GraphicFileProperties),
            new UIPropertyMetadata(1.0));

        /// <summary>
        /// Expose attached property for graphic file type
        /// </summary>
        public static readonly DependencyProperty GraphicFileTypeProperty =
           DependencyProperty.RegisterAttached("GraphicFileType", typeof(string), typeof(GraphicFileProperties),
           new UIPropertyMetadata("Graphic"));

        /// <summary>
        /// Expose attached property for graphic file scalability
        /// </summary>
        public static readonly DependencyProperty ScalingModeProperty =
            DependencyProperty.RegisterAttached("ScalingMode", typeof(ScaleMode), typeof(GraphicFileProperties),
            new UIPropertyMetadata(ScaleMode.FixedRatio));

        /// <summary>
        /// Expose graphics file refresh rate to caller
        /// </summary>
        public static double GetRefreshRate(DependencyObject obj)
        {
            return (double)obj.GetValue(RefreshRateProperty);
        }

        /// <summary>
        /// Allow the caller to set graphic file refresh rate
        /// </summary>
        /// <param name="obj">Owner object</param>
        /// <param name="value">Property value to be set</param>
        public static void SetRefreshRate(DependencyObject obj, double value)
        {
            obj.SetValue(RefreshRateProperty, value);
        }

        /// <summary>
        /// Allow the caller to read graphic file type
        /// </summary>
        /// <param name="obj">Owner object</param>
        /// <returns>Graphic file type associate with the object."Graphic" or "Component" </returns>
        public static string GetGraphicFileType(DependencyObject obj)
        {
            return (string)obj.GetValue(GraphicFileTypeProperty);
        }

        /// <summary>
        /// Allow the caller to set graphic file type
        /// </summary>
        /// <param name="obj">Owner object</param>
        /// <param name="value">"Graphic" or "Component"</param>
        public static void SetGraphicFileType(DependencyObject obj, string value)
        {
            obj.SetValue(GraphicFileTypeProperty, value);
        }

        /// <summary>
        /// Allow the caller to determine graphic file scalability
        /// </summary>
        /// <param name="obj">Owner object</param>
        /// <returns>graphics scaling mode</returns>
        public static ScaleMode GetScalingMode(DependencyObject obj)
        {
            return (ScaleMode)obj.GetValue(ScalingModeProperty);
        }

        /// <summary>
        /// Allow the caller to determine graphic file scalability
        /// </summary>
        /// <param name="obj">Owner object</param>
        /// <param name="mode">Scalability mode</param>
        public static void SetScalingMode(DependencyObject obj, ScaleMode mode)
        {
            obj.SetValue(ScalingModeProperty, mode);
        }

        /// <summary>
        /// Defines list of allowed graphic scaling modes
        /// </summary>
        public enum ScaleMode
        {
            FixedRatio,
            NoScaling,
            FreeScaling
        }
    }
}
