namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Converter for axis labels placement.
    /// </summary>
    public class AxisTitlePlacementConverter : IMultiValueConverter
    {
        #region Fields
        /// <summary>
        /// Index of x1 value
        /// </summary>
        private const int IndexX1 = 0;

        /// <summary>
        /// Index of y1 value
        /// </summary>
        private const int IndexY1 = 1;

        /// <summary>
        /// Index of x2 value
        /// </summary>
        private const int IndexX2 = 2;

        /// <summary>
        /// Index of y2 value
        /// </summary>
        private const int IndexY2 = 3;

        /// <summary>
        /// Index of placement value
        /// </summary>
        private const int IndexPlacement = 4;

        /// <summary>
        /// Index of orientation value
        /// </summary>
        private const int IndexOrientation = 5;

        /// <summary>
        /// Index of FontFamily value
        /// </summary>
        private const int IndexTitleFontFamily = 6;

        /// <summary>
        /// Index of FontStyle value
        /// </summary>
        private const int IndexTitleFontStyle = 7;

        /// <summary>
        /// Index of FontWeight value
        /// </summary>
        private const int IndexTitleFontWeight = 8;

        /// <summary>
        /// Index of FontStretch value
        /// </summary>
        private const int IndexTitleFontStretch = 9;

        /// <summary>
        /// Index of FontSize value
        /// </summary>
        private const int IndexFontSize = 10;

        /// <summary>
        /// Index of Brush value
        /// </summary>
        private const int IndexTitleColor = 11;

        /// <summary>
        /// Index of text value
        /// </summary>
        private const int IndexTitleText = 12;
        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to Point.
        /// </summary>
        /// <param name="values">Multivalues.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Every one of the 13 inputs must be present and of its exact type, and the target
            // must be Point; any mismatch yields UnsetValue so the binding falls back instead of
            // throwing on a cast.
            if ((values == null) || (values.GetLength(0) < 13) || (values[IndexX1] == null) || (values[IndexY1] == null) ||
                  (values[IndexX2] == null) || (values[IndexY2] == null) || (values[IndexPlacement] == null) || (values[IndexOrientation] == null) ||
                  (values[IndexTitleFontFamily] == null) || (values[IndexTitleFontStyle] == null) || (values[IndexTitleFontWeight] == null) || (values[IndexTitleFontStretch] == null) ||
                  (values[IndexFontSize] == null) || (values[IndexTitleColor] == null) ||
                  (values[IndexTitleText] == null) || !(values[IndexX1] is double) || !(values[IndexY1] is double) ||
                  !(values[IndexX2] is double) || !(values[IndexY2] is double) ||
                  !(values[IndexPlacement] is TitlePlacement) || !(values[IndexOrientation] is LabelOrientation) ||
                  !(values[IndexTitleFontFamily] is FontFamily) || !(values[IndexTitleFontStyle] is FontStyle) ||
                  !(values[IndexTitleFontWeight] is FontWeight) || !(values[IndexTitleFontStretch] is FontStretch) ||
                  !(values[IndexFontSize] is double) || !(values[IndexTitleColor] is Brush) ||
                  !(values[IndexTitleText] is string) || (targetType != typeof(Point)))
            {
                return DependencyProperty.UnsetValue;
            }

            // The result is the tick end of the axis, pushed outward along the axis by half the
            // title extent plus Constants.AxisTitleLocationSpaces so the title's centre clears the
            // axis end.
            Point point = new Point();

            double resultx = Constants.DefaultAxisX1;
            double resulty = Constants.DefaultAxisY1;

            // Position of end of graph
            double tickMarkX = Constants.DefaultAxisX1;
            double tickMarkY = Constants.DefaultAxisY1;
            double labelX = Constants.DefaultAxisX2;
            double labelY = Constants.DefaultAxisY2;
            double xMax = 0d;

            // Create axis label typeface
            Typeface typeFaceAxisTitle = new Typeface(
                (FontFamily)values[IndexTitleFontFamily],
                (FontStyle)values[IndexTitleFontStyle],
                (FontWeight)values[IndexTitleFontWeight],
                (FontStretch)values[IndexTitleFontStretch]);

            // Create axis label format
            FormattedText formattedTextAxisTitle = new FormattedText(
                (string)values[IndexTitleText],
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                typeFaceAxisTitle,
                (double)values[IndexFontSize],
                (Brush)values[IndexTitleColor]);

            // Half extents are used because the returned point is where the title's centre goes.
            double widthTextOffset = formattedTextAxisTitle.Width / 2d;
            double heightTextOffset = formattedTextAxisTitle.Height / 2d;

            // A horizontal title spans its width along x; a vertical (rotated) title spans its
            // height along x, so xMax takes the matching half extent.
            if ((LabelOrientation)values[IndexOrientation] == LabelOrientation.Horizontal)
            {
                xMax = widthTextOffset;
            }
            else
            {
                xMax = heightTextOffset;
            }

            // HighLimit puts the title beside the (X2,Y2) end, so (X2,Y2) becomes the reference
            // tick and (X1,Y1) the far end; otherwise the roles swap. The title is then placed
            // beyond the tick, away from the far end.
            if ((TitlePlacement)values[IndexPlacement] == TitlePlacement.HighLimit)
            {
                tickMarkX = (double)values[IndexX2];
                tickMarkY = (double)values[IndexY2];
                labelX = (double)values[IndexX1];
                labelY = (double)values[IndexY1];
            }
            else
            {
                tickMarkX = (double)values[IndexX1];
                tickMarkY = (double)values[IndexY1];
                labelX = (double)values[IndexX2];
                labelY = (double)values[IndexY2];
            }

            // If both ends are equal (zero-length axis) neither branch below runs and the point
            // stays on the tick.
            resultx = tickMarkX;
            resulty = tickMarkY;

            // axis is horizontal
            if (tickMarkX != labelX && tickMarkY == labelY)
            {
                // title lies before the tick
                if (tickMarkX < labelX)
                {
                    // deduct text width from tick (spacing + half of the text width)
                    resultx = tickMarkX - xMax - Constants.AxisTitleLocationSpaces;
                }
                else if (tickMarkX > labelX)
                {
                    // add text width to tick (spacing + half of the text width)
                    resultx = tickMarkX + xMax + Constants.AxisTitleLocationSpaces;
                }
            }

            // axis is vertical
            else if (tickMarkY != labelY)
            {
                // Label position is before the axis tick
                if (tickMarkY < labelY)
                {
                    // deduct half of heightTextOffset with spacing if the orientation is vertical, otherwise only
                    // deduct spacing
                    resulty = tickMarkY - Constants.AxisTitleLocationSpaces;
                    // A vertical title on a vertical axis runs along y, so it is pushed a further
                    // half of its text width; e.g. width 40 moves it 20 more. Otherwise only the
                    // spacing applies.
                    if (((LabelOrientation)values[IndexOrientation] == LabelOrientation.Vertical) && (tickMarkX == labelX))
                    {
                        resulty = resulty - widthTextOffset;
                    }
                }
                else if (tickMarkY > labelY)
                {
                    // add half of heightTextOffset with spacing if the orientation is vertical, otherwise only add
                    // spacing
                    resulty = tickMarkY + Constants.AxisTitleLocationSpaces;
                    if (((LabelOrientation)values[IndexOrientation] == LabelOrientation.Vertical) && (tickMarkX == labelX))
                    {
                        resulty = resulty + widthTextOffset;
                    }
                }

                // On a sloped axis with a vertical title, x is also moved outward by half the
                // title height plus spacing, in the same way as on a horizontal axis.
                if ((LabelOrientation)values[IndexOrientation] == LabelOrientation.Vertical)
                {
                    // deduct x text with spacing + half of designed width
                    if (tickMarkX < labelX)
                    {
                        resultx = tickMarkX - xMax - Constants.AxisTitleLocationSpaces;
                    }

                    // add x with spacing + half of designed width
                    else if (tickMarkX > labelX)
                    {
                        resultx = tickMarkX + xMax + Constants.AxisTitleLocationSpaces;
                    }
                }
            }

            point = new Point(resultx, resulty);

            return point;
        }

        /// <summary>
        /// Method is not implemented.
        /// </summary>
        /// <param name="value">Converted value.</param>
        /// <param name="targetTypes">Multivalues.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns null.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Not Implemented
            return null;
        }

        #endregion
    }
}
