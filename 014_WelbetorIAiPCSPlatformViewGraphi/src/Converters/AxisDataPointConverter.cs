/*
 * Maps each normalized data value onto a line segment described by the matching axis entry and
 * returns the resulting points as a WPF PointCollection. Convert expects the axis collection at
 * index 0 and the data definitions at index 1 of the bound values. It pairs the two collections by
 * position and interpolates each value between the segment's first endpoint (X1, Y1) and its
 * second (X2, Y2). ConvertBack produces nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    /// <summary>
    /// Converter from percent of axis to point in component.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This class is created indirectly")]
    [CLSCompliant(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class AxisDataPointConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index for axis values.
        /// </summary>
        private const int IndexAxisLocations = 0;

        /// <summary>
        /// Index for normalized values.
        /// </summary>
        private const int IndexDataDefinitions = 1;

        /// <summary>
        /// Converts percents from normalized values to real coordinates in component.
        /// </summary>
        /// <param name="values">Collection of values: axis values, normalized values.</param>
        /// <param name="targetType">Type of target.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Culture used.</param>
        /// <returns>Point collection for line segment.</returns>
        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            // Returns UnsetValue if there are fewer than two inputs, either input is null, of the
            // wrong type or empty, or the target is not a PointCollection.
            if ( values == null || values.GetLength( 0 ) < 2 || values[ IndexAxisLocations ] == null || values[ IndexDataDefinitions ] == null || !( values[ IndexAxisLocations ] is DataCollection<AxisInformation> ) || !( values[ IndexDataDefinitions ] is DataCollection<DataDefinition> ) || ( values[ IndexAxisLocations ] as DataCollection<AxisInformation> ).Count == 0 || ( values[ IndexDataDefinitions ] as DataCollection<DataDefinition> ).Count == 0 || targetType != typeof( PointCollection ) )
            {
                return DependencyProperty.UnsetValue;
            }

            DataCollection<AxisInformation> axisInformation = values[ IndexAxisLocations ] as DataCollection<AxisInformation>;
            DataCollection<DataDefinition> dataDefinitions = values[ IndexDataDefinitions ] as DataCollection<DataDefinition>;

            PointCollection result = new PointCollection();

            // These are declared outside the loop. An entry with a null NormalizedValue therefore
            // repeats the previous point, or gets DoubleUnsetValue coordinates if it is the first
            // entry.
            double x = Constants.DoubleUnsetValue;
            double y = Constants.DoubleUnsetValue;

            // Only the shorter collection's length is used, so extra entries in the longer
            // collection are ignored.
            for ( int index = 0, count = Math.Min( axisInformation.Count, dataDefinitions.Count ); index < count; index++ )
            {
                // Both axes use the same normalized value, so the point moves along the straight
                // segment from (X1, Y1) toward (X2, Y2).
                if ( dataDefinitions[ index ].NormalizedValue != null )
                {
                    // Calculate the point on the axis.
                    if ( axisInformation[ index ].X2 >= axisInformation[ index ].X1 )
                    {
                        // Example: X1 = 10, X2 = 50, value 0.25 gives 0.25 * 40 + 10 = 20.
                        x = ( double )dataDefinitions[ index ].NormalizedValue * ( axisInformation[ index ].X2 - axisInformation[ index ].X1 ) + axisInformation[ index ].X1;
                    }
                    else if ( axisInformation[ index ].X2 < axisInformation[ index ].X1 )
                    {
                        // Example: X1 = 50, X2 = 10, value 0.25 gives 50 - 0.25 * 40 = 40. This is
                        // the same X1 + value * (X2 - X1) result as the other branch.
                        x = axisInformation[ index ].X1 - ( double )dataDefinitions[ index ].NormalizedValue * ( axisInformation[ index ].X1 - axisInformation[ index ].X2 );
                    }

                    // The Y coordinate follows the same two-branch interpolation as X, using Y1
                    // and Y2.
                    if ( axisInformation[ index ].Y2 >= axisInformation[ index ].Y1 )
                    {
                        y = ( double )dataDefinitions[ index ].NormalizedValue * ( axisInformation[ index ].Y2 - axisInformation[ index ].Y1 ) + axisInformation[ index ].Y1;
                    }
                    else if ( axisInformation[ index ].Y2 < axisInformation[ index ].Y1 )
                    {
                        y = axisInformation[ index ].Y1 - ( double )dataDefinitions[ index ].NormalizedValue * ( axisInformation[ index ].Y1 - axisInformation[ index ].Y2 );
                    }
                }

                // A point is added for every paired index, including entries without a normalized
                // value. This keeps the output aligned with the inputs by position.
                result.Add( new Point( x, y ) );
            }

            return result;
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
            // Returns null for any input instead of throwing.
            return null;
        }
    }
}
