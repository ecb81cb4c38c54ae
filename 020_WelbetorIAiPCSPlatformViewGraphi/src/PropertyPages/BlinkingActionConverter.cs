using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// This class is used to convert the enumerator value of Blinking
    /// action to it's corresponding string
    /// which will be further displayed in the combobox items.
    /// </summary>
    public class BlinkingActionConverter : IValueConverter
    {
        /// <summary>
        /// Converts a <see cref="TYPE_BLINKING"/> value to a blinking action.
        /// </summary>
        /// <param name="value">Attribute of type <see cref="object"/> specifies
        /// the <see cref="TYPE_BLINKING"/> value that needs to be converted.</param>
        /// <param name="targetType">Attribute of type <see cref="Type"/> specifies
        /// to what type the string has to be converted.</param>
        /// <param name="parameter">Attribute of type <see cref="object"/> specifies
        /// extra parameter that is specified by the consumer.</param>
        /// <param name="culture">Attribute of type <see cref="CultureInfo"/> specifies
        /// the culture settings for the current thread.</param>
        /// <returns>Blinking action string corresponding to the <see cref="TYPE_BLINKING"/> value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Maps each blinking setting to its localized label for the combobox display.
            Logger.WriteDebugBuildOnly("BlinkingActionConverter::Convert - Entry");

            // A non-blinking value or a non-string target gives UnsetValue, so the binding falls
            // back to its fallback or default value instead of showing text.
            if (value == null ||
                !(value is TYPE_BLINKING) ||
                targetType != typeof(string))
            {
                Logger.WriteDebugBuildOnly("BlinkingActionConverter::Convert - Invalid Parameter");

                return DependencyProperty.UnsetValue;
            }

            TYPE_BLINKING type = (TYPE_BLINKING)value;
            string blinking = string.Empty;

            // A value outside the listed cases returns an empty string, not UnsetValue.
            switch (type)
            {
                case TYPE_BLINKING.NOBLINKING:
                    blinking = Common.Properties.DataLink.NO_LABEL;
                    break;

                case TYPE_BLINKING.COMPONENT_BLINKING:
                    blinking = Common.Properties.DataLink.YES_LABEL;
                    break;

                case TYPE_BLINKING.ALARM_SPECIFIC_BLINKING:
                    blinking = Common.Properties.DataLink.ALARM_SPECIFIC_BLINKING;
                    break;

                case TYPE_BLINKING.ALARM_OVERVIEW_BLINKING:
                    blinking = Common.Properties.DataLink.OVERVIEW_BLINKING;
                    break;

                case TYPE_BLINKING.SCREEN_BLINKING:
                    blinking = Common.Properties.DataLink.SCREEN_BLINKING;
                    break;
            }

            Logger.WriteDebugBuildOnly("BlinkingActionConverter::Convert - Exit");

            return blinking;
        }

        /// <summary>
        /// Does not convert a Blinking action to a <see cref="TYPE_BLINKING"/> value.
        /// </summary>
        /// <param name="value">Attribute of type <see cref="object"/> is not used.</param>
        /// <param name="targetType">Attribute of type <see cref="Type"/> is not used.</param>
        /// <param name="parameter">Attribute of type <see cref="object"/> is not used.</param>
        /// <param name="culture">Attribute of type <see cref="CultureInfo"/> is not used.</param>
        /// <returns>Null is returned.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The mapping is one way; the chosen label never flows back to the source.
            return null;
        }
    }
}
