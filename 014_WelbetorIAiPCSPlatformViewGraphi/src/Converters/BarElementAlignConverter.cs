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
    /// Converter growth direction to bar alignment.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is created indirectly")]
    [CLSCompliant(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class BarElementAlignConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index for GrowthDirection parameter.
        /// </summary>
        private const int IndexGrowthDirection = 0;

        /// <summary>
        /// Converter for growth direction to bar alignment.
        /// </summary>
        /// <param name="values">Collection of values: GrowthDirection.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Culture used.</param>
        /// <returns>An instance of <see cref="BarElementInfoAlignment"/>.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-Direction first value returns UnsetValue.
            if ( !( values[ IndexGrowthDirection ] is Direction ) )
            {
                return DependencyProperty.UnsetValue;
            }

            Direction growthDirection = ( Direction )values[ IndexGrowthDirection ];
            return Convert( growthDirection );
        }

        /// <summary>
        /// Converter for growth direction to bar alignment.
        /// </summary>
        /// <param name="growthDirection">Growth direction value.</param>
        /// <returns>An instance of <see cref="BarElementInfoAlignment"/>.</returns>
        public BarElementInfoAlignment Convert( Direction growthDirection )
        {
            // A new alignment object per call, so bindings never share one instance.
            BarElementInfoAlignment barData = new BarElementInfoAlignment();
            this.SetBarElementInfo( growthDirection, barData );
            return barData;
        }

        /// <summary>
        /// Set alignment for bar depending on growth direction.
        /// </summary>
        /// <param name="growthDirection">Growth direction value.</param>
        /// <param name="barData">An instance of <see cref="BarElementInfoAlignment"/>.</param>
        private void SetBarElementInfo( Direction growthDirection, BarElementInfoAlignment barData )
        {
            // The bar is anchored at the side it grows from and stretched across the other axis.
            switch ( growthDirection )
            {
                // Growing up means the bar starts at the bottom edge and fills the full width.
                case Direction.Up:
                    {
                        barData.HorizontalAlign = HorizontalAlignment.Stretch;
                        barData.VerticalAlign = VerticalAlignment.Bottom;
                    }

                    break;

                // Growing down anchors the bar at the top edge.
                case Direction.Down:
                    {
                        barData.HorizontalAlign = HorizontalAlignment.Stretch;
                        barData.VerticalAlign = VerticalAlignment.Top;
                    }

                    break;

                case Direction.Right:
                    {
                        // Growing right anchors the bar at the left edge and fills the full
                        // height.
                        barData.HorizontalAlign = HorizontalAlignment.Left;
                        barData.VerticalAlign = VerticalAlignment.Stretch;
                    }

                    break;

                case Direction.Left:
                    {
                        // Growing left anchors the bar at the right edge.
                        barData.HorizontalAlign = HorizontalAlignment.Right;
                        barData.VerticalAlign = VerticalAlignment.Stretch;
                    }

                    break;

                default:
                    {
                        // Any other value is treated like Right.
                        barData.HorizontalAlign = HorizontalAlignment.Left;
                        barData.VerticalAlign = VerticalAlignment.Stretch;
                    }

                    break;
            }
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
