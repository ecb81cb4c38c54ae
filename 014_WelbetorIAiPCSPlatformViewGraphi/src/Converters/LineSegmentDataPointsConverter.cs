namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Line Segment Data Points Converter
    /// </summary>
    public class LineSegmentDataPointsConverter : IMultiValueConverter
    {
        #region Private Constant

        /// <summary>
        /// The index width
        /// </summary>
        private const int IndexWidth = 0;

        /// <summary>
        /// The index height
        /// </summary>
        private const int IndexHeight = 1;

        /// <summary>
        /// The index data
        /// </summary>
        private const int IndexData = 2;

        /// <summary>
        /// The index count
        /// </summary>
        private const int IndexCount = 3;

        /// <summary>
        /// The index in design mode
        /// </summary>
        private const int IndexIsInDesignMode = 4;

        /// <summary>
        /// The index item source
        /// </summary>
        private const int IndexItemSource = 5;

        /// <summary>
        /// The index series
        /// </summary>
        private const int IndexSeries = 6;

        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding" /> produces. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.A return value of <see cref="T:System.Windows.DependencyProperty" />.<see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> if it is available, or else will use the default value.A return value of <see cref="T:System.Windows.Data.Binding" />.<see cref="F:System.Windows.Data.Binding.DoNothing" /> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> or the default value.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // For dubug mode flag.
            bool isSummaryValueLine = true;

            // Input parameter variable
            double width = 0.0;
            // These defaults are the ones used if a cast below throws part way; dataCount starts
            // at 1 so the step width is never a division by zero.
            double height = 0.0;
            int dataCount = 1;
            DataCollection<DataDefinition> dataCollection = null;
            bool isInDesignMode = false;

            // For static value
            DataCollection<Series> itemSource = null;
            Series series = null;
            int seriesCount = 1;
            int seriesIndex = 0;

            try
            {
                width = (double)values[IndexWidth];
                height = (double)values[IndexHeight];
                dataCollection = values[IndexData] as DataCollection<DataDefinition>;
                dataCount = (int)values[IndexCount];
                isInDesignMode = (bool)values[IndexIsInDesignMode];
                // The converter parameter must be a boxed bool; any other parameter throws and
                // ends the conversion with UnsetValue.
                isSummaryValueLine = (bool)parameter; // for debug

                // guard the divide by zero case
                if (dataCount < 1)
                {
                    dataCount = 1;
                }
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }

            // guard for null parameter
            if (dataCollection == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // The item source and series inputs are optional. A failed cast leaves seriesCount at
            // 1 and seriesIndex at 0, so the design-time layout draws a single channel.
            try
            {
                // Neglect the conversion error for normal case
                itemSource = (DataCollection<Series>)values[IndexItemSource];
                if (itemSource != null)
                {
                    seriesCount = itemSource.Count;
                    series = (Series)values[IndexSeries];
                    // IndexOf returns -1 for a series not in the source, and that moves the
                    // design-time band above the first channel.
                    seriesIndex = itemSource.IndexOf(series);
                }
            }
            catch
            {
            }

            PointCollection returnValue = new PointCollection();

            // For example, a width of 300 with 10 data points gives an x step of 30.
            double xStep = width / dataCount;

            if (isInDesignMode)
            {
                // In design mode the height is split into seriesCount bands with equal gaps, so
                // each series gets its own zigzag. There is one more gap than there are bands.
                double y1EachChannel = ((Constants.StaticSeriesMarginFactor / seriesCount) * height);
                double height1EachChannel = (height - (y1EachChannel * (seriesCount + 1))) / seriesCount;
                double corrY1 = (height1EachChannel * seriesIndex) + (y1EachChannel * (seriesIndex + 1));
                double corrY2 = corrY1 + height1EachChannel;

                // This takes up to dataCount + 1 points, so the last point can land on the right
                // edge at width; it never reads past the collection.
                for (int i = 0; i <= dataCount && i < dataCollection.Count; i++)
                {
                    Point point = default(Point);
                    double xFront = i * xStep;

                    // for AlarmSummary's dataPoints
                    if (isSummaryValueLine)
                    {
                        point.X = xFront;
                    }
                    else
                    {
                        double xRear = (i + 1) * xStep;
                        // Outside summary mode the point sits at the middle of its step. For
                        // example, index 2 with a step of 30 gives x = 75.
                        point.X = (xFront + xRear) / 2;
                    }

                    // Even indices sit at the bottom of the band and odd ones at the top, which
                    // draws a zigzag preview.
                    point.Y = ((i % 2) == 0) ? corrY2 : corrY1;
                    returnValue.Add(point);
                }
            }
            else
            {
                for (int i = 0; i <= dataCount && i < dataCollection.Count; i++)
                {
                    DataDefinition dataDefinition = dataCollection[i];
                    Point point = default(Point);
                    if (dataDefinition.NormalizedValue != null && !double.IsNaN((double)dataDefinition.NormalizedValue.Value))
                    {
                        double xFront = i * xStep;

                        // for AlarmSummary's dataPoints
                        if (isSummaryValueLine)
                        {
                            point.X = xFront;
                        }
                        else
                        {
                            double xRear = (i + 1) * xStep;
                            point.X = (xFront + xRear) / 2;
                        }

                        // WPF's y axis points down, so a normalized value of 1 maps to the top (0)
                        // and 0 maps to the bottom (height).
                        point.Y = height - (height * (double)(dataDefinition.NormalizedValue.Value));
                    }
                    else
                    {
                        // A null or NaN reading still adds a point so that indices stay aligned
                        // with the data, but the point is marked with the DoubleUnsetValue
                        // coordinates.
                        point.X = Constants.DoubleUnsetValue;
                        point.Y = Constants.DoubleUnsetValue;
                    }

                    returnValue.Add(point);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>An array of values that have been converted from the target value back to the source values.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
