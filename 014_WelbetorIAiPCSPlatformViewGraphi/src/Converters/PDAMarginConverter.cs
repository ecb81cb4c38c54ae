using System;
using System.Windows;
using System.Windows.Data;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    /// <summary>
    /// Arrow element margin converter
    /// </summary>
    public class PDAMarginConverter : IMultiValueConverter
    {
        #region Private Constants

        /// <summary>
        /// The index normalized value
        /// </summary>
        private const int IndexNormalizedValue = 0;

        /// <summary>
        /// The index length
        /// </summary>
        private const int IndexLength = 1;

        /// <summary>
        /// The index growth direction
        /// </summary>
        private const int IndexGrowthDirection = 2;

        /// <summary>
        /// The index design mode
        /// </summary>
        private const int IndexIsInDesignMode = 3;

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
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double length = (double)values[IndexLength];
            Direction growthDirection = (Direction)values[IndexGrowthDirection];
            bool isInDesignMode = (bool)values[IndexIsInDesignMode];

            // The normalized value is cast to double?, so a null source is allowed. A null result,
            // which happens only for a negative length, becomes UnsetValue.
            ArrowElementPositionInfo marginInfo = this.Convert((double?)values[IndexNormalizedValue], length, growthDirection, isInDesignMode);
            if (marginInfo != null)
            {
                return marginInfo;
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Converts the specified current normalized value.
        /// </summary>
        /// <param name="currentNormalizedValue">The current normalized value.</param>
        /// <param name="length">The length.</param>
        /// <param name="growthDirection">The growth direction.</param>
        /// <param name="isInDesignMode">if set to <c>true</c> [is in design mode].</param>
        /// <returns>ArrowElementPositionInfo.</returns>
        public ArrowElementPositionInfo Convert(double? currentNormalizedValue, double length, Direction growthDirection, bool isInDesignMode)
        {
            ArrowElementPositionInfo marginInfo = new ArrowElementPositionInfo();

            double? valueForSetMargin = null;

            // A negative length gives no layout at all, and the caller turns that into UnsetValue.
            if (length < 0)
            {
                return null;
            }

            // Design mode always uses the fixed design-time value, so the arrow is visible in the
            // designer even without live data.
            if (isInDesignMode)
            {
                valueForSetMargin = Constants.DesignTimeNormalizedValue;
            }
            else if (currentNormalizedValue != null)
            {
                valueForSetMargin = currentNormalizedValue;
            }

            // A missing value or a NaN value hides the arrow, and the margin keeps its default.
            if (valueForSetMargin == null)
            {
                marginInfo.Visibility = Visibility.Hidden;
            }
            else if (!double.IsNaN((double)valueForSetMargin))
            {
                marginInfo.Visibility = Visibility.Visible;

                double length2 = this.ValueLength((double)valueForSetMargin, length);

                // The margin is applied on the side the bar grows from, so the arrow moves toward
                // the growth direction. For example, Right growth with length 200 and a value of
                // 0.5 gives a left margin of 100.
                switch (growthDirection)
                {
                    case Direction.Left:
                        marginInfo.Margin = new Thickness(0, 0, length2, 0);
                        break;
                    case Direction.Right:
                        marginInfo.Margin = new Thickness(length2, 0, 0, 0);
                        break;
                    case Direction.Down:
                        marginInfo.Margin = new Thickness(0, length2, 0, 0);
                        break;
                    case Direction.Up:
                    // An undefined direction is treated like Up.
                    default:
                        marginInfo.Margin = new Thickness(0, 0, 0, length2);
                        break;
                }
            }
            else
            {
                marginInfo.Visibility = Visibility.Hidden;
            }

            return marginInfo;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>An array of values that have been converted from the target value back to the source values.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion // IMultiValueConverter Members

        #region Private Methods

        /// <summary>
        /// Calculates the value length.
        /// </summary>
        /// <param name="normalizedValue">The normalized value.</param>
        /// <param name="controlLength">The control length.</param>
        /// <returns>The length of the value.</returns>
        protected double ValueLength(double normalizedValue, double controlLength)
        {
            double valueMappedLength;
            // Values outside [0, 1] are clamped, so the arrow never leaves the control. -0.2 maps
            // to 0, and 1.3 maps to the full length.
            if (normalizedValue < 0)
            {
                valueMappedLength = 0;
            }
            else if (normalizedValue > 1)
            {
                valueMappedLength = controlLength;
            }
            else
            {
                valueMappedLength = normalizedValue * controlLength;
            }

            return valueMappedLength;
        }
        #endregion // Private Methods
    }
}
