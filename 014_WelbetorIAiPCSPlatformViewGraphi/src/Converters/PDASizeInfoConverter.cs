namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Progress Device Line Size Info Converter
    /// </summary>
    public class PDASizeInfoConverter : IMultiValueConverter
    {
        #region Private Constants

        /// <summary>
        /// The index growth direction
        /// </summary>
        private const int IndexGrowthDirection = 0;

        /// <summary>
        /// The index arrow width
        /// </summary>
        private const int IndexArrowWidth = 1;

        /// <summary>
        /// The index arrow height
        /// </summary>
        private const int IndexArrowHeight = 2;

        /// <summary>
        /// The index line thickness
        /// </summary>
        private const int IndexLineThickness = 3;

        /// <summary>
        /// The index length
        /// </summary>
        private const int IndexLength = 4;

        #endregion Private Constants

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
            Direction growthDirection = (Direction)values[IndexGrowthDirection];
            double arrowWidth = (double)values[IndexArrowWidth];
            double arrowHeight = (double)values[IndexArrowHeight];
            double lineThickness = (double)values[IndexLineThickness];
            double length = (double)values[IndexLength];

            // The five inputs are unboxed without checks and must arrive as a Direction followed
            // by four doubles, in the order of the Index constants.
            return Convert(growthDirection, arrowWidth, arrowHeight, lineThickness, length);
        }

        /// <summary>
        /// Converts the specified growth direction.
        /// </summary>
        /// <param name="growthDirection">The growth direction.</param>
        /// <param name="arrowWidth">Width of the arrow.</param>
        /// <param name="arrowHeight">Height of the arrow.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="length">The length.</param>
        /// <returns>PDASizeInfo.</returns>
        public PDASizeInfo Convert(Direction growthDirection, double arrowWidth, double arrowHeight, double lineThickness, double length)
        {
            PDASizeInfo result = new PDASizeInfo();
            switch (growthDirection)
            {
                case Direction.Left:
                case Direction.Right:
                    // The line starts half an arrow height in, so the arrow tip at either end does
                    // not overhang the control.
                    result.LineX1 = arrowHeight / 2;
                    // A zero or negative length collapses the line to a point instead of reversing
                    // it.
                    if (length > 0)
                    {
                        result.LineX2 = result.LineX1 + length;
                    }
                    else
                    {
                        result.LineX2 = result.LineX1;
                    }

                    result.LineY1 = 0;
                    result.LineY2 = 0;
                    // The cross size leaves room for one arrow width on each side of the line. For
                    // example, an arrow width of 6 and a thickness of 2 give 14.
                    result.ControlHeight = arrowWidth * 2 + lineThickness;
                    // The control size along the growth axis is the track length plus one arrow
                    // height, half at each end. For example, 200 + 10 gives 210.
                    result.ControlWidth = arrowHeight + length;
                    // Horizontal bars lay the arrow out by rows, so its column width is zeroed and
                    // the base line column takes the whole width.
                    result.ArrowElementColumnWidth = 0;
                    result.BaseLineColumnWidth = result.ControlWidth;
                    result.ArrowElementRowHeight = arrowWidth;
                    result.BaseLineRowHeight = lineThickness;
                    break;
                case Direction.Up:
                case Direction.Down:
                // Up, Down and any undefined direction share the vertical layout, with X and Y
                // swapped from the horizontal case.
                default:
                    result.LineY1 = arrowHeight / 2;
                    if (length > 0)
                    {
                        result.LineY2 = result.LineY1 + length;
                    }
                    else
                    {
                        result.LineY2 = result.LineY1;
                    }

                    result.LineX1 = 0;
                    result.LineX2 = 0;
                    result.ControlHeight = arrowHeight + length;
                    result.ControlWidth = arrowWidth * 2 + lineThickness;
                    result.ArrowElementRowHeight = 0;
                    result.BaseLineRowHeight = result.ControlHeight;
                    result.ArrowElementColumnWidth = arrowWidth;
                    result.BaseLineColumnWidth = lineThickness;
                    break;
            }

            return result;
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

        #endregion // IMultiValueConverter Members
    }
}
