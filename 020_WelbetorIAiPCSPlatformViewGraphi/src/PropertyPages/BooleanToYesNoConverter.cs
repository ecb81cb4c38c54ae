using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// This class is used to convert boolean value to human readable form.
    /// Lik true becomes Yes and false becomes No.
    /// </summary>
    public class BooleanToYesNoConverter : IValueConverter
    {
        /// <summary>
        /// Converts a boolean to a string.
        /// </summary>
        /// <param name="value">Attribute of type <see cref="object"/> specifies
        /// the boolean value that is to be converted.</param>
        /// <param name="targetType">Attribute of type <see cref="Type"/> specifies
        /// to what type the boolean has to be converted.</param>
        /// <param name="parameter">Attribute of type <see cref="object"/> specifies
        /// extra parameter that is specified by the consumer.</param>
        /// <param name="culture">Attribute of type <see cref="CultureInfo"/> specifies
        /// the culture settings for the current thread.</param>
        /// <returns>String value of type <see cref="string"/> specifies
        /// the resulting value of the conversion.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Logger.WriteDebugBuildOnly("BooleanToYesNoConverter::Convert - Entry");

            // Only a bool converted to a string is handled; any other input gives UnsetValue.
            if (value == null ||
                !(value is bool) ||
                targetType != typeof(string))
            {
                Logger.WriteDebugBuildOnly("BooleanToYesNoConverter::Convert - Invalid Parameter");

                return DependencyProperty.UnsetValue;
            }

            bool boolean = (bool)value;
            string stringValue = string.Empty;

            switch (boolean)
            {
                case false:
                    stringValue = Common.Properties.DataLink.NO_LABEL;
                    break;

                case true:
                    stringValue = Common.Properties.DataLink.YES_LABEL;
                    break;
            }

            Logger.WriteDebugBuildOnly("BooleanToYesNoConverter::Convert - Exit");

            return stringValue;
        }

        /// <summary>
        /// Converts a string to a boolean.
        /// </summary>
        /// <param name="value">Attribute of type <see cref="object"/> specifies
        /// the string value that is to be converted.</param>
        /// <param name="targetType">Attribute of type <see cref="Type"/> specifies
        /// to what type the boolean has to be converted.</param>
        /// <param name="parameter">Attribute of type <see cref="object"/> specifies
        /// extra parameter that is specified by the consumer.</param>
        /// <param name="culture">Attribute of type <see cref="CultureInfo"/> specifies
        /// the culture settings for the current thread.</param>
        /// <returns>
        /// <value>True</value> when the string is yes.
        /// <value>False</value> when the string is no.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Logger.WriteDebugBuildOnly("BooleanToYesNoConverter::ConvertBack - Entry");

            // ConvertBack accepts only a string converted to bool.
            if (value == null ||
                !(value is string) ||
                targetType != typeof(bool))
            {
                Logger.WriteDebugBuildOnly("BooleanToYesNoConverter::ConvertBack - Invalid Parameter");

                return DependencyProperty.UnsetValue;
            }

            string stringValue = value as string;
            object boolean = DependencyProperty.UnsetValue;

            // Labels are compared exactly against the localized resources, so any other text,
            // including a different case, gives UnsetValue and the source stays unchanged.
            if (stringValue == Common.Properties.DataLink.YES_LABEL)
            {
                boolean = true;
            }

            else if (stringValue == Common.Properties.DataLink.NO_LABEL)
            {
                boolean = false;
            }

            Logger.WriteDebugBuildOnly("BooleanToYesNoConverter::ConvertBack - Exit");

            return boolean;
        }
    }
}
