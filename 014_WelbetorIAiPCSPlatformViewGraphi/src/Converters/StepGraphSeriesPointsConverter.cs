/*
 * Builds the polyline points of a step graph series. Each category along the axis gets a
 * horizontal segment of width graph width / division count, at a height derived from its data
 * definition. Each category adds two points, its left and right ends, and ComputePoint advances
 * one shared X through a ref Point so consecutive segments join. At design time, heights are fixed
 * alternating levels staggered per series. At run time they come from each NormalizedValue,
 * inverted because Y grows downward.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class StepGraphSeriesPointsConverter : IMultiValueConverter
    {

        #region private variables

        private const int IndexDataDefinition = 0;
        private const int IndexGraphAreaHeight = 1;
        private const int IndexGraphAreaWidth = 2;
        private const int IndexCategoryAxisDivisionCount = 3;
        private const int IndexItemsSource = 4;
        private const int IndexDesignTime = 5;
        
        private const int IndexSeriesCount = 6;

        #endregion


        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {


            
            PointCollection points;
            Point point;
            DataCollection<Series> seriesCollection;
            DataCollection<DataDefinition> dataDefinitionCollection=values[IndexDataDefinition] as DataCollection<DataDefinition>;
            double categorySize;
            double valueAxisHeight = (double)values[IndexGraphAreaHeight];
            double categoryAxisWidth = (double)values[IndexGraphAreaWidth];
            int  categoryAxisDivisionCount= (int)values[IndexCategoryAxisDivisionCount];
            seriesCollection= values[IndexItemsSource] as DataCollection<Series>;
            bool isdesigntime = (bool)values[IndexDesignTime];

            points = new PointCollection();
            // With zero divisions the category size is infinite, but then no loop below runs,
            // because itemIndex < 0 fails.
            categorySize = categoryAxisWidth / categoryAxisDivisionCount;
            double value = valueAxisHeight;
            // X starts at 0 and carries across iterations, while Y is overwritten for each
            // category.
            point = new Point(0, 0);
            if (isdesigntime)
            {
                double evenValue = 0;
                double oddValue = 0;

                if (seriesCollection != null)
                {
                    for (int itemIndex = 0; itemIndex < seriesCollection.Count; itemIndex++)
                    {
                        // Finds this series' position in the items source by matching its data
                        // definition collection. If no series matches, both levels stay 0.
                        if (seriesCollection[itemIndex].DataDefinitionCollection.Equals(dataDefinitionCollection))
                        {
                            oddValue = ComputeStaticValue(seriesCollection.Count, value, itemIndex, 1);
                            evenValue = ComputeStaticValue(seriesCollection.Count, value, itemIndex, 2);
                            break;
                        }
                    }
                }
                // Points are produced for at most min(definition count, division count)
                // categories.
                for (int itemIndex = 0; itemIndex < dataDefinitionCollection.Count && itemIndex < categoryAxisDivisionCount; itemIndex++)
                {
                    // Even categories use the level with factor 2 and odd ones the level with
                    // factor 1, which gives the alternating step.
                    if ( (itemIndex & 1) == 0)
                    {
                        point.Y = evenValue;
                    }
                    else
                    {
                        point.Y = oddValue;
                    }
                    points.Add(ComputePoint(ref point, 0));
                    points.Add(ComputePoint(ref point, categorySize));
                }
            }
            else
            {
                for (int itemIndex = 0; itemIndex < dataDefinitionCollection.Count && itemIndex < categoryAxisDivisionCount; itemIndex++)
                {
                    if (dataDefinitionCollection[itemIndex].NormalizedValue != null)
                    {
                        // A normalized value of 0 maps to the bottom (Y = height) and 1 maps to
                        // the top (Y = 0). For example, height 200 and 0.25 give Y = 150.
                        point.Y = value - value * (double)dataDefinitionCollection[itemIndex].NormalizedValue.Value;
                        if (Double.IsNaN(point.Y))
                        {
                            // A missing or NaN value emits two Constants.DoubleUnsetValue points
                            // in place of the segment.
                            points.Add(new Point(Constants.DoubleUnsetValue, Constants.DoubleUnsetValue));
                            points.Add(new Point(Constants.DoubleUnsetValue, Constants.DoubleUnsetValue));
                            // X still advances without adding a point, so the next segment starts
                            // at its own category.
                            ComputePoint(ref point, categorySize);
                        }
                        else
                        {
                            points.Add(ComputePoint(ref point, 0));
                            points.Add(ComputePoint(ref point, categorySize));
                        }
                    }
                    else
                    {
                        points.Add(new Point(Constants.DoubleUnsetValue, Constants.DoubleUnsetValue));
                        points.Add(new Point(Constants.DoubleUnsetValue, Constants.DoubleUnsetValue));
                        ComputePoint(ref point, categorySize);
                    }
                }
            }

            return points;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }


        /// <summary>
        /// Returns a design-time Y level: height - height * (1/3) / (1 + (2/3)(count - 1)) * (2 *
        /// itemIndex + factor). For one series with height 300, factor 1 gives 200 and factor 2
        /// gives 100. With two series, item 1 and factor 1 give 300 - 300 * 0.2 * 3 = 120.
        /// </summary>
        private static double ComputeStaticValue(int seriesCollectionCount, double valueAxisHeight, int itemIndex, int staticHorizontalValueFactor)
        {
            double retval = 0;
            double topAreaGap = 0.3333333333333333;
            double freeArea = 0.6666666666666666;
            double staticVerticalValueFactor = 2;
            retval = valueAxisHeight - (valueAxisHeight * 
                                        (topAreaGap / (1 + freeArea * (seriesCollectionCount - 1d))) * 
                                        ((itemIndex * staticVerticalValueFactor) + staticHorizontalValueFactor)
                                       );

            return retval;
        }

        /// <summary>
        /// Shifts X by categorySize in place and returns a copy of the struct. Passing 0 yields the
        /// segment's left end; passing categorySize yields its right end, which is also the next
        /// segment's left end.
        /// </summary>
        private static Point ComputePoint(ref Point point, double categorySize)
        {
            point.X += categorySize;
            return point;
        }

    }
}
