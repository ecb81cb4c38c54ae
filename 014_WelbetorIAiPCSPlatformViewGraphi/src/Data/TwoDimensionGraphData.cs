using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// This class defines the properties for two dimension scatter chart's data.
    /// </summary>
    public class TwoDimensionGraphData : DependencyObject
    {
        /// <summary>
        /// These four fields are filled in only by the static constructor, so they are never null
        /// once any instance or static member of this class has been touched.
        /// </summary>
        public static readonly DependencyProperty NormalizedValueXProperty;
        public static readonly DependencyProperty NormalizedValueYProperty;
        public static readonly DependencyProperty DimMarkerInfoProperty;
        public static readonly DependencyProperty ZIndexProperty;

        /// <summary>
        /// Without this metadata the ZIndex default would still be zero for an int, but naming it
        /// keeps the default explicit and easy to change in one place.
        /// </summary>
        private const int DefaultZIndex = 0;

        /// <summary>
        /// The two dimension scatter chart data default constructor.
        /// </summary>
        public TwoDimensionGraphData()
        {
            
        }

        /// <summary>
        /// The two dimension scatter chart data class static constructor.
        /// </summary>
        static TwoDimensionGraphData()
        {
            // The NormalizedValueX and NormalizedValueY registrations pass no metadata, so an
            // unset value reads back as 0.0 rather than NaN.
            NormalizedValueXProperty = DependencyProperty.Register("NormalizedValueX", typeof(double), typeof(TwoDimensionGraphData));
            NormalizedValueYProperty = DependencyProperty.Register("NormalizedValueY", typeof(double), typeof(TwoDimensionGraphData));
            // DimMarkerInfo is registered without metadata, so its getter returns null until a
            // value is set.
            DimMarkerInfoProperty = DependencyProperty.Register("DimMarkerInfo", typeof(DimMarkerInfo), typeof(TwoDimensionGraphData));
            PropertyMetadata zindexPropertyMetadata = new PropertyMetadata(DefaultZIndex);
            ZIndexProperty = DependencyProperty.Register("ZIndex", typeof(int), typeof(TwoDimensionGraphData), zindexPropertyMetadata);
        }

        /// <summary>
        /// Indicates the graph data normalized value X.
        /// </summary>
        public double NormalizedValueX
        {
            get
            {
                // The cast cannot fail, because the property was registered as double and WPF
                // rejects values of other types in SetValue.
                return (double)GetValue(NormalizedValueXProperty);
            }

            set
            {
                SetValue(NormalizedValueXProperty, value);
            }
        }

        /// <summary>
        /// Indicates the graph data normalized value Y.
        /// </summary>
        public double NormalizedValueY
        {
            get
            {
                return (double)GetValue(NormalizedValueYProperty);
            }

            set
            {
                SetValue(NormalizedValueYProperty, value);
            }
        }

        /// <summary>
        /// Indicates the graph dim marker info.
        /// </summary>
        public DimMarkerInfo DimMarkerInfo
        {
            get
            {
                return (DimMarkerInfo)GetValue(DimMarkerInfoProperty);
            }

            set
            {
                SetValue(DimMarkerInfoProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the graph ZIndex
        /// </summary>
        public int ZIndex
        {
            get
            {
                return (int)GetValue(ZIndexProperty);
            }

            set
            {
                SetValue(ZIndexProperty, value);
            }
        }
    }
}
