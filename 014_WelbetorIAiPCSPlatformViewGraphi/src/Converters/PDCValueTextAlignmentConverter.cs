namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Progress Device Character Value Text Alignment Converter
    /// </summary>
    public class PDCValueTextAlignmentConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed PDCharacterAlignment; any other type throws on the unbox.
            PDCharacterAlignment alignment = (PDCharacterAlignment)value;
            PDCharAlignmentInfo result = new PDCharAlignmentInfo();

            switch (alignment)
            {
                // Distributed pushes the value and the unit to opposite edges.
                case PDCharacterAlignment.Distributed:
                    result.ValueTextAlignment = TextAlignment.Left;
                    result.UnitTextAlignment = TextAlignment.Right;
                    break;
                case PDCharacterAlignment.Center:
                    result.ValueTextAlignment = TextAlignment.Center;
                    result.UnitTextAlignment = TextAlignment.Center;
                    break;
                // CompactCenter pulls the value and the unit together toward the middle: the value
                // is right-aligned and the unit left-aligned.
                case PDCharacterAlignment.CompactCenter:
                    result.ValueTextAlignment = TextAlignment.Right;
                    result.UnitTextAlignment = TextAlignment.Left;
                    break;
                case PDCharacterAlignment.Right:
                case PDCharacterAlignment.RightTight:
                    result.ValueTextAlignment = TextAlignment.Right;
                    result.UnitTextAlignment = TextAlignment.Right;
                    break;
                case PDCharacterAlignment.Left:
                // An undefined alignment falls back to Left.
                default:
                    result.ValueTextAlignment = TextAlignment.Left;
                    result.UnitTextAlignment = TextAlignment.Left;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion // IValueConverter Members
    }
}
