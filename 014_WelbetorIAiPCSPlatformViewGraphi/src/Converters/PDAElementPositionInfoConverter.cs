namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Progress Device Arrow Position Info Converter
    /// </summary>
    public class PDAElementPositionInfoConverter : IMultiValueConverter
    {
        #region Private Constants

        /// <summary>
        /// The index growth direction
        /// </summary>
        private const int IndexGrowthDirection = 0;

        /// <summary>
        /// The index mirrored arrow position
        /// </summary>
        private const int IndexMirroredArrowPosition = 1;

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
            bool mirroredArrowPosition = (bool)values[IndexMirroredArrowPosition];

            // Both inputs are unboxed without checks, so the binding must provide a Direction and
            // a bool in this order.
            return this.Convert(growthDirection, mirroredArrowPosition);
        }

        /// <summary>
        /// Converts the specified growth direction.
        /// </summary>
        /// <param name="growthDirection">The growth direction.</param>
        /// <param name="mirroredArrowPosition">if set to <c>true</c> [mirrored arrow position].</param>
        /// <returns>PDAElementPositionInfo.</returns>
        public PDAElementPositionInfo Convert(Direction growthDirection, bool mirroredArrowPosition)
        {
            // The layout assumes a 3x3 grid. The arrow spans one full edge row or column, and the
            // line fills the middle row or column.
            PDAElementPositionInfo result = new PDAElementPositionInfo();
            if (!mirroredArrowPosition)
            {
                // When not mirrored, the arrow always sits in the first row or column, so it is
                // set once before the switch.
                result.ArrowGridRow = 0;
                result.ArrowGridColumn = 0;
                switch (growthDirection)
                {
                    case Direction.Left:
                        result.ArrowGridRowSpan = 1;
                        result.ArrowGridColumnSpan = 3;
                        // For horizontal growth the arrow is aligned to the side the bar grows
                        // toward and points down at the line below it.
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Right;
                        result.ArrowVerticalAlignment = VerticalAlignment.Bottom;
                        result.ArrowDirection = Direction.Down;
                        LineSettingHorizontal(ref result);
                        break;
                    case Direction.Right:
                        result.ArrowGridRowSpan = 1;
                        result.ArrowGridColumnSpan = 3;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Left;
                        result.ArrowVerticalAlignment = VerticalAlignment.Bottom;
                        result.ArrowDirection = Direction.Down;
                        LineSettingHorizontal(ref result);
                        break;
                    case Direction.Up:
                        // For vertical growth the arrow spans the first column, points right
                        // toward the line, and sits at the end the bar grows toward.
                        result.ArrowGridRowSpan = 3;
                        result.ArrowGridColumnSpan = 1;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Right;
                        result.ArrowVerticalAlignment = VerticalAlignment.Bottom;
                        result.ArrowDirection = Direction.Right;
                        LineSettingVertical(ref result);
                        break;
                    case Direction.Down:
                        result.ArrowGridRowSpan = 3;
                        result.ArrowGridColumnSpan = 1;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Right;
                        result.ArrowVerticalAlignment = VerticalAlignment.Top;
                        result.ArrowDirection = Direction.Right;
                        LineSettingVertical(ref result);
                        break;
                    // An undefined direction is treated like Up.
                    default:
                        result.ArrowGridRowSpan = 3;
                        result.ArrowGridColumnSpan = 1;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Right;
                        result.ArrowVerticalAlignment = VerticalAlignment.Bottom;
                        result.ArrowDirection = Direction.Right;
                        LineSettingVertical(ref result);
                        break;
                }
            }
            else
            {
                switch (growthDirection)
                {
                    case Direction.Left:
                        // The mirrored layout moves the arrow to the last row, row 2, so it points
                        // up at the line from the opposite side.
                        result.ArrowGridRow = 2;
                        result.ArrowGridColumn = 0;
                        result.ArrowGridRowSpan = 1;
                        result.ArrowGridColumnSpan = 3;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Right;
                        result.ArrowVerticalAlignment = VerticalAlignment.Top;
                        result.ArrowDirection = Direction.Up;
                        LineSettingHorizontal(ref result);
                        break;
                    case Direction.Right:
                        result.ArrowGridRow = 2;
                        result.ArrowGridColumn = 0;
                        result.ArrowGridRowSpan = 1;
                        result.ArrowGridColumnSpan = 3;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Left;
                        result.ArrowVerticalAlignment = VerticalAlignment.Top;
                        result.ArrowDirection = Direction.Up;
                        LineSettingHorizontal(ref result);
                        break;
                    case Direction.Up:
                        // The mirrored vertical layout moves the arrow to the last column, column
                        // 2, pointing left.
                        result.ArrowGridRow = 0;
                        result.ArrowGridColumn = 2;
                        result.ArrowGridRowSpan = 3;
                        result.ArrowGridColumnSpan = 1;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Left;
                        result.ArrowVerticalAlignment = VerticalAlignment.Bottom;
                        result.ArrowDirection = Direction.Left;
                        LineSettingVertical(ref result);
                        break;
                    case Direction.Down:
                        result.ArrowGridRow = 0;
                        result.ArrowGridColumn = 2;
                        result.ArrowGridRowSpan = 3;
                        result.ArrowGridColumnSpan = 1;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Left;
                        result.ArrowVerticalAlignment = VerticalAlignment.Top;
                        result.ArrowDirection = Direction.Left;
                        LineSettingVertical(ref result);
                        break;
                    default:
                        result.ArrowGridRow = 0;
                        result.ArrowGridColumn = 2;
                        result.ArrowGridRowSpan = 3;
                        result.ArrowGridColumnSpan = 1;
                        result.ArrowHorizontalAlignment = HorizontalAlignment.Left;
                        result.ArrowVerticalAlignment = VerticalAlignment.Bottom;
                        result.ArrowDirection = Direction.Left;
                        LineSettingVertical(ref result);
                        break;
                }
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

        /// <summary>
        /// Lines the setting horizontal.
        /// </summary>
        /// <param name="pdaElementPositionInfo">The progress device arrow position info.</param>
        private static void LineSettingHorizontal(ref PDAElementPositionInfo pdaElementPositionInfo)
        {
            // The line takes the middle row, row 1, across all three columns and sits at the
            // bottom of that row.
            pdaElementPositionInfo.LineGridRow = 1;
            pdaElementPositionInfo.LineGridColumn = 0;
            pdaElementPositionInfo.LineGridRowSpan = 1;
            pdaElementPositionInfo.LineGridColumnSpan = 3;
            pdaElementPositionInfo.LineHorizontalAlignment = HorizontalAlignment.Stretch;
            pdaElementPositionInfo.LineVerticalAlignment = VerticalAlignment.Bottom;
        }

        /// <summary>
        /// Lines the setting vertical.
        /// </summary>
        /// <param name="pdaElementPositionInfo">The progress device arrow position info .</param>
        private static void LineSettingVertical(ref PDAElementPositionInfo pdaElementPositionInfo)
        {
            // The line takes the middle column, column 1, across all three rows and is
            // right-aligned in that column.
            pdaElementPositionInfo.LineGridRow = 0;
            pdaElementPositionInfo.LineGridColumn = 1;
            pdaElementPositionInfo.LineGridRowSpan = 3;
            pdaElementPositionInfo.LineGridColumnSpan = 1;
            pdaElementPositionInfo.LineHorizontalAlignment = HorizontalAlignment.Right;
            pdaElementPositionInfo.LineVerticalAlignment = VerticalAlignment.Stretch;
        }

        #endregion // IMultiValueConverter Members
    }
}
