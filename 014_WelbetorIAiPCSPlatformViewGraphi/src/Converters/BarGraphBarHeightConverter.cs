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
    /// Converter for calculate bar height based on the normalized value and bar area height.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is created indirectly")]
    [CLSCompliant(false)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class BarGraphBarHeightConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index for NormalizedValue parameter.
        /// </summary>
        private const int IndexNormalizedValue = 0;

        /// <summary>
        /// Index for BarAreaHeight parameter.
        /// </summary>
        private const int IndexBarAreaHeight = 1;

        /// <summary>
        /// Index for IsInDesignMode parameter.
        /// </summary>
        private const int IndexIsInDesignMode = 2;

        /// <summary>
        /// Index for current data collection.
        /// </summary>
        private const int IndexCurrentDataDefinition = 3;

        /// <summary>
        /// Index for data collection.
        /// </summary>
        private const int IndexDataDefinitionCollection = 4;

        /// <summary>
        /// Calculate bar height based on the normalized value and bar area height.
        /// </summary>
        /// <param name="values">Collection of values: NormalizedValue, BarAreaHeight, IsInDesignMode, current data definition and data definition collection.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Culture used.</param>
        /// <returns>Bar height.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double? normalizedValue = null;
            double barAreaHeight;
            bool isInDesignMode;
            DataDefinition currentDataDefinition;
            DataCollection<DataDefinition> dataDefinitionCollection;
            // Any cast failure, including a missing index or a null unboxed to double or bool,
            // returns UnsetValue rather than throwing into the binding.
            try
            {
                // A null value is allowed and leaves the height at 0 in run mode.
                if ( values[ IndexNormalizedValue ] != null )
                {
                    normalizedValue = ( double )values[ IndexNormalizedValue ];
                }

                barAreaHeight = ( double )values[ IndexBarAreaHeight ];
                isInDesignMode = ( bool )values[ IndexIsInDesignMode ];
                currentDataDefinition = ( DataDefinition )values[ IndexCurrentDataDefinition ];
                dataDefinitionCollection = ( DataCollection<DataDefinition> )values[ IndexDataDefinitionCollection ];
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }

            // Both definitions are needed only for the design-time index, but are required in
            // every mode.
            if ( currentDataDefinition == null || dataDefinitionCollection == null || targetType != typeof( double ) )
            {
                return DependencyProperty.UnsetValue;
            }

            double height = 0;

            // Calculate bar height for design time.
            if ( isInDesignMode )
            {
                // IndexOf returns -1 for a definition not in the collection; -1 % 2 is -1, so it
                // gets the non-alternate sample value.
                int index = dataDefinitionCollection.IndexOf( currentDataDefinition );
                // Even positions use the alternate sample value so adjacent design-time bars
                // differ in height.
                if ( index % 2 == 0 )
                {
                    height = Constants.DesignTimeNormalizedValueAlternate * barAreaHeight;
                }
                else
                {
                    height = Constants.DesignTimeNormalizedValue * barAreaHeight;
                }
            }

            // Calculate bar height for run time.
            else
            {
                if ( normalizedValue.HasValue )
                {
                    if ( Double.IsNaN( normalizedValue.Value ) )
                    {
                        // NaN is drawn as an empty bar instead of passing NaN to layout.
                        height = 0;
                    }
                    else
                    {
                        // Value is a fraction of the area, e.g. 0.4 with height 200 gives 80;
                        // values outside 0..1 are not clamped.
                        height = normalizedValue.Value * barAreaHeight;
                    }
                }
            }

            // Boxed as double to match the required target type.
            return height;
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetTypes">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Nothing.</returns>
        public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture )
        {
            // One-way converter; back conversion is not supported.
            return null;
        }
    }
}
