using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    /// <summary>
    /// Converter used centerpoint and radius basend on control size, border thickness and normalized value.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is created indirectly")]
    [CLSCompliant(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class CircleInfoConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index for normalized value.
        /// </summary>
        private const int IndexNormalizedValue = 0;

        /// <summary>
        /// Index for control length.
        /// </summary>
        private const int IndexControlLength = 1;

        /// <summary>
        /// Index for thickness value.
        /// </summary>
        private const int IndexThicknessValue = 2;

        /// <summary>
        /// Index for IsInDesignMode.
        /// </summary>
        private const int IndexIsInDesignMode = 3;

        /// <summary>
        /// Convert normalized value and control size to a circle info. 
        /// </summary>
        /// <param name="values">Collection of values: normalized value, control size, border thickness, is in designe mode.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Culture used.</param>
        /// <returns>An instance of <see cref="CircleElementInfo"/>.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            // Unboxed without checks; a null or non-bool fourth value throws.
            bool isInDesignMode = ( bool )values[ IndexIsInDesignMode ];

            double? normalizedValue = null;

            // Design mode replaces the bound value with a fixed sample so the gauge is visible in
            // the designer.
            if ( isInDesignMode )
            {
                normalizedValue = Constants.DesignTimeNormalizedValue;
            }

            else if ( values[ IndexNormalizedValue ] != null )
            {
                // Cast as nullable double, so the value must be a boxed double.
                normalizedValue = ( double? )values[ IndexNormalizedValue ];
            }

            // Length and thickness must be boxed doubles; nulls here throw.
            double controlLength = ( double )values[ IndexControlLength ];
            double borderThickness = ( double )values[ IndexThicknessValue ];

            // Design mode is passed on too, so the overload applies the same substitution when
            // called directly.
            CircleElementInfo circleInfo = this.Convert( normalizedValue, controlLength, borderThickness, isInDesignMode );

            return circleInfo;
        }

        /// <summary>
        /// Convert normalized value and control size to a circle info. 
        /// </summary>
        /// <param name="normalizedValue">Normalized value for gauge.</param>
        /// <param name="controlLength">Control width or height.</param>
        /// <param name="borderThickness">Control border thickness.</param>
        /// <param name="isInDesignMode">Is design mode or not.</param>
        /// <returns>An instance of <see cref="CircleElementInfo"/>.</returns>
        public CircleElementInfo Convert( double? normalizedValue, double controlLength, double borderThickness, bool isInDesignMode )
        {
            if ( isInDesignMode )
            {
                normalizedValue = Constants.DesignTimeNormalizedValue;
            }

            CircleElementInfo circleInfo = new CircleElementInfo();

            // A null or NaN value or NaN length returns an empty info with default geometry.
            if ( normalizedValue.HasValue && !Double.IsNaN( normalizedValue.Value ) && !Double.IsNaN( controlLength ) )
            {
                // Non-positive values, zero size, or a border taking half the length or more leave
                // the circle empty, avoiding negative diameters.
                if ( normalizedValue.Value > 0 && controlLength > 0 && borderThickness < ( controlLength / 2 ) )
                {
                    // Calculate diameter.
                    circleInfo.Diameter = normalizedValue.Value * ( controlLength - ( 2 * borderThickness ) );

                    // Calculate Center/Radius.
                    double radiusInControl = 0.5 * controlLength;
                    // The value line runs from the control center to the circle edge, e.g. length
                    // 100, border 10, value 0.5 gives diameter 40 and end x 70.
                    double valueDirectionPoint = radiusInControl + 0.5 * circleInfo.Diameter;
                    circleInfo.ValueLineStartPoint = new Point( radiusInControl, radiusInControl );
                    circleInfo.ValueLineEndPoint = new Point( valueDirectionPoint, radiusInControl );
                }
            }

            return circleInfo;
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetTypes">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Nothing.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way converter; back conversion is not supported.
            return null;
        }
    }
}
