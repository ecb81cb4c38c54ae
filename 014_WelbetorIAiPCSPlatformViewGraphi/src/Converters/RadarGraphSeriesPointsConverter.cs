/*
 * Builds the polygon of a radar graph series for a WPF multi-binding by pulling each axis end
 * point toward the plot centre by the matching data definition's normalized value. Convert takes
 * the axis points, the data definitions, the height and the width, in that order. It returns a new
 * PointCollection with one point per axis point plus a closing point. Axes without a value get a
 * point with both coordinates set to Constants.DoubleUnsetValue. ConvertBack returns null.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Data;
    using System.Globalization;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    public class RadarGraphSeriesPointsConverter : IMultiValueConverter
    {
        /// <summary>
        /// Positions of the inputs within the multi-binding values array; Convert requires exactly
        /// these four entries.
        /// </summary>
        private const int IndexAxisPoints = 0;
        private const int IndexDataDefinitions = 1;
        private const int IndexHeight = 2;
        private const int IndexWidth = 3;

        #region IMultiValueConverter Members

        /// <summary>
        /// Convert the value.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Current culture.</param>
        /// <returns>The result.</returns>
        public object Convert(object[] values, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A missing, null or wrongly typed input, a values array whose length is not four, or
            // a target type other than PointCollection yields DependencyProperty.UnsetValue, so
            // the binding gets no value instead of failing on a cast.
            if (values == null || (values.GetLength(0) != 4) ||
                values[IndexAxisPoints] == null || values[IndexDataDefinitions] == null || values[IndexHeight] == null || values[IndexWidth] == null ||
                !(values[IndexAxisPoints] is PointCollection) ||
                !(values[IndexDataDefinitions] is DataCollection<DataDefinition>) ||
                !(values[IndexHeight] is double) ||
                !(values[IndexWidth] is double) ||
                (targetType != typeof(PointCollection)))
            {
                return DependencyProperty.UnsetValue;
            }

            // Starts as the unset point and is overwritten only when axis 0 has a value, so
            // otherwise the closing point stays unset.
            Point firstPoint = default(Point);
            firstPoint.X = Constants.DoubleUnsetValue;
            firstPoint.Y = Constants.DoubleUnsetValue;
            PointCollection pointList = new PointCollection();
            PointCollection axisList = values[IndexAxisPoints] as PointCollection;
            DataCollection<DataDefinition> dataDefs = values[IndexDataDefinitions] as DataCollection<DataDefinition>;
            double height = (double)values[IndexHeight];
            double width = (double)values[IndexWidth];
            double transParma = 0;
            double transParmb = 0;
            double backX = 0;
            double backY = 0;
            Point center = new Point(width / 2, height / 2);
            for (int i = 0; i < axisList.Count; i++)
            {
                if (i < dataDefs.Count)
                {
                    if (dataDefs[i].NormalizedValue != null)
                    {
                        Point tempPoint = axisList[i];
                        transParma = tempPoint.X - center.X;
                        transParmb = axisList[i].Y - center.Y;
                        // Example: with width 200 and height 100 the centre is (100, 50); an axis
                        // point (100, 0) with normalized value 0.5 gives (100, 25).
                        backX = center.X + transParma * (double)dataDefs[i].NormalizedValue.Value;
                        backY = center.Y + transParmb * (double)dataDefs[i].NormalizedValue.Value;
                        pointList.Add(new Point(backX, backY));
                        if (i == 0)
                        {
                            firstPoint.X = backX;
                            firstPoint.Y = backY;
                        }
                    }
                    else
                    {
                        pointList.Add(new Point(Constants.DoubleUnsetValue, Constants.DoubleUnsetValue));
                    }
                }
                else
                {
                    // Axis points beyond the number of data definitions get an unset point; data
                    // definitions past the last axis point are ignored.
                    pointList.Add(new Point(Constants.DoubleUnsetValue, Constants.DoubleUnsetValue));
                }
            }

            // Repeating the first point closes the polygon, so the result holds axisList.Count + 1
            // points.
            pointList.Add(firstPoint);
            return pointList;
        }

        /// <summary>
        /// NO Implement ConvertBack.
        /// </summary>
        /// <param name="value">target value.</param>
        /// <param name="targetTypes">target src type array.</param>
        /// <param name="parameter">converter parameter.</param>
        /// <param name="culture">current Culture.</param>
        /// <returns>Result.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
